using UnityEngine;
namespace GameOfBoxes
{
    /// <summary>
    /// Yellow line script.
    /// </summary>
    public class YellowLineScript : MonoBehaviour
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
            // The sound plays once for each box that enters, before that box is destroyed.
            GameManager.Instance.playbigdeadSound();
            col.gameObject.GetComponent<Boxes>().DestroyMe();           
        }
    }
}
