using UnityEngine;
using System.Collections;
using Vuforia;

public class OnTrigger : MonoBehaviour  {

    public GameObject I_M; 
    private DefaultTrackableEventHandler track_handle;
    // Use this for initialization
    void Start () {
        track_handle = I_M.GetComponent<DefaultTrackableEventHandler>();
    }
    void OnTriggerExit(Collider other)
    {
        // Calls False on leaving, then True 0.1 s later.
        track_handle.False();

        // Started by name, so it must match the Delay method.
        StartCoroutine("Delay"); 
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.1f);
        track_handle.True();

    }
   
}
