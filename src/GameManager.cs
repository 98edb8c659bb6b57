/*
 * A singleton, set in Start, that holds scene objects and startup sprites. Start runs Delay, which
 * enables the UI camera and loads the two main sprites. After 0.5 s it shows UI, and 0.1 s later
 * it loads the about-us sprites. LoadResources instantiates the AudioManager, Light and NOO
 * prefabs.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;
	public GameObject Letters;
	public GameObject AudioManager;
	public GameObject Light;
	public GameObject UI;
	public GameObject UICamera;
	public GameObject ARCamera;
	public GameObject SplashView;
	public bool iSGameRunning = false;

	public string LandscapeMain;
	public string PortraitMain;
	public string LandscapeAboutUs;
	public string PortraitAboutUs;
	Sprite SpLandscapeMain;
	Sprite SpPortraitMain;
	Sprite SpLandscapeAboutUs;
	Sprite SpPortraitAboutUs;

	public bool IsUIOn=false;

	// Use this for initialization
	void Start () {
		// Set in Start rather than Awake, so scripts reading it during their own Awake see null.
		Instance = this;
		StartCoroutine ("Delay");
				
	}
	
	void Update()
	{
		// GetKey holds true on every frame the key is down. Quitting happens only while IsUIOn is
		// true.
		if(Input.GetKey(KeyCode.Escape))
		{
			if(IsUIOn)
				Application.Quit();
		}
	}

	IEnumerator Delay() {
		this.UICamera.SetActive (true);

		SpLandscapeMain = (Sprite)Resources.Load (LandscapeMain,typeof(Sprite));
		SpPortraitMain =  (Sprite)Resources.Load(PortraitMain,typeof(Sprite));

		yield return new WaitForSeconds (0.5f);
		UI.SetActive (true);
		yield return new WaitForSeconds (0.1f);

		SpLandscapeAboutUs = (Sprite)Resources.Load (LandscapeAboutUs,typeof(Sprite));
		SpPortraitAboutUs =  (Sprite)Resources.Load(PortraitAboutUs,typeof(Sprite));
	}

	/// <summary>
	/// Matches fixed names, not the configured path fields. It returns null for unknown names, and
	/// for the about-us names until Delay has loaded them.
	/// </summary>
	public Sprite GetAboutUs(string Name)
	{
		switch(Name)
		{
		case "LandscapeMain":return SpLandscapeMain;
		case "PortraitMain":return SpPortraitMain;
		case "LandscapeAboutUs":return SpLandscapeAboutUs;
		case "PortraitAboutUs":return SpPortraitAboutUs;
		}
		return null;
	}

	public void LoadResources()
	{
		// Needs AudioManager, Light and NOO prefabs under Resources, and NOOmanager.instance and
		// UImanager.Instance must already exist.
		this.AudioManager = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("AudioManager"));
		
		Light = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Light"));
		
		GameObject go = (GameObject)Resources.Load ("NOO");
		
		NOOmanager.instance.noo=(GameObject)Instantiate(go);
		// NOO is parented under the UImanager object but takes this manager's local position.
		NOOmanager.instance.noo.transform.parent=UImanager.Instance.gameObject.transform;
		NOOmanager.instance.noo.transform.localPosition=gameObject.transform.localPosition;
	}

	public void ActivateARCamera()
	{
		ARCamera.SetActive (true);
	}

	public void ActivateLetters()
	{
		Letters.SetActive (true);
	}
}
