/*
 * Builds a row of obstacles across the screen and shifts the whole row right on each left click
 * during play. SpawnObst lays out fifteen obstacles and position markers, then removeExcessive
 * culls obstacles right of screenRight and, on its first run only, prunes the markers.
 * getRandomElementFromObsPositions picks from the markers that remain. Clicks go through
 * moveObstaclesToRight, which is gated by the static movementComplete flag that ObstacleScript
 * sets back to true when a step ends. Obstacles are parented under ObstacleParent, whose children
 * PigsScript checks for collisions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace angrybird
{

    public class ObstacleManager : MonoBehaviour
    {

        /// <summary>
        /// Shared by every instance and written by ObstacleScript; while it is false, clicks are
        /// ignored, so a new shift cannot start in the middle of a step.
        /// </summary>
        public static bool movementComplete = true ;
   

        public GameObject obstacle;
        public Transform screenLeft;
        public Transform screenRight;

        ArrayList obstacleArray;
        ArrayList spawnPosArray;

        /// <summary>
        /// Holds obstacles found past screenRight, so they are removed after the loop and not while
        /// obstacleArray is being enumerated.
        /// </summary>
        ArrayList obstToRemove;



        public Transform obstacleSpawnPoint;

        private bool posTransformsRemoved;

        private GameObject PosParent;
        private GameObject ObstParent;

        public GameObject ObstacleParent
        {
            get { return ObstParent; }
        }

        void Start()
        {

            obstacleArray = new ArrayList();

            spawnPosArray = new ArrayList();

            obstToRemove = new ArrayList();
            movementComplete = true;



            // Delayed, so that ObstParent and PosParent, created further down this method, exist
            // before SpawnObst parents objects to them.
            Invoke("SpawnObst", 0.2f);
            
            mySwoosh = GetComponent<AudioSource>();

            ObstParent = new GameObject("AllObstacles");
            ObstParent.transform.position = obstacleSpawnPoint.position;

            PosParent = new GameObject("AllPositionTransforms");
           

        }

        // Update is called once per frame
        void Update()
        {

            if (Input.GetMouseButtonDown(0))
            {

                if(GameManagerScript.isGameStarted && !GameManagerScript.isGameOver)
                {
                    moveObstaclesToRight();
                    mySwoosh.Play();
                    
                }
                
                
            }


        }

        void SpawnObst()
        {

            GameObject posMarker;

            // Obstacles sit 1.44 apart and markers 0.72 apart, offset by 0.36. For i = 3, the
            // obstacle lands at screenLeft.x + 4.32 and the marker at screenLeft.x + 2.52.
            for (int i = 0; i < 15; i++)
            {

                GameObject tempObst = Instantiate(obstacle, new Vector3(screenLeft.position.x + (i * 0.72f * 2), obstacleSpawnPoint.position.y, obstacleSpawnPoint.position.z), Quaternion.identity);

                posMarker = new GameObject("TransformPos" + i);

                posMarker.transform.position = new Vector3(screenLeft.position.x + (i * 0.72f) + 0.36f, obstacleSpawnPoint.position.y, obstacleSpawnPoint.position.z);

                tempObst.transform.parent = ObstParent.transform;
                posMarker.transform.parent = PosParent.transform;


                obstacleArray.Add(tempObst);

                spawnPosArray.Add(posMarker);
            }

            removeExcessive();

        }

        private void removeExcessive()
        {
            // Uses two passes, because removing from an ArrayList inside its own foreach would
            // throw.
            foreach (GameObject o in obstacleArray)
            {
                

                if (o.transform.position.x > screenRight.position.x)
                {
                     obstToRemove.Add(o);
                     o.GetComponentInChildren<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,1f);
                }
            }

            foreach (GameObject o in obstToRemove)
            {
                 
                Destroy(o);
                 obstacleArray.Remove(o);
                

            }
            obstToRemove.Clear();

           

            // Marker pruning runs once, on the call from SpawnObst, so the marker list stays fixed
            // afterwards.
            if (!posTransformsRemoved)
            {

                posTransformsRemoved = true;

                removePositionTransforms();
            }
        }

        private void removePositionTransforms()
        {

            ArrayList arrToBeDel = new ArrayList();

            foreach (GameObject o in spawnPosArray)
            {
                print("Inside spawn pos array");

                // A marker is kept only if its x lies between screenLeft.x - 0.72 and
                // screenRight.x.
                if (!(o.transform.position.x < screenLeft.position.x - 0.72f))
                {

                    if (!(o.transform.position.x > screenRight.position.x))
                    {

                        continue;
                    }
                }


                arrToBeDel.Add(o);

                

            }
            foreach (GameObject o in arrToBeDel)
            {
                print("Calling");
                Destroy(o);
                spawnPosArray.Remove(o);


            }
            arrToBeDel.Clear();
        }

        /// <summary>
        /// The int overload of Random.Range excludes its upper bound. With no markers, as before
        /// SpawnObst has run, the indexing throws ArgumentOutOfRangeException.
        /// </summary>
        public Vector3 getRandomElementFromObsPositions()
        {
            // return positon of random ele
            return ((GameObject)spawnPosArray[Random.Range(0, spawnPosArray.Count)]).transform.position;
        }

        private void moveObstaclesToRight()
        {
            if (movementComplete == true)
            {
                movementComplete = false;

                removeExcessive();


                // Each move is 0.72, three steps of 0.24 in ObstacleScript, which is half the 1.44
                // spacing. A new obstacle at screenLeft.x - 1.44 on every second click keeps the
                // row filled.
                if (!firstSpawn)
                {

                    GameObject tempObst = Instantiate(obstacle, new Vector3(screenLeft.position.x - 1.44f, obstacleSpawnPoint.position.y, obstacleSpawnPoint.position.z), Quaternion.identity);
                    obstacleArray.Add(tempObst);
                    tempObst.transform.parent = ObstParent.transform;

                    firstSpawn = true;
                }else
                {
                    firstSpawn = false;
                }

                // Each obstacle runs its own coroutine, and the first one to finish sets
                // movementComplete back to true.
                foreach (GameObject o in obstacleArray)
                {
                    o.GetComponentInChildren<ObstacleScript>().startMovement();
                }
            }

        }
        private bool firstSpawn;
        private AudioSource mySwoosh;

    }
}
