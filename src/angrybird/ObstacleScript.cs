/*
 * Moves one obstacle a fixed distance right in timed steps when ObstacleManager calls
 * startMovement, then frees the manager for the next click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace angrybird
{

    public class ObstacleScript : MonoBehaviour
    {
        public float MoveSpeed  = 0.2f;

        Transform tile;
        Transform tileEnd;

        float distanceMoved;

        bool isMoving;


        // Use this for initialization
        void Start()
        {
            tile = transform.Find("base");
            tileEnd = transform.Find("End");
        }

        public void startMovement() {

            // Stops a second coroutine from starting while one is running.
            if (isMoving != true)
            {
                isMoving = true;
                StartCoroutine(movementCoroutine());
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        System.Collections.IEnumerator movementCoroutine()
        {
            // The distance goes 0.24, 0.48, 0.72, so three steps with MoveSpeed waits move it
            // 0.72.
            while(distanceMoved < 0.71f)
            {
                transform.Translate(new Vector3(0.24f, 0, 0));
                distanceMoved += 0.24f;

                yield return new WaitForSeconds(MoveSpeed);
            }

            
            distanceMoved = 0;
            isMoving = false;
            ObstacleManager.movementComplete = true;
            
        }
    }
}
