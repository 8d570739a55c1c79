using UnityEngine;

namespace angrybird
{
    public class SetCamColor : MonoBehaviour
    {

        public Color[] allthecolors;

        // Use this for initialization
        void Start()
        {
            // Needs at least one colour, otherwise the index is out of range.
            int randomnum = Random.Range(0, allthecolors.Length);
            Camera.main.backgroundColor = allthecolors[randomnum];
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
