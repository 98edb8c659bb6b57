using UnityEngine;

public class ButtonManager : MonoBehaviour {
	public static ButtonManager BM_Instance;


	// Use this for initialization
	void Awake () {
		BM_Instance=this;
	}
	
	/// <summary>
	/// Flag1 is cleared when leaving the main screen and set again when returning to it.
	/// </summary>
	void MainScreenBtn()
	{
		UImanager.Instt.Flag1 = false;
		UImanager.Instt.ArActive ();

	}

	void BackBtn()
	{
		// Letters are hidden before the AR screen is switched off.
		GameManager.Instance.Letters.SetActive (false);
		UImanager.Instt.Flag1 = true;
		UImanager.Instt.ArDeActive();
	}

	void ParentBtn()
	{
		UImanager.Instt.Flag1 = false;
		UImanager.Instt.infoscreenflag = true;
		UImanager.Instt.InfoActive ();
	}

	void Back_InfoBtn()
	{
		UImanager.Instt.Flag1 = true;
		UImanager.Instt.infoscreenflag = false;
		UImanager.Instt.InfoDeActive();
		                          
	}

}
