/*
 * Drives the app's screens by orientation. Update shows the landscape or portrait version of the
 * start screen, AR button and info screens and sets the UI camera size, while the public button
 * handlers only flip the flags that Update reads. flag2 picks the start screens (true) or the AR
 * button (false), infoscreenflag enables the info-screen pass and isInfoScreen the main info
 * screen. The first ArActive runs the Delay coroutine, which loads resources and finds the AR
 * camera; later calls reuse that camera.
 */
using UnityEngine;
using System.Collections;

public class UImanager : MonoBehaviour {

	public GameObject ARcamera;
	public GameObject StartScene;
	public GameObject P_ArBtn;
	public GameObject L_ArBtn;
	public GameObject PortScreen;
	public Camera UICamera;
	public GameObject L_InfoScreen;
	public GameObject P_InfoScreen;
	public GameObject BackGround;
	public bool Flag1, flag2,IsOnMainScreen ,infoscreenflag,IsPortrait;
	public static UImanager Instance;

	public GameObject MainInfoScreenPortrait;

	public GameObject MainInfoScreenLandscape;

	bool isInfoScreen=false;
	bool IsFirstTime=true;
	void Awake()
	{
		Instance =this;
	}

	// Use this for initialization
	void Start () {
		
		Flag1 = true ;
		flag2 =true;
		UICamera = GameObject.FindGameObjectWithTag ("UI_Camera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void  Update () {

		// Orientations other than the four checked, such as face up, leave IsPortrait and every
		// screen as they were.
		if(Screen.orientation==ScreenOrientation.LandscapeLeft || Screen.orientation==ScreenOrientation.LandscapeRight )
		{
			IsPortrait=false;
		}
		else if(Screen.orientation==ScreenOrientation.Portrait || Screen.orientation==ScreenOrientation.PortraitUpsideDown)
		{
			IsPortrait=true;
		}


		//Visible Informataion Screen
		if(isInfoScreen)
		{
			// Until HideInfoScreen clears isInfoScreen, only the main info screen that matches the
			// current orientation stays shown.
			if(Screen.orientation==ScreenOrientation.LandscapeLeft || Screen.orientation==ScreenOrientation.LandscapeRight )
			{
				MainInfoScreenLandscape.SetActive(true);
				MainInfoScreenPortrait.SetActive(false);
			}
			else if(Screen.orientation==ScreenOrientation.Portrait || Screen.orientation==ScreenOrientation.PortraitUpsideDown)
			{
				MainInfoScreenLandscape.SetActive(false);
				MainInfoScreenPortrait.SetActive(true);
			}
		}
		
		if(Flag1 )
		{

			if(Screen.orientation==ScreenOrientation.LandscapeLeft || Screen.orientation==ScreenOrientation.LandscapeRight)
			{
				// An orthographic size of 4.5 is half of a 9-unit view height, the same as the
				// landscape default in Resolutions.
				UICamera.camera.orthographicSize = 4.5f;

				// flag2 true shows the landscape start screen; false means AR mode, so only the
				// landscape AR button is shown.
				if( flag2 == true)
				{
	
					StartScene.SetActive(true);
					PortScreen.SetActive(false);
					L_ArBtn.SetActive(false);
					P_ArBtn.SetActive(false);
					
				}
				else if( flag2 == false)
				{

					L_ArBtn.SetActive(true);
					P_ArBtn.SetActive(false);
				}
				
			}

			else if(Screen.orientation==ScreenOrientation.Portrait || Screen.orientation==ScreenOrientation.PortraitUpsideDown)
			{
				// Half of a 16-unit view height, the same as the portrait default in Resolutions.
				UICamera.camera.orthographicSize = 8f;

					if(flag2 == true)
					{
					PortScreen.SetActive(true);
				 	StartScene.SetActive(false);
					L_ArBtn.SetActive(false);
					P_ArBtn.SetActive(false);
						
					}
				else if(flag2 == false)
					{
						P_ArBtn.SetActive(true);
						L_ArBtn.SetActive(false);
					}

			}

			
		}

		// This pass runs after the Flag1 pass, so while the info screen is up it hides the start
		// screens and AR buttons that the earlier pass may just have turned on.
		if(infoscreenflag) 
		{


			if(Screen.orientation==ScreenOrientation.LandscapeLeft || Screen.orientation==ScreenOrientation.LandscapeRight)
			{
				UICamera.camera.orthographicSize = 4.5f;
				L_InfoScreen.SetActive(true);
				P_InfoScreen.SetActive(false);
				StartScene.SetActive(false);
				PortScreen.SetActive(false);
				L_ArBtn.SetActive(false);
				P_ArBtn.SetActive(false);
			}
			else if(Screen.orientation==ScreenOrientation.Portrait || Screen.orientation==ScreenOrientation.PortraitUpsideDown)
			{
				UICamera.camera.orthographicSize = 8f;

				P_InfoScreen.SetActive(true);
				L_InfoScreen.SetActive(false);
				PortScreen.SetActive(false);
				StartScene.SetActive(false);	
				P_ArBtn.SetActive(false);	
				L_ArBtn.SetActive(false);
			}
		}



	}

	/// <summary>
	/// Runs only on the first ArActive. After 0.5 s it loads resources and turns on the AR camera
	/// and letters. After another 0.1 s it finds the camera by tag for later calls, and 2 s after
	/// that it hides the opening wall.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.5f);
		
		GameManager.Instance.LoadResources();
		GameManager.Instance.ActivateARCamera();
		GameManager.Instance.ActivateLetters();

		yield return new WaitForSeconds(0.1f);
		
		// FindGameObjectWithTag finds only active objects, so this lookup must come after
		// ActivateARCamera.
		ARcamera = GameObject.FindGameObjectWithTag("ARCamera").gameObject;

		yield return new WaitForSeconds(2);
		
		WallManager.Instance.HideWall();
		
	}

	public void	ArActive()
	{
		GoogleAnalytics.instance.LogScreen("Camera Button Clicked");

		BackGround.SetActive (false);

		GameManager.Instance.IsUIOn = false;
		 
		// The first call loads everything behind the wall; later calls only reactivate the camera
		// that Delay cached.
		if(IsFirstTime)
		{	
			WallManager.Instance.ShowWall("Opening Camera...");
			IsFirstTime=false;
			StartCoroutine("Delay");
		}
		else
		{
			ARcamera.SetActive( true );
			GameManager.Instance.ActivateLetters();
		}
		NOOmanager.instance.InvokeNoo ();

		//flags for orthographic size
		Flag1 = true ;
		// With flag2 false, Update shows the AR button for the current orientation instead of the
		// start screens.
		flag2 = false ;

		//deactivates active portrait screen
		if(Screen.orientation==ScreenOrientation.Portrait)
		{
			// Hides whichever start screen the current orientation shows; Update does not show it
			// again while flag2 stays false.
			PortScreen.SetActive(false);
		}
		
		else if(Screen.orientation==ScreenOrientation.PortraitUpsideDown)
		{
			PortScreen.SetActive(false);
		}
		
		else if(Screen.orientation==ScreenOrientation.LandscapeLeft)
		{
			StartScene.SetActive(false);
		}
		
		else if(Screen.orientation==ScreenOrientation.LandscapeRight)
		{
			StartScene.SetActive(false);
		}


	}



	public void ArDeActive()
	{
		GoogleAnalytics.instance.LogScreen("StartScreen");

		BackGround.SetActive (true);
		GameManager.Instance.IsUIOn = true;
		// ARcamera must already be set by now, either in the inspector or by Delay after the first
		// ArActive.
		ARcamera.SetActive(false);

		NOOmanager.instance.hideNoo ();

		Flag1 = true ;
		flag2 = true ;
		
		
		
		
		
		//Activates new Portrait screen
		if(Screen.orientation==ScreenOrientation.Portrait)
		{
			PortScreen.SetActive(true);
		}
		
		else if(Screen.orientation==ScreenOrientation.PortraitUpsideDown)
		{
			PortScreen.SetActive(true);
		}
		
		else if(Screen.orientation==ScreenOrientation.LandscapeLeft)
		{
			StartScene.SetActive(true);
		}
		
		else if(Screen.orientation==ScreenOrientation.LandscapeRight)
		{
			StartScene.SetActive(true);

		}
	}

	//Shows information screen
	public void InfoActive()
	{
		GoogleAnalytics.instance.LogScreen("Info Screen");

		// IsPortrait is the value Update last set; Update's info pass then keeps the right variant
		// shown after later rotations.
		if (IsPortrait) {
			P_InfoScreen.SetActive (true);
				} else {
					L_InfoScreen.SetActive (true);
				}
			infoscreenflag = true ;

	

		//deactivates active portrait screen
		if(Screen.orientation==ScreenOrientation.Portrait)
		{
			PortScreen.SetActive(false);
		}
		
		else if(Screen.orientation==ScreenOrientation.PortraitUpsideDown)
		{
			PortScreen.SetActive(false);

		}
		
		else if(Screen.orientation==ScreenOrientation.LandscapeLeft)
		{
			StartScene.SetActive(false);

		}
		
		else if(Screen.orientation==ScreenOrientation.LandscapeRight)
		{
			StartScene.SetActive(false);

		}
	}


	//Hides the informaion screen
	public void InfoDeActive()
	{
		GoogleAnalytics.instance.LogScreen("Main Screen");

		if(IsPortrait) {
			PortScreen.SetActive(true);
				} else {
					StartScene.SetActive(true);
				}

			// Setting flag2 back to true makes Update return to the start screens, even if the
			// info screen was opened from AR mode.
			infoscreenflag = false;
			Flag1 = true;
			flag2 = true;
			P_InfoScreen.SetActive(false);
			L_InfoScreen.SetActive(false);
	}

	public void ShowInfoScreen()
	{
		isInfoScreen=true;
	}

	public void HideInfoScreen()
	{
		// Both variants are hidden here, because Update stops managing them once isInfoScreen is
		// false.
		isInfoScreen=false;
		MainInfoScreenPortrait.SetActive(false);
		MainInfoScreenLandscape.SetActive(false);
	}
}
