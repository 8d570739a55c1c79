/*
 * Runs the round: static isGameStarted and isGameOver are shared with the falling objects, and the
 * game starts two seconds after Start. Update starts the spawn coroutine once and shows the
 * game-over screen once. Birds spawn at a random obstacle x at y 10 every 0.5 to 1 seconds until
 * game over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace angrybird
{
	public class GameManagerScript : MonoBehaviour
	{
		public GameObject BirdPrefab,PigPrefab;
		public static bool isGameStarted;
		public static bool isGameOver;
		bool generationStarted;

		public ObstacleManager obstManager;
		float lowerTimeLimit = 0.5f;
		float upperTimeLimit =1f;
		int totalScore;
		public Text GameScoreText;
		bool isgameovershown;
		public Canvas mainGameTextCanvas,gameOverCanvas;
		public Text HighScore,Score;
		// Use this for initialization
		void Start ()
		{
			// Statics outlive a scene reload, so restartGame would begin already over without this
			// reset.
			isGameStarted = false;
			isGameOver = false;
			Invoke ("startGame", 2.0f);
		}
		
		// Update is called once per frame
		void Update ()
		{
			if (isGameStarted && !generationStarted) {
				generationStarted = true;
				StartCoroutine (keepSpawningBirdOrPig ());
			}
			// isgameovershown makes makeGameOver run only once while isGameOver stays true.
			if (!isgameovershown && isGameOver) {
				isgameovershown = true;
				makeGameOver ();
			}
		}

		public void incrementScore ()
		{
			totalScore++;
			GameScoreText.text = "Total Boo: " + totalScore;
		}

		public void startGame ()
		{
			print ("Starting Game");
			isGameStarted = true;
		}

		public void restartGame ()
		{
			SceneManager.LoadScene("AngryBirdNew");
		}

		public void LoadMenu()
		{

			
			Destroy(GameObject.Find("SoundStay"));
			SceneManager.LoadScene("MainScene");
		}
		IEnumerator keepSpawningBirdOrPig ()
		{
			while (!isGameOver) {
				if (isGameStarted) {
					Instantiate (BirdPrefab, new Vector3 (obstManager.getRandomElementFromObsPositions ().x, 10f, 0f), Quaternion.identity);
				} 
				yield return new WaitForSeconds (Random.Range (lowerTimeLimit, upperTimeLimit));
			}
		}
		void makeGameOver ()
		{
			mainGameTextCanvas.gameObject.SetActive (false);
			gameOverCanvas.gameObject.SetActive (true);

			// Only a strictly higher score is saved. A missing key reads as 0, so the first
			// nonzero score becomes the high score.
			if (totalScore > PlayerPrefs.GetInt ("HighScore")) {
				PlayerPrefs.SetInt ("HighScore",totalScore);
				HighScore.text = "High Score: " + totalScore;
				Score.text = "" + totalScore;
			} else {
				HighScore.text = "High Score: " + PlayerPrefs.GetInt ("HighScore");
				Score.text = "" + totalScore;
			}
		}

	}
}
