/*
 * Sets light intensities: SetLight gives one value to the Light on each direct child, and
 * SetSingleLight sets only the assigned SingleLight.
 */
using UnityEngine;

public class lightmamager : MonoBehaviour {
	public static lightmamager Instance;

	public GameObject[] DirectionalLights;

	public Light SingleLight;

	void Awake () {
		
		Instance=this;
	}
	void Update () {
	
	}

	public void SetLight(float Intensity)
	{
		for(int i=0;i<transform.childCount;i++)
		{
			transform.GetChild(i).GetComponent<Light>().intensity=Intensity;
		}
	}

	public void SetSingleLight(float intense)
	{
		SingleLight.intensity=intense;
	}
}
