/*
 * Publishes its inspector list as the static changerFix queue that ChangeSpriteWhenMove items
 * read. Because both names refer to the same list, removing a finished head here is what activates
 * the next item. Once the queue is empty, btnNext is shown and the effect spawns once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Play2Manager : MonoBehaviour {
	public List<ChangeSpriteWhenMove> changer;
	public static List<ChangeSpriteWhenMove> changerFix;
	public GameObject btnNext;
	public GameObject effectObject;
	private bool isDone = false;
	// Use this for initialization
	void Start () {
		changerFix = changer;
	}
	
	// Update is called once per frame
	void Update () {
		if(changerFix.Count<= 0 ){
			return;
		}
		if(changerFix[0].checkDone()){
			changerFix.RemoveAt(0);
		}
		if(changerFix.Count<=0){
			if(!btnNext.activeSelf){
				btnNext.SetActive(true);
			}
			if(!isDone){
				isDone = true;
				Instantiate(effectObject,btnNext.transform.position,Quaternion.identity);
			}
		}
	}

	void SafeActive(GameObject g,bool a){
		if(g.activeSelf != a){
			g.SetActive(a);
		}
	}
}
