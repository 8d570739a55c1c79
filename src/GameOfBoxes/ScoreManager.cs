using UnityEngine.SceneManagement;
namespace GameOfBoxes
{
    using UnityEngine;
    using UnityEngine.UI;
    /// <summary>
    /// Score manager.
    /// </summary>
    public class ScoreManager : MonoBehaviour
    {
        /// <summary>
        /// The score text.
        /// </summary>
        public Text ScoreText;

        /// <summary>
        /// The hi score text.
        /// </summary>
        public Text HiScoreText;

        /// <summary>
        /// The score.
        /// </summary>
        public static int Score;

        /// <summary>
        /// The hi score.
        /// </summary>
        public static int Hiscore;
        // Use this for initialization
        void Start()
        {
            // GetInt returns 0 when no value is stored, so a first run starts with a best of 0.
            Hiscore = PlayerPrefs.GetInt("Hiscore");
            if (HiScoreText != null)
            {
                HiScoreText.text = "BEST SCORE : " + PlayerPrefs.GetInt("Hiscore").ToString();

            }
        }
        private void Awake()
        {
            // Set in Awake so portrait applies before any Start runs.
            Screen.orientation = ScreenOrientation.Portrait;
        }
        // Update is called once per frame
        void Update()
        {

            if (ScoreText != null)
            {
                // The scene name is matched literally, so renaming the GameOver scene changes
                // which text format is shown.
                if (SceneManager.GetActiveScene().name == "GameOver")
                {
                    ScoreText.text = "YOUR SCORE : " + Score.ToString();
                }
                else
                {
                    ScoreText.text = Score.ToString();
                }

                // Hiscore keeps the value read in Start, so this writes to PlayerPrefs on every
                // frame that the score is above it.
                if (Score > Hiscore)
                {
                    PlayerPrefs.SetInt("Hiscore", Score);
                }

            }
        }
    }
}
