// Stand-in for Unity's built-in components and assets (camera, audio, animator, renderers,
// colliders, UI, events). Nothing is drawn, played or simulated: each keeps the state the scripts
// set, so a test can read it. Not Unity's code: written from what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);
        public Color backgroundColor;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The camera is treated as orthographic, unrotated and filling the screen; Unity also
            // applies perspective projection, the camera's rotation and its viewport rect.
            return new Vector3(c.x + (2 * p.x / Screen.width - 1) * orthographicSize * aspect,
                c.y + (2 * p.y / Screen.height - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) * Screen.width / 2,
                ((w.y - c.y) / orthographicSize + 1) * Screen.height / 2, w.z - c.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying;
        /// <summary>Every clip played with PlayOneShot, in order.</summary>
        [NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip shot) { if (shot) oneShots.Add(shot); }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last asked for with Play.</summary>
        public string state;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { state = stateName; }
    }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// This method has an empty body, so no force reaches any motion; in Unity, AddForce
        /// accelerates the rigidbody during physics steps.
        /// </summary>
        public void AddForce(Vector3 force) { }
    }

    public class Canvas : Behaviour { }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public static class Physics2D
    {
        /// <summary>A point test: the first active circle collider that holds the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // This ignores the direction and the collider's scale, and tests only circle colliders
            // at the origin; Unity casts along the direction and hits any 2D collider shape.
            return new RaycastHit2D
            {
                collider = Object.FindObjectsOfType<CircleCollider2D>()
                    .FirstOrDefault(c => c.enabled && ((Vector3)origin - (Vector3)(Vector2)c.transform.position).magnitude <= c.radius)
            };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        /// <summary>
        /// Only listeners added in code run here; Unity also invokes the persistent listeners set
        /// up in the Inspector.
        /// </summary>
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}
