/*
 * Sets t1 as "_MainTex" at start. Each frame, once the material's "_lerp" float equals exactly 1,
 * it assigns t to "_MainTexture".
 */
using UnityEngine;

public class TempScript : MonoBehaviour {
	public Texture2D t;
	public Texture2D t1;
	private float a;

		void Start () {
	
		renderer.material.SetTexture("_MainTex", t1);

	}
	
	
	void Update () {
		if (renderer.material.GetFloat ("_lerp") == 1) {
			print ("nfajdsfdfu");
			renderer.material.SetTexture("_MainTexture", t);
				}
	}

}
