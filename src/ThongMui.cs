using UnityEngine;

public class ThongMui : MonoBehaviour {
    Vector3 startScale;
    // Use this for initialization
    void Start () {
        startScale = transform.localScale;
    }
	
	// Update is called once per frame
	void Update () {	
	}

    void OnMouseDown()
    {
        // Shrinks to two thirds while pressed, e.g. scale 3 becomes 2; release restores it.
        transform.localScale = startScale*2/3;
    }

    void OnMouseUp()
    {
        transform.localScale = startScale;
    }
}
