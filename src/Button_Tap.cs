/*
 * Moves the tapped object down 5 units on press and back up on release. After 0.15 s it asks
 * UImanager to show the AR view.
 */
using UnityEngine;
using System.Collections;

public class Button_Tap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		
	}

	void OnMouseDown()
	{
		print ("+++++++++++++++++");
				gameObject.transform.Translate (0, -5f, 0);
				

	}

		void OnMouseUp()
		{
				gameObject.transform.Translate (0, +5f, 0);
				StartCoroutine ("LoadLevel");
		}

		IEnumerator LoadLevel() {

				yield return new WaitForSeconds (0.15f);
				UImanager.Instance.ArActive();

		}


}
