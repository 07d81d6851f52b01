/*
 * Each frame, greys out this sprite and every sprite in manualSr while this object has no enabled
 * 2D collider, and turns them white when it has one.
 */
using UnityEngine;

public class checkActive :MonoBehaviour {
	private Drag drag;
	private SpriteRenderer sr;
	public SpriteRenderer[] manualSr;

	void Awake(){
		sr = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
		// A missing collider counts as disabled.
		if(collider2D == null || !collider2D.enabled){
			if(sr != null){
				sr.color = Color.gray;
			}
			foreach(SpriteRenderer object4Check in manualSr){
				object4Check.color = Color.gray;
			}
		}else{
			if(sr != null){
				sr.color = Color.white;
			}
			foreach(SpriteRenderer object4Check in manualSr){
				object4Check.color = Color.white;
			}
		}
	}
}
