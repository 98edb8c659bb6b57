using UnityEngine;
using System.Collections;


public class FirstScene : MonoBehaviour {
	public tk2dUIProgressBar bar;
	private AsyncOperation async;
	void Awake(){
		bar.Value = 0f;
	}
	// Use this for initialization
	void Start () {
		StartCoroutine (LoadMainScene ());
	}

	
	// Update is called once per frame
	void Update () {
		// async is null before loading starts and after it completes; the bar is left unchanged
		// then.
		if (async == null) {			
				return;			
				}		
		bar.Value = async.progress;
		
	}
	IEnumerator LoadMainScene() {
		
		async = Application.LoadLevelAsync("MainScene");
		yield return async;
		async = null;
		
		
	}
}
