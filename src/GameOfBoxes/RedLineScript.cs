using UnityEngine;

namespace GameOfBoxes
{
    /// <summary>
    /// Red line script.
    /// </summary>
    public class RedLineScript : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        private void OnTriggerEnter2D(Collider2D col)
        {
            // Every collider entering this trigger needs a Boxes component, or the call fails on
            // null.
            col.gameObject.GetComponent<Boxes>().DestroyMe();

        }
    }
}
