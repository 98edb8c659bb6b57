/*
 * A left click whose raycast hits a collider named "Ch_D" sets the Animator's "Jump" bool. It also
 * plays the alphabet sound chosen by the grandparent object's name.
 */
using UnityEngine;

public class D_Jump : MonoBehaviour {

	Animator anim;
	public GameObject jump;

	// Use this for initialization
	void Start () {
		anim = jump.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			
			RaycastHit hitInfo;
			
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if( Physics.Raycast(ray,out hitInfo))
			{
				
				if(hitInfo.collider != null)
				{
					if(hitInfo.collider.transform.name == "Ch_D")
					{
						
						anim.SetBool("Jump",true);
						
						AudioManager.Instance.PlayCharacterSound(this.transform.parent.parent.gameObject);
				}
			}
		}
		}
		else
		{
			
			// Every frame without a new click clears the bool, so it stays true for only one frame
			// per click.
			anim.SetBool("Jump",false);
			
		}
		
	}
}
