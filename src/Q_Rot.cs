/*
 * Resets local rotation to identity at Start and whenever Initial is called, logging Euler angles
 * before and after; each mouse click turns the object rot degrees about its own Y axis.
 */
using UnityEngine;

public class Q_Rot : MonoBehaviour
{
    public float rot;
    // Use this for initialization
    void Start()
    {
        Debug.Log(transform.localRotation.eulerAngles);
        
        Quaternion q;
        q = new Quaternion();
        q.eulerAngles = new Vector3(0,0,0);
        transform.localRotation = q;
        Debug.Log(transform.localRotation.eulerAngles);

    }


    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        print("++++++++++++++++++++++++++");
        // Rotate works in local space by default, so repeated clicks accumulate.
        transform.Rotate(0.0f, this.rot, 0.0f);

    }

    public void Initial()
    {
        Debug.Log(transform.localRotation.eulerAngles);
       
        Quaternion q;
        q = new Quaternion();
        q.eulerAngles = new Vector3(0,0,0);
        transform.localRotation = q;
        Debug.Log(transform.localRotation.eulerAngles);

    }
}
