/*
 * Stops audio through AudioManager whenever this object is disabled.
 */
using UnityEngine;

public class TrackableChild : MonoBehaviour {

	void OnDisable() {

		AudioManager.Instance.AudioStop();
	}

	void Update () {
	}

}
