/*
 * Runs the same roaming loop as BooFrind3 on a 10-second timer: it picks one of target[0..3] and
 * moves toward it at speed 1, and on touching a "boo"-tagged object it freezes in place with its
 * collider off until the next pick.
 */
using UnityEngine;

public class BooFrind4 : MonoBehaviour {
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
		if(timer >= 10.0f){
			loc = Random.Range(0, 4);
			target1 = target[loc];
			iscolide = false;
			_jump.jump();
			// Restarting at 0 to 3 seconds makes the next pick come 7 to 10 seconds later.
			timer=Random.Range(0, 4);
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
