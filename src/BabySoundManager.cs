/*
 * Plays baby sounds through this object's AudioSource: each call stops the current sound, swaps in
 * a clip and plays it, and smile and sad pick a random clip from their arrays.
 */
using UnityEngine;

public class BabySoundManager : MonoBehaviour {
	public AudioClip[] soundSmile;
	public AudioClip[] soundSad;
	public AudioClip soundDrink;
	

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}
	public void BabySmileSound(){
		Debug.Log("SMILE");
		if(audio==null)return;
		audio.Stop ();
		// The integer Random.Range excludes its upper bound, so three clips give index 0, 1 or 2.
		audio.clip = soundSmile [Random.Range (0, soundSmile.Length)];
		audio.Play ();
	}

	public void BabyDrinkSound(){
		if(audio==null)return;
		audio.Stop ();
		audio.clip = soundDrink;
		audio.Play ();
	}
	public void BabyCrySound(){
		Debug.Log("SAD");
		if(audio==null)return;
		audio.Stop ();
		audio.clip = soundSad[Random.Range(0,soundSad.Length)];
		audio.Play ();
	}

	public void BabyStopSound(){
		if(audio==null)return;
		audio.Stop ();
	}
}
