/*
 * Runs a button's action after delayActionTime. The action either turns two object lists on and
 * off, sets "stage" on several Animators, or moves DragThing onto this button and shows it. Start
 * copies isActive into the Button's interactable flag. DoClickDown schedules onClickAction by
 * name. With DisableAfterTouch, the button stops being interactable at once and its object is
 * deactivated after the action. In drag mode, DoClickUp hides DragThing and reactivates this
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActiveButton : MonoBehaviour {
	public bool isActive;
	public enum ActionMode{ActiveObject,ChangeAnimaionStage,DragObject};
	public ActionMode actionMode;
	private Button myButton;
	public GameObject[] thing2Active;
	public GameObject[] thing2DisActive;
	public Animator[] ani2Play;
	public int[] nextAniStage;
	public GameObject DragThing;
	public float delayActionTime;//延时

	public bool DisableAfterTouch;
	// Use this for initialization
	void Start () {
		myButton = GetComponent<Button> ();
		myButton.interactable = isActive;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DoClickDown(){
		Debug.Log ("Click");
		if(DisableAfterTouch){
			myButton.interactable=false;

		}

		Invoke("onClickAction",delayActionTime);

	}


	void onClickAction(){
	
		switch (actionMode) {
		case ActionMode.ActiveObject:
			foreach (GameObject i in thing2Active) {
				i.SetActive(true);
			}
			foreach (GameObject i in thing2DisActive) {
				i.SetActive(false);
			}
			break;
		case ActionMode.ChangeAnimaionStage:
			for(int i=0;i<ani2Play.Length;i++){
				// nextAniStage pairs with ani2Play by index, so it needs at least as many entries.
				ani2Play[i].SetInteger("stage",nextAniStage[i]);
			}
			break;
		case ActionMode.DragObject:
			DragThing.transform.position=gameObject.transform.position;
			DragThing.SetActive(true);
			break;
		default:
			break;
		}
		if(DisableAfterTouch){
			gameObject.SetActive(false);

	
		}
	}


	public void DoClickUp(){
		switch (actionMode) {
			case ActionMode.DragObject:
				DragThing.SetActive(false);
				gameObject.SetActive(true);
			break;
		}
		
	}
	
	void OnMouseDown(){
		print("AAAAAAA");
		
	}
}
