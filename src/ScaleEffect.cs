/*
 * Starts one iTween scale tween toward targetScale in Start, using the inspector's time, delay,
 * loop type and ease settings.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour {
	private Vector3 startScale;
	public Vector3 targetScale;
	public float time;
	public float delay;
	public iTween.LoopType loopType;
	public iTween.EaseType easetype;
	// Use this for initialization

	void Awake() {
		// Awake runs before Start, so this is the scale before the tween begins.
		startScale = transform.localScale;
	}

	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("scale",targetScale,"time",time,"delay",delay,
		                                      "looptype",loopType,"easetype",easetype,"oncomplete",
		                                      "onC","oncompletetarget",gameObject));
	}
	// Update is called once per frame
	void Update () {	
	}
}
