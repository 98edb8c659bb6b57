using UnityEngine;

public class EyeLoader : MonoBehaviour {


	public string EyeType;

	// Use this for initialization
	void Awake (){
		// EyeType must name a texture under a Resources folder. It is loaded in Awake so it is set
		// before the first frame.
		renderer.material.mainTexture = Resources.Load<Texture>(EyeType);			
		}


	
	// Update is called once per frame
	void Update () {

			
	}
}
