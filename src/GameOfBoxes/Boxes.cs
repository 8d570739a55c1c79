using UnityEngine;

namespace GameOfBoxes
{
    /// <summary>
    /// Base of the falling boxes: a tap or a line kills a box and scores one.
    /// </summary>
    public class Boxes : MonoBehaviour
    {
        public BoxType typeofbox;
        public float speed;

        private bool dead;

        protected void Start()
        {
        }

        protected void Update()
        {
            if (GameManager.gameStarted && !GameManager.gamePaused && !dead)
            {
                transform.Translate(0, speed * GameManager.speedmultiplier, 0);
                // Past the bottom of the view, a plain box ends the game.
                if (tag == "simpleboxes" && transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize)
                {
                    dead = true;
                    GameManager.Instance.GameOver();
                }
            }
        }

        /// <summary>
        /// Tapped: scores, plays the dead animation (whose event removes the box), and a special
        /// box spawns its line.
        /// </summary>
        public void playDeadAnim()
        {
            if (!dead)
            {
                dead = true;
                ScoreManager.Score++;
                GetComponent<Animator>().Play("Dead");
                SendMessage("spawnTheLine");
            }
        }

        /// <summary>
        /// Hit by a line: scores and is removed.
        /// </summary>
        public void DestroyMe()
        {
            if (!dead)
            {
                dead = true;
                ScoreManager.Score++;
            }
            Destroy(gameObject);
        }
    }
}
