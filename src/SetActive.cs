using UnityEngine;

/// <summary>
/// Hides the object on Start; with Active set, it is shown again at once, since Update never runs
/// on a hidden object.
/// </summary>
public class SetActive : MonoBehaviour {

	public bool Active;
	
	void Start () {
		
		gameObject.SetActive(false);
		if(Active)
			gameObject.SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Active)
		{
			gameObject.SetActive(true);	
		}
	}
}
