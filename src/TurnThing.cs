using UnityEngine;

public class TurnThing : MonoBehaviour {
	public GameObject thing2Turn;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	/// <summary>
	/// Only activates thing2Turn; nothing here deactivates it again.
	/// </summary>
	public void TurnThings(){
		thing2Turn.SetActive(true);
	}
}
