/*
 * Runs one draggable item in a queue held by Play2Manager's static changerFix list. Only the item
 * at the head of that list has its Drag and collider enabled, and it shows stage2 while it sits
 * away from its start position. When it touches an object named "Bag", it flies up and drops into
 * the bag, becomes the bag's child and marks itself done, and the manager then moves the queue on.
 */
using UnityEngine;

public class ChangeSpriteWhenMove : MonoBehaviour {
	public Sprite stage2;
	public AudioClip soundPlay;
	public bool scaleOnTarget = false;
	private Vector3 startPoint;
	private Sprite current;
	private SpriteRenderer sr;
	private Drag drag;
	private bool isDone = false;
	// Use this for initialization

	void Awake(){
		// Components and the start pose are cached before any Update. If stage2 is unset it falls
		// back to the original sprite, so the sprite swap changes nothing.
		sr = GetComponent<SpriteRenderer>();
		drag = GetComponent<Drag>();
		startPoint = transform.localPosition;
		current = sr.sprite;
		if(stage2 == null){
			stage2 = sr.sprite;
		}
	}
	void Start () {	
	}

	// Update is called once per frame
	void Update () {
		if(isDone){
			return;
		}
		// Any item that is not at the head of the shared queue has its drag and collider switched
		// off here, so only one item can be dragged at a time.
		if(Play2Manager.changerFix[0].Equals(this)){
			if(!drag.enabled)
			{
				drag.enabled = true;
				collider2D.enabled = true;
			}
			if(transform.localPosition != startPoint){
				if(sr.sprite != stage2){
					sr.sprite = stage2;
				}
			}else{
				if(sr.sprite != current){
					sr.sprite = current;
				}
			}

		}else{
			if(drag.enabled){
				drag.enabled = false;
				collider2D.enabled = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(isDone){
			return;
		}
		if(other.name.Equals("Bag")){
			drag.onGoal = true;
			sr.sprite = current;
			Vector3 dropPoint = other.collider2D.bounds.center;
			float width = other.collider2D.bounds.size.x;
			// The landing x is jittered within the middle half of the bag's width; for example, a
			// bag 2 units wide gives an offset between -0.5 and 0.5.
			dropPoint.x += Random.Range(-width/4f,width/4f);
			iTween.RotateTo(gameObject,new Vector3(0,0,Random.Range(1000,2000)),2f);
			// The two moves chain by delay: the item first rises for 1 second to 2 units above the
			// bag, then from the 1 second mark falls to the drop point.
			iTween.MoveTo(gameObject,iTween.Hash("position",(other.transform.position+Vector3.up*2f),"time",1));
			iTween.MoveTo(gameObject,iTween.Hash("position",dropPoint
			                                     ,"time",1,"delay",1));
			if(scaleOnTarget){
				iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,1),"time",1,"delay",1));
			}

			transform.parent = other.transform;
			AudioSource.PlayClipAtPoint(soundPlay,Vector3.zero);
			Destroy(drag);
			isDone = true;
		}
	}

	public bool checkDone(){
		return isDone;
	}
}
