using UnityEngine;

public class TestMeshCollider : MonoBehaviour {

	public GameObject temp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a collider on this object; temp must carry Rotate_Animal, whose Test does nothing.
	/// </summary>
	void OnMouseDown()
	{
		temp.GetComponent<Rotate_Animal>().Test();
	}

}
