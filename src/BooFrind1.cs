/*
 * Moves a companion character between preset points on a timer and freezes it when it bumps into
 * another "boo"-tagged object. Update adds frame time to timer, and once it reaches 7 picks a
 * random point, starts the jump animation and walks there at speed. A collision pins target1 to
 * the current spot and switches off the collider until the next pick clears iscolide.
 */
using UnityEngine;

public class BooFrind1 : MonoBehaviour
{
	public float speed, timer;
	public int loc;
	public bool iscolide = false;
	public Vector3[] target;
	public Vector3 target1;
	public BooAnim _jump;
	public CircleCollider2D circleCollider;

	// Use this for initialization
	void Start ()
	{
		circleCollider = gameObject.GetComponent<CircleCollider2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer = timer + Time.deltaTime;

		if (timer >= 7)
		{
			// Random.Range with int arguments excludes the upper bound, so loc is 0 to 2 and
			// target needs at least three entries.
			loc = Random.Range (0, 3);
			target1 = target [loc];
			_jump.jump ();
			iscolide = false;
			// The reset is an int from 0 to 4, so the next move comes after 3 to 7 seconds; for
			// example, a reset to 4 fires again 3 seconds later.
			timer = Random.Range (0, 5);
		}
		transform.position = Vector3.MoveTowards (transform.position, target1, speed * Time.deltaTime);

		/// If the boo1 stopped
		if (transform.position == target1 || iscolide == true)
		{
			_jump.stop ();
			_jump.scale ();
		}
		if (!iscolide)
		{
			circleCollider.enabled = true;
			speed = 1f;
		} else if (iscolide == true)
		{
			circleCollider.enabled = false;
		}
	}

	void oncollide ()
	{
		target1 = transform.position;
		iscolide = true;

	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "boo")
		{
			oncollide ();
		}

	}

}
