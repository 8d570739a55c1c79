using UnityEngine;

namespace GameOfBoxes
{
    /// <summary>
    /// Destroy object.
    /// </summary>
    public class DestroyObject : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        /// <summary>
        /// Destroies the Object.
        /// </summary>
        public void DestroythisObject()
        {
            // Removes the whole GameObject this component sits on, not only the component.
            Destroy(this.gameObject);
        }
    }
}
