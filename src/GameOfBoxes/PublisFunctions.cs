using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
namespace GameOfBoxes
{
    public class PublisFunctions : MonoBehaviour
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
        /// Destroys This Game Object.
        /// </summary>
        public void DestroyThis()
        {
            // Removes the whole GameObject, not only this component.
            Destroy(this.gameObject);
        }
    }
}
