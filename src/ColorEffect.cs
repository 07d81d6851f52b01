/*
 * Tweens this object's color, and its children's when includechildren is set, toward a chosen
 * color with iTween. The tween runs once from Start when useOnStart is set, and again on every
 * click when useOnTouch is set.
 */
using UnityEngine;

public class ColorEffect : MonoBehaviour {

    public float delay;
    public bool includechildren;
    public iTween.EaseType easeType;
    public iTween.LoopType loopType;
    public Color color = Color.white;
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

    /// <summary>
    /// Unity only calls OnMouseDown when the object has a collider.
    /// </summary>
    void OnMouseDown()
    {
        if (useOnTouch)
        {
            doAction();         
        }
    }

    void doAction()
    {
        iTween.ColorTo(gameObject, iTween.Hash("color", color, "includechildren", includechildren, "time", time, "delay", delay, "easetype", easeType, "looptype", loopType)); 
    }
}
