/*
 * Makes a pressable button. On press the object shifts, and on release it shifts back by the exact
 * negative offset, keyed on its name. After a "Back" release, a coroutine waits 0.2 s and then
 * calls UImanager.ArDeActive. "i" only moves and prints.
 */
using UnityEngine;
using System.Collections;

public class BackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if (gameObject.name == "Back") {
						gameObject.transform.Translate (23f, -59.0f, -14f);
				} else if (gameObject.name == "i") {
			gameObject.transform.Translate (-13.5f, -32.7f, -7.7f);
				}
	}

	void OnMouseUp()
	{
		if (gameObject.name == "Back") {
						gameObject.transform.Translate (-23f, 59.0f, 14f);
			// The coroutine is started by name, so it must keep the name BackLevel.
			StartCoroutine("BackLevel");
				} else if (gameObject.name == "i") {
						gameObject.transform.Translate (13.5f, 32.7f, 7.7f);
					print ("NoTTTTTTTT");
		}

	}

	IEnumerator BackLevel() {

		yield return new WaitForSeconds (0.2f);
		UImanager.Instance.ArDeActive ();

	}
}
