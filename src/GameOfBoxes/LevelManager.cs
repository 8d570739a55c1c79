/*
 * Button handlers for pausing, scene changes and muting; pausing goes through EventManager and
 * Time.timeScale.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

namespace GameOfBoxes
{
    public class LevelManager : MonoBehaviour
    {
        public Image muteButton;
        public Sprite[] soundbutton;
// Use this for initialization
        void Start()
        {

        }


        public void pauseLevel()
        {
            // Listeners hear of the pause before time stops; unpausing reverses the order,
            // restoring time first.
            EventManager.GamePaused();
            Time.timeScale = 0;
        }

        public void unpauseLevel()
        {
            Time.timeScale = 1;
            EventManager.GameUnPaused();
        }
        public void changeScene(string scenename)
        {
            SceneManager.LoadScene(scenename);
        }

        public void muteSound()
        {
            // Any nonzero volume counts as sound on and goes to 0 with soundbutton[1]; only
            // exactly 0 switches back to 1 with soundbutton[0].
            if (AudioListener.volume == 0)
            {
                AudioListener.volume = 1;
                muteButton.sprite = soundbutton[0];
            }
            else
            {

                AudioListener.volume = 0;
                muteButton.sprite = soundbutton[1];
            }
        }
    }
}
