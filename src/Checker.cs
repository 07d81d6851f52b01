using UnityEngine;

public class Checker : MonoBehaviour {
	public ChangeSpriteWhenMove changer;
	public GameObject Hint;
	private SpriteRenderer sr;
	private bool isDone = false;
	void Awake(){
		sr = GetComponent<SpriteRenderer>();
		// Stays hidden until its changer item lands in the bag.
		sr.enabled = false;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isDone){
			return;
		}
		// Latches once; after that the hint stays hidden and checks stop.
		if(changer.checkDone()){
			isDone = true;
			if(!sr.enabled){
				sr.enabled = true;
			}
			if(Hint != null)
				Hint.SetActive(false);
		}
	}
}
