using UnityEngine;

namespace GameOfBoxes
{
    public class YellowBox : Boxes
    {
        /// <summary>
        /// The scaling line spawned where the box is destroyed.
        /// </summary>
        public GameObject scalingLine;
      
        /// <summary>
        /// Flag to check is line is spawned.
        /// </summary>
        private bool isLineSpawned;
        // Use this for initialization
        void Start()
        {
            // Speed is set before base.Start so the value is in place when it runs.
            speed = -0.1f;
            base.Start();
        }

        // Update is called once per frame
        void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Spawns the line.
        /// </summary>
        public void spawnTheLine()
        {           
            // Only one line per box, even if this is called again before the delayed destroy
            // happens.
            if (!isLineSpawned)
            {
                isLineSpawned = true;
                Instantiate(scalingLine,this.transform.position,Quaternion.identity);
               
            }
            // The destroy is scheduled on every call, not just the first.
            Destroy(this.gameObject, 0.02f);


        }
    }
}
