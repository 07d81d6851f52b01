using UnityEngine;
using System.Collections.Generic;

public class P1Manager : MonoBehaviour {
	public DragItemToTarget[] itemsInput;
	public GameObject thinkObject;
	public SpriteRenderer onThink;
	private List<DragItemToTarget> items ;
	public GameObject winChecker ;
	// Use this for initialization
	void Start () {
		thinkObject.SetActive(false);
		// Works as a queue; only the head item has its collider enabled.
		items = new List<DragItemToTarget>(itemsInput);
		foreach(DragItemToTarget i in items){
			i.collider2D.enabled = false;
		}
		// Nothing can be dragged for the first three seconds.
		Invoke("doStart",3f);
	}

	void doStart(){
		items[0].collider2D.enabled = true;
		onThink.sprite = items[0].GetComponent<SpriteRenderer>().sprite;
		thinkObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		if(items.Count>0 && items[0].checkDone()){
			UpdateNext();
		}
	}

	void UpdateNext(){
		// if have next item , Update next
		if(items.Count > 1){
			items.RemoveAt(0);
			items[0].collider2D.enabled = true;
			onThink.sprite = items[0].GetComponent<SpriteRenderer>().sprite;
		}else{		// other wise show win Checker
			thinkObject.SetActive(false);
			winChecker.SetActive(true);
		}
	}
}
