// Stands in for the Unity engine: built-in components that only keep the state the scripts set
// (animation, particles, audio, renderers, colliders, canvases). Nothing is drawn or heard.
namespace UnityEngine
{
    public class Animator : Behaviour { public void Play(string stateName) { } }

    public class Animation : Behaviour { public void Play() { } }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { isPlaying = false; }
    }

    public class SpriteRenderer : Component { public Color color { get; set; } = Color.white; }
    public class Collider2D : Behaviour { }
    public class Canvas : Behaviour { }
    public class CanvasGroup : Behaviour { }
}
