// Plain stand-in for the Unity engine: sprites, audio (printed lines instead of sound) and 2D colliders.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect;
        public Sprite(string name) { this.name = name; rect = new Rect(0, 0, 100, 100); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>The speaker: writes one line for each sound it starts.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool playOnAwake;

        void Start() { if (playOnAwake) Play(); }

        public void Play() { Write("music", clip); }
        public void PlayOneShot(AudioClip clip) { Write("effect", clip); }

        void Write(string kind, AudioClip sound)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} (volume {2})", kind, sound.name, volume));
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds { size = new Vector3(size.x * s.x, size.y * s.y, 0) };
            }
        }
    }
}
