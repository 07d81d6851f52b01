using UnityEngine;
using UnityEngine.UI;

public class ActiveOtherUI : MonoBehaviour {
	public Button[] buttons2Active;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Only interactable changes; the buttons stay visible and active.
	/// </summary>
	public void ActiveButtons(){
		foreach(Button i in buttons2Active)
			i.interactable=true;
	}

	public void DisActiveButtons(){
		foreach(Button i in buttons2Active)
			i.interactable=false;
	}
}
