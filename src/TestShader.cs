/*
 * Cross-fades a material between textures in t1 through a float named _Color. The float rises 0 to
 * 1 over about 3.3 seconds with one texture as _SecondaryTex, then falls from 1 to 0 with a
 * texture as _MainTex. Each cycle then advances the texture choice. t1 must hold at least four
 * entries, indices 0 to 3.
 */
using UnityEngine;

public class TestShader : MonoBehaviour {

    public Texture2D[] t1 = new Texture2D[4];
    float StartTime;
    private float a = 1.0f;
    private int pic_1_3;
    private int pic_0_2;
    private bool temp_a;
    
    void Awake()
    {
    }
	// Use this for initialization
	void Start () 
    {
        temp_a = false;
        pic_0_2 = 0;
        pic_1_3 = 1;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // At 0.3 per second the rise from 0 to 1 takes about 1 / 0.3 ≈ 3.3 seconds, and the fall
        // of a takes the same.
        StartTime += Time.deltaTime *0.3f;
        if (StartTime > 0.0f && StartTime < 1.0f)
        {
            renderer.material.SetFloat("_Color", StartTime);
            renderer.material.SetTexture("_SecondaryTex", t1[pic_1_3]);
            a = 1.0f;

            if (!temp_a)
            {
                temp_a = true;
                // Toggled once per rise, guarded by temp_a, so pic_0_2 alternates 0, 2, 0 across
                // cycles.
                if (pic_0_2 == 0)
                {
                    pic_0_2 = 2;
                }
                else
                {
                    pic_0_2 = 0;
                }
            }
        }
        if (StartTime > 1.0f)
        {
            temp_a = false;
            // Clamping keeps this branch running each frame until a drops below zero.
            StartTime = 1.0f;
            renderer.material.SetTexture("_MainTex", t1[pic_0_2]);
         

            a -= Time.deltaTime * 0.3f;
            renderer.material.SetFloat("_Color", a);
        }
        if (a < 0.0f)
        {
            a = 0.0f;
            StartTime = 0.0f;

            // After each fall pic_1_3 swaps 1 and 3, giving the order secondary 1, main 2,
            // secondary 3, main 0, and repeat.
            if(pic_1_3 ==1)
            {
                pic_1_3 = 3;
               
            }
            else
            {
                pic_1_3 = 1;
            }
           

           
        }
	}
}
