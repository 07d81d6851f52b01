using UnityEngine;

public class ActiveColliderAddOn : MonoBehaviour {
	public Collider2D[] things;
	public GameObject nextRow;
	private  int index = -1;
	// Use this for initialization
	void Start () {	
		index = -1;
	}
	
	// Update is called once per frame
	void Update () {	
	}

	public void ActiveNextItem(){
		// Each call enables the next collider in order; the first call enables things[0].
		index ++;
		things[index].enabled = true;
	}

	public void ActiveNextRows(){
		nextRow.SetActive(true);
	}
}
