/*
 * Turns touches into hits on boxes while a game is running and not paused. Each new touch is cast
 * as a point into the 2D physics world; a hit plays a sound and starts the box's death animation,
 * removing special boxes at once, while a miss leaves a crossButton marker.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

namespace GameOfBoxes
{
    public class TouchManager : MonoBehaviour
    {
        /// <summary>
        /// The source.
        /// </summary>
        public AudioSource source;

        /// <summary>
        /// The clips.
        /// </summary>
        public AudioClip[] clips;

        /// <summary>
        /// The clipsblue.
        /// </summary>
        public AudioClip[] clipsblue;

        /// <summary>
        /// The clipsred.
        /// </summary>
        public AudioClip[] clipsred;

        /// <summary>
        /// The clipsyellow.
        /// </summary>
        public AudioClip[] clipsyellow;

        /// <summary>
        /// The cross button.
        /// </summary>
        public GameObject crossButton;

        // Use this for initialization
        void Start()
        {
        }
        // Update is called once per frame
        void Update()
        {
            if (GameManager.gameStarted)
            {
                // Only the Began phase counts, so a held finger acts once.
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        if (GameManager.gamePaused == false)
                        {
                            // A zero-direction raycast finds the collider under the point; the
                            // second identical cast is true only on a hit, which guards
                            // hit.transform.
                            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
                            if (Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero))
                            {
                                // Plays for any hit collider, even one matching neither tag.
                                SoundManager.Instance.PlayBooDieSound();

                                if (hit.transform.tag == "simpleboxes")
                                {
                                    hit.transform.gameObject.GetComponent<Boxes>().playDeadAnim();
                                }
                                else if (hit.transform.tag == "specialboxes")
                                {
                                    hit.transform.gameObject.GetComponent<Boxes>().playDeadAnim();
                                    // Special boxes are destroyed at the end of this frame; plain
                                    // boxes only get playDeadAnim here.
                                    Destroy(hit.transform.gameObject);
                                }
                            }
                            else
                            {
                                // A miss shows crossButton at the touch position.
                                GameObject go = GameObject.Instantiate(crossButton, Camera.main.ScreenToWorldPoint(touch.position), Quaternion.identity);
                                // ScreenToWorldPoint keeps the camera's z, so the marker is moved
                                // to z 0.
                                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, 0);
                            }
                        }
                    }
                }
            }

        }

    }
}
