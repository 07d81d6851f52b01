using UnityEngine;

/// <summary>
/// Has no fields or logic; attaching it changes nothing.
/// </summary>
public class TurnCollider : MonoBehaviour {
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}


}
