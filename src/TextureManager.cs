/*
 * Swaps textures on a model hierarchy. LoadTex walks it depth-first and gives every descendant
 * tagged Texture the same texture from Resources. UnLoadTex walks it the same way, unloading those
 * textures, then starts a short coroutine that frees unused assets.
 */
using UnityEngine;
using System.Collections;

public class TextureManager : MonoBehaviour {

	public static TextureManager Instance;

	void Awake () {
		
		Instance=this;
		
	}
	
	public void LoadTex(GameObject gameobject,string str)
	{
		// A FixedTextures tag skips this object and its whole subtree, because the recursion stops
		// here.
		if(gameobject.tag.Equals("FixedTextures"))
		{
			return;
		}
		
		// Frees assets left unused by earlier calls before new textures are loaded.
		Resources.UnloadUnusedAssets();
		
		for(int i=0;i < gameobject.transform.childCount;i++)
		{
			if(gameobject.transform.GetChild(i).tag.Equals("Texture"))
			{
				gameobject.transform.GetChild(i).renderer.material.mainTexture=Resources.Load<Texture2D>(str);
			}
			
			if(gameobject.transform.GetChild(i).transform.childCount>0)
			{
				LoadTex(gameobject.transform.GetChild(i).gameObject,str);
			}
		}
		
	}
	
	public void UnLoadTex(GameObject gameobject)
	{
		if(gameobject.tag.Equals("FixedTextures"))
		{
			return;
		}
		
		for(int i=0;i < gameobject.transform.childCount;i++)
		{
			if(gameobject.transform.GetChild(i).tag.Equals("Texture"))
			{
				Resources.UnloadAsset(gameobject.transform.GetChild(i).renderer.material.mainTexture);
			}
			
			if(gameobject.transform.GetChild(i).transform.childCount>0)
			{
				UnLoadTex(gameobject.transform.GetChild(i).gameObject);
			}
		}	
		
		// Unused assets are freed 0.1 seconds later, in the delay coroutine.
		StartCoroutine("delay");
		
	}
	
	IEnumerator delay()
	{
		yield return new WaitForSeconds(0.1f);
		
		Resources.UnloadUnusedAssets();
	}
}
