/*
 * Shows and hides the noo object on a timer while no UI is up. InvokeNoo clears pending invokes
 * and starts the cycle: ShowNoo fires at 10 s and every 13 s after, DisableNoo at 17 s and every
 * 13 s, so noo shows for 7 s of each 13. Update hides it while UI is on or a game runs, and
 * ShowNoo finding UI on stops the cycle through hideNoo.
 */
using UnityEngine;

public class NOOmanager : MonoBehaviour {

    public GameObject noo;
    public static NOOmanager instance;

    bool StartNoo;
    bool IsNooActive;
    
    void Awake()
    {
        instance = this;
    }

	// Update is called once per frame
	void Update () {

        if(noo != null)
        {
            if(GameManager.Instance.IsUIOn)
            {
                noo.SetActive(false);

                IsNooActive = false;
            }
        }

        if(GameManager.Instance.iSGameRunning)
        {
            if(IsNooActive)
             noo.SetActive(false);
        }
       
	
	}

    void NooOn()
    {
        StartNoo = true;

        InvokeRepeating("ShowNoo", 10.0f, 13.0f);

        InvokeRepeating("DisableNoo", 17f, 13.0f);
        
    }

    void ShowNoo()
    {
        if (!GameManager.Instance.IsUIOn && StartNoo)
        {
            noo.SetActive(true);
            IsNooActive = true;
        }
        else
        {
            hideNoo();
        }
    }

    void DisableNoo()
    {
        noo.SetActive(false);
        this.IsNooActive = false;
    }

    public void hideNoo()
    {
        StartNoo = false;
        noo.SetActive(false);
        IsNooActive = false;
        CancelInvoke();

    }

    public void InvokeNoo()
    {
        if (this != null)
            CancelInvoke();

        NooOn();
    }
}
