/*
 * Walks this object toward a position picked at random from target, calling BooAnim jump on each
 * pick, and stop plus scale every frame once it arrives or has hit a "boo"-tagged object.
 */
using UnityEngine;

public class BooFrind3 : MonoBehaviour {
	public float speed;
	public float timer;
	public int loc;
	public bool iscolide;
	
	public Vector3[] target;
	public Vector3 target1;
	public BooAnim _jump;
	
	public CircleCollider2D circleCollider;

	// Use this for initialization
	void Start () {
		circleCollider = gameObject.GetComponent<CircleCollider2D>();
	}
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer >= 12.0f){
			loc = Random.Range(0, 4);
			target1 = target[loc];
			iscolide = false;
			_jump.jump();
			// Integer Random.Range excludes 3, so the timer restarts at 0, 1 or 2, and the next
			// pick comes 10 to 12 seconds later.
			timer=Random.Range(0, 3);
		}
		transform.position=Vector3.MoveTowards(transform.position, target1, speed* Time.deltaTime);
		if(transform.position == target1 || iscolide == true){
			_jump.stop();
			_jump.scale();
		}
		if(!iscolide){
			circleCollider.enabled = true;
			speed =1;
		}else if(iscolide){
			circleCollider.enabled = false;
		}
	}
	
	void oncollide(){
		target1 = transform.position;
		iscolide = true;
	}
	void OnCollisionEnter2D(Collision2D col)
	{
	    if(col.gameObject.tag == "boo"){
			oncollide();
		}
	}
}
