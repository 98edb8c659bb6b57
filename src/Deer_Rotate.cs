/*
 * Each click turns the object by rot degrees about Y. Initial resets its local rotation to 180
 * degrees about Y and logs the Euler angles before and after.
 */
using UnityEngine;

public class Deer_Rotate : MonoBehaviour {

	private Transform t;

	public float rot;
	// Use this for initialization
	void Start () {
		t = GetComponent<Transform> ();
		}

	void OnMouseDown()
	{
		print ("++++++++++++++++++++++++++");
		t.Rotate (0, rot, 0);
	}

	public void Initial(){
		Debug.Log (this.transform.localRotation.eulerAngles);
		Quaternion q = new Quaternion ();
		q.eulerAngles = new Vector3 (0, 180, 0);
		this.transform.localRotation = q;
		Debug.Log (this.transform.localRotation.eulerAngles);
	}


	}
