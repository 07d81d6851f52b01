/*
 * Waits each frame for its first child, hidden in Start, to become active. Then, once, it spawns
 * the optional winEffect and makes the button pulse by ping-ponging its scale 0.2 larger on x and
 * y.
 */
using UnityEngine;

public class WinButton : MonoBehaviour {
	public GameObject winEffect;
	private GameObject winCheck;
	private bool isDone;
	// Use this for initialization
	void Start () {
		isDone = false;
		winCheck = transform.GetChild(0).gameObject;
		winCheck.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		MakeWin();
	}

	public bool isWin(){
		return isDone;
	}

	public void MakeWin(){
		// isDone makes the win run only once, even though Update calls this every frame.
		if(isDone || !winCheck.activeSelf)
			return;
		Debug.Log("WIN");
		isDone = true;
		if(winEffect != null)
			Instantiate(winEffect,transform.position,Quaternion.identity);
		Vector3 targetSize = transform.localScale;
		targetSize += new Vector3(0.2f,0.2f,0);
		iTween.ScaleTo(gameObject,iTween.Hash("scale",targetSize,"time",1.5f,"looptype",iTween.LoopType.pingPong));
	}
}
