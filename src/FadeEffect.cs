/*
 * Fades this object's alpha, and its children's when includechildren is set, to a target value
 * with iTween. The fade runs from Start, from mouse clicks, or both, depending on the two flags.
 */
using UnityEngine;

public class FadeEffect : MonoBehaviour {

    public float delay;
    public bool includechildren;
    public iTween.EaseType easeType;
    public iTween.LoopType loopType;
    /// <summary>
    /// Target alpha, where 1 is opaque and 0 is invisible, so the default of 1 shows no change on
    /// an object that is already opaque.
    /// </summary>
    public float alpha = 1;
    public float time = 1;
    public bool useOnStart = true;
    public bool useOnTouch;

	
	// Use this for initialization
	void Start () {
        if (useOnStart)
        {
            doAction();
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnMouseDown()
    {
        if (useOnTouch)
        {
            doAction();         
        }
    }

    void doAction()
    {

        iTween.FadeTo(gameObject, iTween.Hash("alpha", alpha, "includechildren", includechildren, "time", time, "delay", delay, "easetype", easeType, "looptype", loopType)); 
    }
}
