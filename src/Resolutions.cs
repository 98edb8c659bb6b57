/*
 * Chooses a camera height for each screen orientation every frame and turns it into the visible
 * world width for the screen's aspect ratio.
 */
using UnityEngine;

public class Resolutions : MonoBehaviour {
	
	public float LandscapeCameraHeight=9,PortraitCameraHeight=16;
	static float PerPixel,Unit,cameraHeight;

	// Use this for initialization
	void Awake () {
		PerPixel=Screen.width/(Screen.height/LandscapeCameraHeight);
	}
	
	void Start () {
		
	}

	void Update () {
		if(Screen.orientation==ScreenOrientation.Portrait)
		{
			cameraHeight=PortraitCameraHeight;
		}
		else if(Screen.orientation==ScreenOrientation.PortraitUpsideDown)
		{
			cameraHeight=PortraitCameraHeight;
		}
		else if(Screen.orientation==ScreenOrientation.LandscapeLeft)
		{
			cameraHeight=LandscapeCameraHeight;
		}
		else if(Screen.orientation==ScreenOrientation.LandscapeRight)
		{
			cameraHeight=LandscapeCameraHeight;
		}
		

	}
	

	public static float GetWidth()
	{
		// With a 1920x1080 landscape screen and height 9 this gives 1920/(1080/9) = 16 units;
		// before the first Update the height is 0, and this returns 0.
		return Screen.width/(Screen.height/cameraHeight);
	}
}
