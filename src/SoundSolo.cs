using UnityEngine;

public class SoundSolo : MonoBehaviour {
	// Use this for initialization
	void Start () {	
		// Sound stays paused for as long as this object exists.
		GameManager.PauseSound();
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnDestroy(){
		GameManager.PlaySound();
	}
}
