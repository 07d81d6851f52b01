/*
 * Applies one action to each object in thing2Actives, chosen by the code at the same index in
 * mode2Actives: 0 activates, 1 deactivates, 2 enables the 2D collider, 3 disables it, and other
 * values do nothing.
 */
using UnityEngine;

public class simpleActive : MonoBehaviour {
	public enum ACTIVEMODE{
		ACTIVE,DISACTIVE,ACTIVECOLLIDER,DISACTIVECOLLIDER
	}
	public bool useOnStart ;
	public ACTIVEMODE hintChoose ;
	public GameObject[] thing2Actives;
	public int[] mode2Actives;
	
	void Start(){
		if(useOnStart){
			doSimpleActive();
		}
	}

	void Update () {	
	}

	public void doSimpleActive(){
		for(int i = 0 ; i < thing2Actives.Length;i ++){
			// mode2Actives must have at least as many entries as thing2Actives.
			switch(mode2Actives[i]){
			case 0:
				thing2Actives[i].SetActive(true);
				break;
			case 1:
				thing2Actives[i].SetActive(false);
				break;
			case 2:
				thing2Actives[i].collider2D.enabled = true;
				break;
			case 3:
				thing2Actives[i].collider2D.enabled = false;
				break;
			default:
				break;
			}
		}
}
}
