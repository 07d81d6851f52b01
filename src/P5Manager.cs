/*
 * Presents items one at a time with a matching hint sprite, starting 3 seconds after Start. A turn
 * ends as soon as any item other than the current one has its collider enabled. The head is then
 * removed from both lists, which stay index-aligned, and the next item is enabled and shown in the
 * think bubble. When only one item is left, the bubble is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class P5Manager : MonoBehaviour {
	public GameObject[] itemsInput;
	public Sprite[] itemsOnThink;
	public GameObject thinkObject;
	public SpriteRenderer onThink;
	private List<GameObject> items ;
	private List<Sprite> SpriteItems;
	private GameObject currentItem;
	// Use this for initialization
	void Start () {
		thinkObject.SetActive(false);
		SpriteItems = new List<Sprite>(itemsOnThink);
		items = new List<GameObject>(itemsInput);
		foreach(GameObject a in items){
			a.collider2D.enabled = false;
		}
		Invoke("doStart",3f);
	}

	void doStart(){
		items[0].collider2D.enabled = true;
		onThink.sprite = SpriteItems[0];
		currentItem = items[0];
		thinkObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		// currentItem stays null until doStart runs, so nothing advances during the first 3
		// seconds.
		if(currentItem != null &&checkNext()){
			UpdateNext();
		}
	}

	bool checkNext(){
		foreach(GameObject temp in items){
			if(temp != currentItem && temp.collider2D.enabled){
				return true;
			}
		}
		return false;
	}
	void UpdateNext(){
		Debug.Log("Update Next");
		if(items.Count > 1){
			items.RemoveAt(0);
			SpriteItems.RemoveAt(0);
			items[0].collider2D.enabled = true;
			onThink.sprite = SpriteItems[0];
			currentItem = items[0];
		}else{
			thinkObject.SetActive(false);
		}
	}
}
