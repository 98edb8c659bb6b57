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
        // Calls False on leaving, then True once False's teardown is done.
        track_handle.False();

        // Started by name, so it must match the Delay method.
        StartCoroutine("Delay"); 
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.1f);
        // False hides the character at the end of that frame, so True waits one frame more.
        yield return null;
        track_handle.True();

    }
   
}
