/*
 * Switches screens through UImanager. Each handler sets Flag1, and infoscreenflag for the info
 * pair, before calling the matching activate or deactivate method. BackBtn also hides
 * GameManager's Letters.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it is null until this object wakes.
	/// </summary>
	public static ButtonManager BM_Instance;


	// Use this for initialization
	void Awake () {
		BM_Instance=this;
	}
	
	void MainScreenBtn()
	{
		UImanager.Instance.Flag1 = false;
		UImanager.Instance.ArActive ();

	}

	void BackBtn()
	{
		GameManager.Instance.Letters.SetActive (false);
		UImanager.Instance.Flag1 = true;
		UImanager.Instance.ArDeActive();
	}

	void ParentBtn()
	{
		UImanager.Instance.Flag1 = false;
		UImanager.Instance.infoscreenflag = true;
		UImanager.Instance.InfoActive ();
	}

	void Back_InfoBtn()
	{
		UImanager.Instance.Flag1 = true;
		UImanager.Instance.infoscreenflag = false;
		UImanager.Instance.InfoDeActive();
		                          
	}

}
