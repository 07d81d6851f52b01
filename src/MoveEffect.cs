/*
 * Places the object at a start position in Awake, then tweens it with iTween in Start toward an
 * end position. Each end is either a Transform's position or the object's scene position plus an
 * offset. When the move completes, a Drag on the same object receives the final local position as
 * its new start point.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour {

    public enum STARTPOSTIONMODE
    {
        USEOFFSETPOS, USEDIRECTPOS
    };
   

    public Transform startPoint;
    public Vector3 startOffsetPos;
    public Transform endPoint;
    public Vector3 endOffsetPos;
    public iTween.EaseType easetype;
    public iTween.LoopType looptype;
    public float time;
    public float delay;

    public STARTPOSTIONMODE StartMode = STARTPOSTIONMODE.USEDIRECTPOS;
    public STARTPOSTIONMODE EndMode = STARTPOSTIONMODE.USEDIRECTPOS;

    Vector3 endP;

    void Awake() {
        // Both offsets are measured from this original position: with startOffsetPos (0,-5,0) and
        // endOffsetPos zero, the object rises 5 units back to where it was placed.
        Vector3 thisObjPos = transform.position;

        if (StartMode == STARTPOSTIONMODE.USEDIRECTPOS)
        {
            transform.position = startPoint.position;
        }
        if (StartMode == STARTPOSTIONMODE.USEOFFSETPOS)
        {
            transform.position = thisObjPos+ startOffsetPos;
        }
        if (EndMode == STARTPOSTIONMODE.USEDIRECTPOS)
        {
            endP = endPoint.position;
        }
        if (EndMode == STARTPOSTIONMODE.USEOFFSETPOS)
        {
            endP = thisObjPos + endOffsetPos;
        }

    }
	// Use this for initialization
	void Start () {

        // iTween calls onC by name on this object when the move completes.
        iTween.MoveTo(gameObject, iTween.Hash("position", endP, "easetype", easetype, "time", time, "delay", delay, "oncomplete", "onC","looptype",looptype));
    }

    void onC()
    {
        if (GetComponent<Drag>() != null)
        {
            GetComponent<Drag>().setStartPoint(transform.localPosition);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
