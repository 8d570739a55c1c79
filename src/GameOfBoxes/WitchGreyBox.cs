using UnityEngine;

namespace GameOfBoxes
{
    public class WitchGreyBox : Boxes
    {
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
    }
}
