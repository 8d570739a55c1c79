/*
 * Falling bird: each frame it tests its distance to every child of the obstacle parent and ends
 * the game on contact. It scores once after dropping below the parent and destroys itself under y
 * -10.
 */
using UnityEngine;

namespace angrybird
{
	public class BirdScript : FasllingObjs
	{
		Transform ObstacleParent;
		bool scoreIncremented;
		void Start ()
		{
			base.Start ();
			ObstacleParent = GameObject.FindGameObjectWithTag ("ObstacleManager").transform;
			// For 0.3 seconds this holds the tagged manager's own transform, and then it switches
			// to the manager's ObstacleParent.
			Invoke ("findObstacleParent", 0.3f);
		}
		void findObstacleParent ()
		{
			ObstacleParent = ObstacleParent.GetComponent<ObstacleManager> ().ObstacleParent.transform;
		}

		void Update ()
		{
			if (!GameManagerScript.isGameOver) {
				foreach (Transform obj in ObstacleParent) {
					// Contact means being within 0.36 of a point 0.36 to the right of the
					// obstacle's position.
					if ((transform.position - (obj.position + new Vector3 (0.36f, 0f, 0f))).magnitude < 0.36f) {
						GameManagerScript.isGameOver = true;
						GetComponent<Animator> ().SetBool ("passed", true);
						gameOverSound ();
					}
					if ((transform.position.y < ObstacleParent.position.y - 0.36f) && !scoreIncremented) {
						scoreIncremented = true;
						gameManager.incrementScore ();
					}
				}
			}
			if (transform.position.y < -10f) {
				Destroy (gameObject);
			}

		}
	}
}
