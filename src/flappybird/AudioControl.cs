/*
 * Keeps the first AudioControl across scene loads and destroys the game objects of any later ones.
 */
using UnityEngine;

namespace flappybird
{
    public class AudioControl : MonoBehaviour
    {

        public static AudioControl instance;
        // Use this for initialization
        void Start()
        {
            if (instance == null)
            {
                instance = this;
            }
            else {
                Destroy(gameObject);
            }

            DontDestroyOnLoad(gameObject);
        }

       
    }
}
