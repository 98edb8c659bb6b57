/*
 * Each frame, resets the attached tk2dUILayout's horizontal bounds to the camera width from
 * Resolutions, keeping its current vertical and depth bounds.
 */
using UnityEngine;

public class ResizeLayout : MonoBehaviour {

	public static ResizeLayout Instance;
	
	public bool MoreSize;

	// Use this for initialization
	void Awake () {
	}
	
	void Start () {}
	
	void Update () {
		resizeLayout();
	}
	
	public void resizeLayout()
	{
		Vector3 min=GetComponent<tk2dUILayout>().GetMinBounds();
		Vector3 max=GetComponent<tk2dUILayout>().GetMaxBounds();

		float width=Resolutions.GetWidth();
		
		Vector3 Off_min,Off_max;
		if(MoreSize)
		{
			// MoreSize pushes each edge one extra width out: width 16 gives -24 to 24 instead of
			// -8 to 8.
			Off_min=new Vector3(-(width/2+width),min.y,min.z);
			Off_max=new Vector3(width/2+width,max.y,max.z);
		}
		else
		{
			Off_min=new Vector3(-(width/2),min.y,min.z);
			Off_max=new Vector3(width/2,max.y,max.z);
		}
		

		GetComponent<tk2dUILayout>().SetBounds(Off_min,Off_max);

	}
}
