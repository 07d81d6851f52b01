/*
 * Each click moves to the next sprite in dresses and shows it on a hidden helper child, which
 * flies to dressTarget together with a spawned effect. When the move ends, or at once if useFly is
 * off, ChangeSprite puts that sprite on dressTarget and shows or hides the listed renderers. The
 * helper is created in Awake and reset to its start local position before and after each use.
 */
using UnityEngine;

public class DressUp3 : MonoBehaviour {
	public SpriteRenderer dressTarget;
	public Sprite[] dresses;
	private Vector3 startPos;
	private GameObject temp;
	private SpriteRenderer tempsr;
	private GameObject effect;
	public GameObject effecttemp;
	public AudioClip sound;
	public SpriteRenderer[] thing2Show;
	public SpriteRenderer[] thing2Hide;
	private int index= -1;
	public float timeFly =1;
	public bool useFly = true;
	// Use this for initialization
	void Awake () {
		// The helper renderer draws on the "OverEffect" sorting layer. It is placed on this object
		// before parenting, so startPos is the local position that matches this object's position.
		temp = new GameObject("temp");
		tempsr = temp.AddComponent<SpriteRenderer>();
		tempsr.enabled = false;
		tempsr.sortingLayerName = "OverEffect";
		temp.transform.position = transform.position;
		temp.transform.parent = transform;
		startPos = temp.transform.localPosition;
	}
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnMouseDown(){
		Debug.Log("BKM");
		temp.transform.localPosition = startPos;
		index++;
		// index starts at -1, so the first click shows dresses[0]; with 3 dresses, clicks go 0, 1,
		// 2, 0.
		if(index >= dresses.Length){
			index = 0;
		}
		tempsr.sprite = dresses[index];
		effect = (GameObject)Instantiate(effecttemp,temp.transform.position,effecttemp.transform.rotation);
		effect.transform.parent = temp.transform;
		tempsr.enabled = true;
		if(useFly){
			// iTween calls ChangeSprite on this gameObject when the flight finishes.
			iTween.MoveTo(temp,iTween.Hash("position",dressTarget.transform.position,"time",timeFly
				,"oncomplete","ChangeSprite","oncompletetarget",gameObject));
		}else{
			ChangeSprite();
		}
	}

	public void ChangeSprite(){
		showThings();
		hideThings();
		if(sound!=null){
			AudioSource.PlayClipAtPoint(sound,transform.position);
		}
		// Detaching the effect keeps it where it is while the helper is moved back to startPos.
		effect.transform.parent = null;
		tempsr.enabled = false;
		dressTarget.sprite = dresses[index];
		temp.transform.localPosition = startPos;
		// The integer Random.Range(0,2) returns 0 or 1, so about half of the changes play the
		// dress-up sound.
		if(Random.Range(0,2)==0)
			GameManager.PlayDressUp();
	}

	void showThings(){
		foreach(SpriteRenderer i in thing2Show){
			i.enabled = true;
		}
	}

	void hideThings(){
		foreach(SpriteRenderer i in thing2Hide){
			i.enabled = false;
		}
	}
}
