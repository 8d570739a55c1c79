/*
 * Base for falling objects. It finds GameManagerScript through the GameController tag and moves
 * along local y by fallingSpeed each physics step until game over. It also drops a trail 0.25
 * above itself every trailSpawnInterval seconds.
 */
using UnityEngine;
using System.Collections;

namespace angrybird
{
	public class FasllingObjs : MonoBehaviour
	{
		public float fallingSpeed;
		public GameObject trails;
		[Range(0f,1f)]
		public float trailSpawnInterval;
		public GameManagerScript gameManager;
	
		protected void Start ()
		{
			gameManager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManagerScript> ();
			StartCoroutine (spawnTrails ());
		}
	
		// Update is called once per frame
		protected void Update ()
		{
	
		}

		protected void FixedUpdate ()
		{
			if (!GameManagerScript.isGameOver) {
				transform.Translate (0, fallingSpeed, 0);
			}
		}

		public void gameOverSound ()
		{
			SoundManager.Instance.PlayBooDieSound();
		}
		IEnumerator spawnTrails ()
		{
			// Stops spawning at game over. An interval of 0 spawns once per frame.
			while (!GameManagerScript.isGameOver) {
				Instantiate (trails, transform.position + new Vector3 (0f, 0.25f, 0f), Quaternion.identity);
				yield return new WaitForSeconds (trailSpawnInterval);
			}
		}
	}
}
