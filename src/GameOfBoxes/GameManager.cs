using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameOfBoxes
{
    /// <summary>
    /// Game of Boxes state: started, paused, the spawn pace and fall speed, and the game over.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance;

        public static bool gameStarted;
        public static bool gamePaused;
        public static float spawnTime;
        public static float speedmultiplier;

        void Awake()
        {
            Instance = this;
            gamePaused = false;
            ScoreManager.Score = 0;
        }

        void OnEnable()
        {
            EventManager.OnGamePaused += OnGamePaused;
            EventManager.OnGameUnPaused += OnGameUnPaused;
        }

        void OnDisable()
        {
            EventManager.OnGamePaused -= OnGamePaused;
            EventManager.OnGameUnPaused -= OnGameUnPaused;
        }

        void OnGamePaused()
        {
            gamePaused = true;
        }

        void OnGameUnPaused()
        {
            gamePaused = false;
        }

        public void playbigdeadSound()
        {
            SoundManager.Instance.PlayFreeFallDeadSound();
        }

        /// <summary>
        /// A plain box reached the bottom: the game is over.
        /// </summary>
        public void GameOver()
        {
            gameStarted = false;
            SoundManager.Instance.PlayBooBoxesGameOverSound();
            SceneManager.LoadScene("GameOver");
        }
    }
}
