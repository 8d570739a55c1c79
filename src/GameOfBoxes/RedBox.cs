using UnityEngine;
namespace GameOfBoxes
{
    /// <summary>
    /// Red box class.
    /// </summary>
    public class RedBox : Boxes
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
            // Type and speed are set before base.Start so they are already in place when it runs.
            typeofbox = BoxType.red;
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
            print("spawn linr");
            // The flag keeps repeated calls during the 0.02 second destroy delay from spawning a
            // second line.
            if (!isLineSpawned)
            {
                isLineSpawned = true;
                Instantiate(scalingLine, this.transform.position, Quaternion.identity);
            }            
            Destroy(this.gameObject, 0.02f);
           
            
        }
    }
}
