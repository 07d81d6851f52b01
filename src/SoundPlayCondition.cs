using UnityEngine;

public class SoundPlayCondition : MonoBehaviour {
	SpriteRenderer sr;
	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {	
		// Audio follows sprite visibility: restarted whenever it ends while enabled, stopped when
		// disabled.
		if(sr.enabled){
			if(!audio.isPlaying){
				audio.Play();
			}
		}else{
			if(audio.isPlaying){
				audio.Stop();
			}
		}
	}
}
