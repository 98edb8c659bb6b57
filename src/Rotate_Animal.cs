/*
 * On each left-button press, raycasts from the main camera and, if the first collider hit has this
 * object's name, turns the object rot degrees about Y and plays the target sound and the parent
 * trackable handler's audio; Initial resets the local yaw to 180.
 */
using UnityEngine;
using Vuforia;

public class Rotate_Animal : MonoBehaviour {

	public float rot;

	DefaultTrackableEventHandler parent;

	// Use this for initialization
	public void Start () {

		parent=gameObject.transform.parent.parent.GetComponent<DefaultTrackableEventHandler>();	

	}

	public void Initial()
	{
		
		Quaternion Initial=new Quaternion();
		Initial.eulerAngles=new Vector3(0,180,0);
			transform.localRotation=Initial;
		
		
	}
	

	public void Test () {
	}

	void Update() {

		if (Input.GetMouseButtonDown (0)) {

	
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

						if (Physics.Raycast (ray, out hit)) {

								if (hit.collider != null && hit.collider.transform.name.Equals(gameObject.name)) {

										transform.Rotate (0, rot, 0);
										AudioManager.Instance.PlayTargetSound (gameObject.transform.parent.gameObject);
										parent.PlayAudio ();
								}

						}
				}
	}

}
