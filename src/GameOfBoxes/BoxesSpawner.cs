/*
 * Drops falling boxes from prefab lists and speeds the game up over time. Start sets shared
 * GameManager values and runs a cycle coroutine that alternates runs of plain or special boxes,
 * one every GameManager.spawnTime seconds, with single sequence boxes. The flag
 * simpleboxescanspawn links the two coroutines: clearing it ends the repeating spawner, and
 * resumeSpawningBoxes sets it and starts a new one. Update retunes spawnTime and speedmultiplier
 * from elapsed time.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameOfBoxes
{
    /// <summary>
    /// Boxes spawner.
    /// </summary>
    public class BoxesSpawner : MonoBehaviour
    {
        /// <summary>
        /// Timer for spawning.
        /// </summary>
        private float timer;

        /// <summary>
        /// The list of boxes.
        /// </summary>
        public List<GameObject> Boxes = new List<GameObject>();

        /// <summary>
        /// The sequence boxes, dropped one at a time between runs of plain boxes.
        /// </summary>
        public List<GameObject> SequenceBoxes = new List<GameObject>();
        /// <summary>
        /// The special boxes.
        /// </summary>
        public List<GameObject> SpecialBoxes = new List<GameObject>();
       
        /// <summary>
        /// Selected Random value for Special box Spawning.
        /// </summary>
        private int redboxspawningint ;

        /// <summary>
        /// Flag to start spawning of boxes.
        /// </summary>
        private bool simpleboxescanspawn;

        /// <summary>
        /// Flag to check is this spawners first time spawn.
        /// </summary>
        bool firsttime;
        // Use this for initialization
        void Start()
        {
            // These static values are shared with other scripts; both coroutines loop only while
            // gameStarted stays true.
            GameManager.gameStarted = true;
            GameManager.spawnTime = 0.7f;
            GameManager.speedmultiplier = 0.6f;
            simpleboxescanspawn = false;
            // Makes the first cycle start plain spawning at once instead of opening with a
            // sequence box.
            firsttime = true;
            StartCoroutine(SpawningSequenceBoxesRoutine());
        }

        /// <summary>
        /// Spawning the sequnce boxes routine.
        /// </summary>
        /// <returns>The sequence boxes routine.</returns>
        IEnumerator SpawningSequenceBoxesRoutine()
        {
            while (GameManager.gameStarted)
            {
                if (!firsttime)
                {
                    // The running plain-box loop sees the cleared flag after its current wait of
                    // at most 0.7 s and exits, well before the flag is set again.
                    simpleboxescanspawn = false;
                    // Two seconds with no new plain boxes, then one sequence box, then two more
                    // seconds before plain spawning restarts.
                    yield return new WaitForSeconds(2f);
                    SpawnOtherBox();
                    StopCoroutine(SpawningBoxesRoutine());
                    Invoke("resumeSpawningBoxes", 2f);                    
                    // Int Random.Range excludes the upper bound, so this is 10 to 14 whole
                    // seconds; with the 2 s gap, sequence boxes come every 12 to 16 seconds.
                    yield return new WaitForSeconds(UnityEngine.Random.Range(10,15));
                    
                    
                }
                else
                {
                    resumeSpawningBoxes();
                    firsttime = false;
                    yield return new WaitForSeconds(UnityEngine.Random.Range(10, 15));
                }
               
               
            }
        }

        void startSpawningBoxes()
        {
           
        }
        void resumeSpawningBoxes()
        {
            
            // The flag must be set before the coroutine starts, or the new loop would exit on its
            // first check.
            simpleboxescanspawn = true;           
            StartCoroutine(SpawningBoxesRoutine());
        }
        /// <summary>
        /// Spawning Boxes Routine.
        /// </summary>
        /// <returns>The boxes routine.</returns>
        IEnumerator SpawningBoxesRoutine()
        {           

            // The condition is checked before each spawn, so the first box appears at once, and
            // spawnTime is reread each pass so Update's changes apply without a restart.
            while (GameManager.gameStarted && simpleboxescanspawn )
            {
                SpawnBox();
                yield return new WaitForSeconds(GameManager.spawnTime);
            }
        }
        // Update is called once per frame
        void Update()
        {

            // Grows by scaled frame time, so it stands still while Time.timeScale is 0.
            timer += Time.deltaTime;
            // Bounds are strict, so at exact multiples of ten no branch runs that frame and the
            // previous values hold; below 10 s the values from Start apply. Example: timer 45
            // gives spawnTime 0.6 and speedmultiplier 1.3.
            if (timer > 10 && timer < 20)
            {
                GameManager.spawnTime = 0.7f;

                GameManager.speedmultiplier = 1f;
            }
            else if (timer > 20 && timer < 30)
            {
                GameManager.spawnTime = 0.7f;

                GameManager.speedmultiplier = 1.1f;

            }
            else if (timer > 30 && timer < 40)
            {
                GameManager.spawnTime = 0.7f;

                GameManager.speedmultiplier = 1.2f;

            }
            else if (timer > 40 && timer < 50)
            {
                GameManager.spawnTime = 0.6f;
                GameManager.speedmultiplier = 1.3f;
            }
            else if (timer > 50 && timer < 60)
            {
                GameManager.spawnTime = 0.6f;
                GameManager.speedmultiplier = 1.4f;
            }
            else if (timer > 60 && timer < 70)
            {
                GameManager.spawnTime = 0.5f;
                GameManager.speedmultiplier = 1.2f;
            }
            else if (timer > 70 && timer < 80)
            {
                GameManager.spawnTime = 0.5f;
                GameManager.speedmultiplier = 1.3f;
            }
            else if (timer > 80 && timer < 90)
            {
                // From 80 s on only spawnTime changes; speedmultiplier keeps the 1.3 from the 70
                // to 80 range.
                GameManager.spawnTime = 0.5f;
            }
            else if (timer > 90 && timer < 100)
            {
                GameManager.spawnTime = 0.4f;
            }

            else if (timer > 100 && timer < 110)
            {
                GameManager.spawnTime = 0.3f;
            }
            else if (timer > 110 && timer < 120)
            {
                GameManager.spawnTime = 0.25f;
            }

            else if (timer > 120 )
            {
                // No upper bound, so after 120 s about 4.5 boxes spawn per second.
                GameManager.spawnTime = 0.22f;
            }
        }


        // Function to Spawn box Randomly.
        void SpawnBox()
        {
            // Int range 0 to 9, so the value 5 gives a special box about one spawn in ten.
            redboxspawningint = UnityEngine.Random.Range(0, 10);
            if(redboxspawningint == 5)
            {
                // Both branches pick a random prefab and place it at y 8 with x between -2.2 and
                // 2.2.
                Instantiate(SpecialBoxes[UnityEngine.Random.Range(0, SpecialBoxes.Count)], new Vector2(UnityEngine.Random.Range(2.2f, -2.2f), 8f), Quaternion.identity);
            }
            else
            {
                Instantiate(Boxes[UnityEngine.Random.Range(0, Boxes.Count)], new Vector2(UnityEngine.Random.Range(2.2f, -2.2f), 8f), Quaternion.identity);
            }
            
        }

        // Function to Spawn a sequence box.
        void SpawnOtherBox()
        {
            // Sequence boxes always enter at x 0, and higher than plain boxes, at y 9.
            Instantiate(SequenceBoxes[UnityEngine.Random.Range(0, SequenceBoxes.Count)], new Vector2(0, 9f), Quaternion.identity);
            
        }
    }
}
