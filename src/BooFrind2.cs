/*
 * Moves a second companion character between preset points on a timer and stops it when it touches
 * a "boo"-tagged object. Its timer and collision handling follow the same pattern as the first
 * companion, with a longer cycle and a wider choice of points.
 */
using UnityEngine;
using UnityEngine.UI;

public class BooFrind2 : MonoBehaviour
{
	public string[] messages;
	public float speed, timer;
	public int loc;
	public bool iscolide = false;
	public Vector3[] target;
	public Vector3 target1;
	public BooAnim _jump;
	public CircleCollider2D circleCollider;

	[SerializeField]
	private Text message;

	// Use this for initialization
	void Start ()
	{
		circleCollider = gameObject.GetComponent<CircleCollider2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer = timer + Time.deltaTime;

		// A move starts once 9 seconds have built up.
		if (timer >= 9)
		{
			// The int overload excludes 4, so loc is 0 to 3 and target must hold at least four
			// points.
			loc = Random.Range (0, 4);
			target1 = target [loc];
			_jump.jump ();
			iscolide = false;
			// The reset is 0 to 5, so the next move waits 4 to 9 seconds; for example, a reset to
			// 2 waits 7.
			timer = Random.Range (0, 6);

		}
		transform.position = Vector3.MoveTowards (transform.position, target1, speed * Time.deltaTime);

		/// If the boo2 stopped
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
