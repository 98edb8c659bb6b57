/*
 * Plays the attached audio while active and stops it when deactivated.
 */
using UnityEngine;

public class NOO : MonoBehaviour {

	void OnEnable()
	{
		transform.audio.Play();
	}
	
	void OnDisable()
	{
		this.audio.Stop();
	}
}
