/*
 * Sets the "Roll" bool on Roll's animator while the mouse button is held after clicking the
 * collider named Ch_b. It clears the bool on release; unlike the similar roll scripts, it plays no
 * sound.
 */
using UnityEngine;

public class Small_b_Roll : MonoBehaviour {
    private Animator anim; 
    
    public GameObject Roll;
    
    // Use this for initialization
    private void Start() {
        anim = Roll.GetComponent<Animator>();
    }
    
    // Update is called once per frame
    private void Update() {
        if (Input.GetMouseButtonDown(0))
        {
             RaycastHit mHit;
            Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(mRay, out mHit))
            {
                

                // Only the first collider hit by the ray counts, so a collider in front of Ch_b
                // blocks the click.
                if (mHit.collider != null && mHit.collider.transform.name == "Ch_b")
                {

                     print("HITTTTT");
                    anim.SetBool("Roll", true);
                }
            }
          
        }
        else if(Input.GetMouseButtonUp(0))
        {
              print("ELSEEEEEEE");
            // Runs on any release, even one whose press missed.
            anim.SetBool("Roll", false);
        }
    }
}
