/*
 * Destroys the pig when it touches an obstacle, ends the game when it falls more than 1 below the
 * obstacle row, and removes it below y = -10.
 */
using UnityEngine;

namespace angrybird
{
    public class PigsScript : FasllingObjs
    {
        private Transform ObstacleParent;

        // Use this for initialization
        void Start()
        {
           

            base.Start();

            

            ObstacleParent = GameObject.FindGameObjectWithTag("ObstacleManager").transform;
         
            // Starts from the manager's own transform, then after 0.3 s switches to the obstacle
            // parent the manager created in its Start.
            Invoke("findObstacleParent", 0.3f);
        }

        private void findObstacleParent()
        {
            print("Ma lun call ho raha hai ");
            ObstacleParent =ObstacleParent.GetComponent<ObstacleManager>().ObstacleParent.transform;

        }

        // Update is called once per frame
        void Update()
        {

            if (!GameManagerScript.isGameOver)
            {

                //Check if player has collided with any obstacle
                foreach (Transform o in ObstacleParent)
                {
                    Vector3 v2 = transform.position;
                    Vector3 obsPos = o.position;

                    // The obstacle's centre is taken as its position plus 0.36 on x, and any pig
                    // within 0.36 of it counts as a hit.
                    if ((v2 - (obsPos + new Vector3(0.36f, 0, 0))).magnitude < 0.36f)
                    {

                        Destroy(gameObject);
                    }

                }


                // Once isGameOver is set, this block no longer runs, so the game-over sound plays
                // once per pig.
                if ((transform.position.y) < (ObstacleParent.position.y - 1f))
                {
                    GameManagerScript.isGameOver = true;
                    GetComponent<Animator>().SetBool("passed", true);
                    gameOverSound();
                }
            }


            if(transform.position.y < -10)
            {
                Destroy(gameObject);
            }
        }
    }
}
