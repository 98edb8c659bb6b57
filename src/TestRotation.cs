using UnityEngine;

public class TestRotation : MonoBehaviour {

	public float rot=180;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{	
		Debug.Log(transform.rotation.eulerAngles);
		
		Quaternion Initial=new Quaternion();
		Initial.eulerAngles=new Vector3(0,rot,0);
		// Overwrites world rotation each frame, so any other rotation on this object is lost.
		transform.rotation=Initial;
		
		
		Debug.Log(transform.rotation.eulerAngles);
		
		// Turns 10 degrees per second, decreasing without wrap.
		rot=rot-Time.deltaTime*10;
	}
}
