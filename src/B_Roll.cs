/*
 * Plays a roll animation on the object in Roll when a click lands on a collider whose name equals
 * str. The "Roll" bool goes true on the press and false on the release.
 */
using UnityEngine;

public class B_Roll : MonoBehaviour {

    private Animator anim; 

    public GameObject Roll;
    /// <summary>
    /// Name the clicked collider's transform must match exactly; it has no default.
    /// </summary>
    public string str;

    // Use this for initialization
    private void Start()
    {
        anim = Roll.GetComponent<Animator>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit mHit;
            Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(mRay, out mHit))
            {
                

                if (mHit.collider != null && mHit.collider.transform.name == str)
                {
                    anim.SetBool("Roll", true);

                    // The character sound is played for this object's grandparent, so this script
                    // needs two parent levels above it.
                    AudioManager.Instance.PlayCharacterSound(transform.parent.parent.gameObject);

                }
            }
         
        }
        else if(Input.GetMouseButtonUp(0))
        {
            // A release clears the bool even when the press hit nothing.
            anim.SetBool("Roll", false);
        }
    }
}
