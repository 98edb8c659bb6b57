/*
 * Makes jump1's animator play "Jump1" and a character sound when a click hits the collider named
 * Ch_d.
 */
using UnityEngine;

public class Small_d : MonoBehaviour {
    private Animator anim; 
     
    public GameObject jump1;
// Use this for initialization
    private void Start() {
        anim = jump1.GetComponent<Animator>();
    }

// Update is called once per frame
    private void Update() {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit mHit;
            Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(mRay, out mHit))
            {
                

                if (mHit.collider != null && mHit.collider.transform.name == "Ch_d")
                {
                    anim.SetBool("Jump1", true);

                    AudioManager.Instance.PlayCharacterSound(transform.parent.parent.gameObject);
                }
            }
          
        }
        else
        {
            // This branch runs on every frame without a fresh press, including while the button is
            // held. So the Jump1 bool stays true only for the frame of the click.
            anim.SetBool("Jump1", false);
        }
    }
}
