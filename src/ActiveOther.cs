/*
 * Switches a linked object on or off, or enables or disables its 2D collider, when triggered on
 * start, on click, on this object's destruction, or once this object has no children left. Start
 * records the target's position and, in ACTIVE mode, hides the target first. With the fly effect
 * it also shifts the target 5 units along x, so activation can fly it back. ActiveThing runs
 * doActive at once or after delayTime. doActive may spawn an effect and play a sound at the
 * origin, applies the mode, and returns the target to its recorded position. It can then destroy
 * this object.
 */
using UnityEngine;

public class ActiveOther : MonoBehaviour {
	public GameObject thing2control;
	public enum ACTIVEMODE {ACTIVE,DISACTIVE,ACTIVECOLLIDER,DISACTIVECOLLIDER};
	public ACTIVEMODE myMode=ACTIVEMODE.DISACTIVE;
	public bool useFlyEffect;
	public bool ActiveOnStart;
	public bool ActiveOnDestroy;
	public bool ActiveOnClick;
	public bool ActiveIfNoChild;

	public bool usedelay;
	public bool DestroyMeAfterActive;

	public float delayTime;//延时

	public GameObject winEffect;//link effect

	public AudioClip soundOnAction;

	private Vector3 correctPos;

	void Awake(){
	}
	// Use this for initialization
	void Start () {
		// Captured before any fly-effect offset, so doActive always returns the target to this
		// original spot.
		correctPos=thing2control.transform.position;
		if(myMode==ACTIVEMODE.ACTIVE){
			if(useFlyEffect)thing2control.transform.position=correctPos+new Vector3(5,0,0);
			thing2control.SetActive(false);
		}
	

		if(ActiveOnStart){
			ActiveThing();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(ActiveIfNoChild){
			if(transform.childCount==0) {
                Debug.Log("ZERO ACTIVE");
	     		// Cleared before activating so the trigger fires once instead of every frame while
	     		// no children remain.
	     		ActiveIfNoChild=false;
                ActiveThing();
			}
		}
	}
	void OnMouseDown(){
		if (ActiveOnClick){

			ActiveThing();
						}
	}

	public void ActiveThing(){
		if(usedelay){
			// Invoke finds the method by name, so renaming doActive silently stops delayed
			// activation.
			Invoke("doActive",delayTime);
		}
		else{
			doActive();
		}

	}

	void doActive(){
		if(thing2control==null)return;
		if (winEffect != null)
			Instantiate (winEffect,Vector3.zero,Quaternion.identity);
		if(soundOnAction!=null)AudioSource.PlayClipAtPoint(soundOnAction,Vector3.zero);
        Debug.Log(gameObject.name + "active " + thing2control);

        if (myMode==ACTIVEMODE.ACTIVECOLLIDER){
			thing2control.collider2D.enabled=true;}
		if(myMode==ACTIVEMODE.DISACTIVECOLLIDER)thing2control.collider2D.enabled=false;
		if(myMode==ACTIVEMODE.ACTIVE)thing2control.SetActive(true);
		if(myMode==ACTIVEMODE.DISACTIVE)thing2control.SetActive(false);

		if(useFlyEffect)
			iTween.MoveTo(thing2control,correctPos,1);
		else
			thing2control.transform.position=correctPos;

		if (DestroyMeAfterActive)
			Destroy (gameObject);
	}



	public void EndDrag(){

	}
	void OnDestroy(){
		if (ActiveOnDestroy) {
			if(usedelay){
				Debug.Log("It Destroy,so u cant use delay,Remove delay mode");
			}
			ActiveThing();
				}

	}
}
