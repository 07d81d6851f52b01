using UnityEngine;

public class DragItemToTarget : MonoBehaviour {
	public GameObject target;
	private Drag drag;
	private bool isDone = false;

	void Awake(){
		drag = GetComponent<Drag>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(isDone){
			return;
		}
		// Only its own target takes the item; it then stays there and can't be dragged again.
		if(other.gameObject == target){
			drag.onGoal = true;
			iTween.MoveTo(gameObject,iTween.Hash("position",other.collider2D.bounds.center,"time",1));
			Destroy(drag);
			isDone = true;
		}
	}

	public bool checkDone(){
		return isDone;
	}
}
