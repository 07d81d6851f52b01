using UnityEngine;

public class ButtonChooseAddOn : MonoBehaviour {
	/// <summary>
	/// Static: one click disables every instance's collider on its next Update.
	/// </summary>
	private static bool canTouch=false;
	public AudioSource source2Stop;

	// Use this for initialization
	void Start () {
		canTouch = true;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!canTouch){
			collider2D.enabled = false;
		}
	
	}


	void OnMouseDown(){
		source2Stop.Stop ();
		canTouch = false;
	}
}
