/*
 * Splash: after one second the sprite starts to fade, and after two seconds the next scene by
 * build index loads. A click goes straight to MainSceneAB and cancels the timed change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace angrybird
{
	public class changeSceneAfter2s : MonoBehaviour
	{
		public Transform imagemy;
		bool allow;
		// Use this for initialization
		void Start ()
		{
			if (imagemy == null) {
				imagemy = transform;
			}
			Invoke ("startdissapearing", 1);
			Invoke ("changescene", 2);

		}

		void startdissapearing ()
		{
			allow = true;
		}

		void changescene ()
		{
			Application.LoadLevel (Application.loadedLevel + 1);
		}

		// Update is called once per frame
		void Update ()
		{
			if (allow) {
				// Rebuilds the color as white with alpha lowered by 0.02 each frame; starting from
				// 1, it reaches 0 in 50 frames.
				imagemy.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, imagemy.GetComponent<SpriteRenderer> ().color.a - 0.02f);
			}
			if (Input.GetMouseButtonDown (0)) {
				CancelInvoke ("changescene");
				SceneManager.LoadScene ("MainSceneAB");
			}
		}
	}
}
