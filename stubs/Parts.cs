// Stand-in for the Unity engine's components that the game uses: camera, 2D physics bodies and
// contacts, renderers, text, animation and sound. Nothing is drawn or heard: animations and sounds
// are recorded, and contacts are delivered by the host with SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The enabled, active camera tagged MainCamera.</summary>
        public static Camera main =>
            Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>An orthographic view of Screen.width x Screen.height pixels centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
        }
    }

    public enum RigidbodyConstraints2D
    {
        None
    }

    /// <summary>The host moves the body by its velocity each step; there is no gravity and no collision.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public float gravityScale = 1f;

        public RigidbodyConstraints2D constraints;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class TextMesh : Component
    {
        public string text = "";

        public int fontSize;
    }

    public class Animator : Behaviour
    {
        public readonly List<string> played = new List<string>();

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => played.Add(stateName);
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>What was sounded: the clip, its volume and its pitch.</summary>
        public readonly List<(AudioClip clip, float volume, float pitch)> played = new List<(AudioClip, float, float)>();

        public AudioClip clip;

        public float volume = 1f;

        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) played.Add((clip, volume, pitch));
        }

        public void PlayOneShot(AudioClip sound, float volumeScale = 1f) => played.Add((sound, volumeScale, pitch));

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    /// <summary>St4Scr only names this namespace; nothing in it is called.</summary>
    public class Image : Behaviour
    {
    }
}
