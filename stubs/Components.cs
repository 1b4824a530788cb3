// Stand-in for the engine's physics, animation, audio and rendering components (4.x API): Rigidbody,
// Collider, Animation, AnimationClip, AudioSource, AudioClip, AudioListener, Renderer and Material,
// with only the members the scripts in src/ call. Nothing moves, animates, sounds or renders: an
// animation remembers the clip it plays, and sounds and material values are logged.
namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        FreezeAll = 126,
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    /// <summary>A sphere at its object's position; the scene sets its radius.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Component
    {
        private string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public float minDistance = 1;

        public void Play()
        {
            Engine.Log("AudioSource.Play() " + clip?.name + " on " + gameObject.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Log("AudioSource.PlayOneShot(" + clip?.name + ", " + volumeScale + ") on " + gameObject.name);
        }
    }

    public static class AudioListener
    {
        private static bool paused;

        public static bool pause
        {
            get => paused;
            set
            {
                paused = value;
                Engine.Log("AudioListener.pause = " + value);
            }
        }
    }

    public class Material : Object
    {
        public void SetFloat(string name, float value)
        {
            Engine.Log("Material.SetFloat(\"" + name + "\", " + value + ")");
        }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }
}
