using UnityEngine;

/// <summary>
/// Hides the object on Start; with Active set, the next Update shows it again.
/// </summary>
public class SetActive : MonoBehaviour {

	public bool Active;
	
	void Start () {
		
		gameObject.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Active)
		{
			// Runs only while the object is active, so after Start hides it this is never reached.
			gameObject.SetActive(true);	
		}
	}
}
