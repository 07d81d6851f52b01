using UnityEngine;

public class Drag : MonoBehaviour {
	public bool onGoal = false;
	private Vector3 startPoint;
	private Vector3 offset;

	void Start () {
		startPoint = transform.localPosition;
	}

	/// <summary>
	/// Where the object goes back to when it is let go short of its goal.
	/// </summary>
	public void setStartPoint(Vector3 point){
		startPoint = point;
	}

	void OnMouseDown(){
		// Keeps the offset at which the object was grabbed.
		offset = transform.position - mousePoint();
	}

	void OnMouseDrag(){
		if(!enabled){
			return;
		}
		transform.position = mousePoint() + offset;
	}

	void OnMouseUp(){
		if(enabled && !onGoal){
			transform.localPosition = startPoint;
		}
	}

	Vector3 mousePoint(){
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		point.z = transform.position.z;
		return point;
	}
}
