/*
 * Tints the sprite gray each frame while its 2D collider is missing or disabled, and white
 * otherwise, as a visible clickability cue.
 */
using UnityEngine;

public class BlackNWhileButton : MonoBehaviour {
	private Drag drag;
	private SpriteRenderer sr;
	// Use this for initialization
	void Awake () {
		sr=GetComponent<SpriteRenderer>();
	}
	
	void Start(){

	}
	void Update () {

		if(collider2D==null||collider2D.enabled==false)
			sr.color=Color.gray;
		else
		{
			sr.color=Color.white;
		}
	}

	void OnMouseDown(){
		Debug.Log (gameObject.name+" clicked");
	}
}
