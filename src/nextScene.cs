/*
 * Loads the scene named nameLever, either at once in Start when autoPlay is set, or on click or
 * OnClick. LoadLever waits DelayTime, pulses the object's scale for one second, and destroys
 * objects tagged "par" and those in thing2Destroy. It then loads through GameManager.LoadLevel
 * when useLoad is set, or Application.LoadLevel otherwise.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	public string nameLever;
	public AudioClip soundOnClick;
	public bool autoPlay=true;
	public bool useLoad = false;
	public float DelayTime;
	public GameObject[] thing2Destroy;
	// Use this for initialization
	void Start () {
		// An empty or null name skips loading silently here, while a click logs it.
		if(!string.IsNullOrEmpty(nameLever) && autoPlay){
			if(soundOnClick != null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			StartCoroutine(LoadLever());
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown () {
		if(!string.IsNullOrEmpty(nameLever)){
			if(soundOnClick != null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			StartCoroutine(LoadLever());
		}else{
			Debug.Log("NO NAME LEVER");
		}
	}

	public void OnClick()
	{
		Debug.Log("On Click");
		OnMouseDown();
	}

	public void TestClick()
	{
		Debug.Log("You're test");
	}

	IEnumerator LoadLever () {
		yield return new WaitForSeconds(DelayTime);
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one*1.2f,"time",1,"looptype",iTween.LoopType.pingPong));
		// With DelayTime 0.5, the scene load starts about 1.5 seconds after the trigger.
		yield return new WaitForSeconds(1);
		foreach(GameObject g in GameObject.FindGameObjectsWithTag ("par")){
			Destroy(g);
		}
		foreach(GameObject g in thing2Destroy){
			Destroy(g);
		}
		if(useLoad){
			GameManager.LoadLevel(nameLever);
		}else{
			Application.LoadLevel(nameLever);
		}
	}
}
