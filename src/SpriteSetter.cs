using UnityEngine;

public class SpriteSetter : MonoBehaviour {

	public string SpriteName;
	
	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Awake () {
		
		if(spriteRenderer==null)
		{
			spriteRenderer=GetComponent<SpriteRenderer>();
			
			// Loads only once, because Awake runs before the field can be set;
			// GameManager.Instance must already exist.
			spriteRenderer.sprite=GameManager.Instance.GetAboutUs(SpriteName);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
