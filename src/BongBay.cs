using UnityEngine;

public class BongBay : MonoBehaviour {
	public Collider2D toActive;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(0,0.02f,0);
		if(transform.position.y > 5f){
			toActive.enabled = true;
			Destroy(this);
		}
	}
}
