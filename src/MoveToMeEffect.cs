/*
 * Makes the object arrive at its scene position. Awake stores that position as the target and
 * moves the object away, either to a Transform's position or by an offset. Start then tweens it
 * back with iTween and hands the final local position to any Drag on the object.
 */
using UnityEngine;

public class MoveToMeEffect : MonoBehaviour {

    public enum STARTPOSTIONMODE
    {
        USEOFFSETPOS, USEDIRECTPOS
    };


    public STARTPOSTIONMODE Mode = STARTPOSTIONMODE.USEDIRECTPOS;
    public Transform startPoint;
    public Vector3 offsetPos;
    public iTween.EaseType easetype;
    public float time;
    public float delay;

    Vector3 endPoint;

    void Awake() {
        endPoint = transform.position;

        if (Mode == STARTPOSTIONMODE.USEDIRECTPOS)
        {
            transform.position = startPoint.position;
        }
        if (Mode == STARTPOSTIONMODE.USEOFFSETPOS)
        {
            // With offsetPos (3,0,0), an object placed at (1,2,0) starts at (4,2,0) and slides
            // back to (1,2,0).
            transform.position = transform.position + offsetPos;
        }

    }
	// Use this for initialization
	void Start () {

        iTween.MoveTo(gameObject, iTween.Hash("position", endPoint, "easetype", easetype, "time", time, "delay", delay, "oncomplete", "onC"));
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
