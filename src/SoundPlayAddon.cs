/*
 * Plays a sound after delayTime when triggered on Start, on the first click, on destroy, or once
 * the object has no children. mode picks the object's own AudioSource or GameManager's shared good
 * or dress-up sound. When makeAnimation is set, the animator's "stage" goes to 1 and returns to 0
 * after the sound's length.
 */
using UnityEngine;

public class SoundPlayAddon : MonoBehaviour {
	public enum PLAYMODE{
		MYSOUND,GOOD,BAD
	}
	public PLAYMODE mode;
	public float delayTime;
	public bool play1Time;
	public bool playOnStart = true;
	public bool playOnDel = false;
	public bool playIfNoChild ;
	public bool playOnTouch;
	public bool makeAnimation;
	public bool stopWhenTouchScreen;
	public Animator ani2Control;
	private float length2Back;
	/// <summary>
	/// Static, so with play1Time set only the first playback across all instances goes through.
	/// </summary>
	static bool isPlay = false;
	// Use this for initialization
	void Start () {
		if(playOnStart){
			play();
		}
	}
	
	void OnMouseDown () {
		if(playOnTouch){
			play();
			// Clearing the flag limits touch playback to once per instance.
			playOnTouch = false;
		}
	}

	void OnDestroy(){
		if(playOnDel){
			// An Invoke would be cancelled with this object, so the sound plays at once.
			doAction();
		}
	}

	public void play(){
		Debug.Log("play");
		Invoke("doAction",delayTime);
	}

	void doAction(){
		Debug.Log("do play");
		if(play1Time && isPlay){
			return;
		}
		switch(mode){
		case PLAYMODE.MYSOUND:
			if(audio!=null){
				Debug.Log("play my sound"+audio.clip.length);
				// length2Back times the animator reset; without an AudioSource it keeps its
				// previous value, which starts at zero.
				length2Back = audio.clip.length;
				audio.Play();
			}
			break;
		case PLAYMODE.GOOD:
			Debug.Log("play sound good");
			GameManager.PlayGood();
			length2Back = GameManager.getSoundLength();
			break;
		case PLAYMODE.BAD:
			Debug.Log("play sound bad");
			GameManager.PlayDressUp();
			length2Back = GameManager.getSoundLength();
			break;
		default:
			break;
		}
		if(play1Time){
			isPlay = true;
		}
		if(makeAnimation){
			ani2Control.SetInteger("stage",1);
			Invoke("aniBack",length2Back);
		}
	}

	void aniBack(){
		ani2Control.SetInteger("stage",0);
	}
	void Update () {
		// Like ActiveOther's ActiveIfNoChild, the flag is cleared so it plays once.
		if(playIfNoChild && transform.childCount==0){
			playIfNoChild = false;
			play();
		}
		// This stops only the object's own AudioSource, not GameManager sounds.
		if(stopWhenTouchScreen && Input.GetMouseButtonDown(0) && audio!=null){
			audio.Stop();
		}
	}
}
