/*
 * Shows a full-screen wall with a message and, while it is shown, keeps only its portrait or
 * landscape variant active each frame to match the screen orientation.
 */
using UnityEngine;

public class WallManager : MonoBehaviour {

	public static WallManager Instance;
	
	public GameObject Wall;
	
	public TextMesh WallText;

	public GameObject Portrait,Landscape;

	bool Active;


	void Awake () {
		
		Instance=this;
		
		// The wall starts hidden, and Update leaves the variants alone until ShowWall sets Active.
		Wall.SetActive(false);
	}
	
	void Update () {

		if(Active)
		{
			if(Screen.orientation==ScreenOrientation.LandscapeLeft || Screen.orientation==ScreenOrientation.LandscapeRight )
			{
				Portrait.SetActive(false);
				Landscape.SetActive(true);
			}
			else if(Screen.orientation==ScreenOrientation.Portrait || Screen.orientation==ScreenOrientation.PortraitUpsideDown)
			{
				Portrait.SetActive(true);
				Landscape.SetActive(false);
			}
		}

	}




	
	public void ShowWall(string text)
	{
		
		Wall.SetActive(true);
		Active=true;
		WallText.text=text;
		
	}
	
	public void HideWall()
	{
		Active=false;
		Wall.SetActive(false);
		
		
	}
		
		
}
