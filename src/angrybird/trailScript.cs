/*
 * Fades a sprite from half alpha and destroys it once its alpha drops below 0.1.
 */
using UnityEngine;

namespace angrybird { 
public class trailScript : MonoBehaviour
{

    SpriteRenderer sprRnd;

    public float dissappearSpeed = 1f;

    // Use this for initialization
    void Start()
    {
        sprRnd = GetComponent<SpriteRenderer>();
        sprRnd.color = new Color(1, 1, 1, 0.5f);
    }


    // Update is called once per frame
    void Update()
    {
        // The fade is per frame: at speed 1 it takes 41 frames (0.5 - 0.41 = 0.09).
        sprRnd.color = sprRnd.color - new Color(0, 0, 0, 0.01f * dissappearSpeed);
        if (sprRnd.color.a < 0.1f)
        {
            Destroy(gameObject);
        }

    }
}
}
