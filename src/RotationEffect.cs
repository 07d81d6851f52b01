/*
 * Starts one iTween rotation to targetRotation in Start, using the inspector's time, delay, loop
 * type and easing.
 */
using UnityEngine;

public class RotationEffect : MonoBehaviour {
	private Vector3 startRotation;
	public Vector3 targetRotation;
	public float time;
	public float delay;
	public iTween.LoopType loopType;
	public iTween.EaseType easetype;
	
	void Start () {
		iTween.RotateTo(gameObject,iTween.Hash("rotation",targetRotation,"time",time,"delay",delay,"looptype",loopType,"easetype",easetype));
	}
	// Update is called once per frame
	void Update () {	
	}
}
