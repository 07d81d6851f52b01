using UnityEngine;

public class DelOtherOnTouch : MonoBehaviour {
	public GameObject thing2Del;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	/// <summary>
	/// Tapping this object destroys thing2Del, not the object itself.
	/// </summary>
	void OnMouseDown () {
		Destroy(thing2Del);
	}
}
