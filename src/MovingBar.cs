using UnityEngine;

public class MovingBar : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 1.5 units along local x each frame, so speed follows frame rate.
        this.gameObject.transform.Translate(1.5f, 0, 0);
    }
}
