// The stand-in for Unity: screen things, animation and sound. Nothing is drawn or heard.

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public sealed class Sprite : Object { }

    public class Canvas : Behaviour { }

    public class RectTransform : Component
    {
        public enum Axis { Horizontal, Vertical }

        /// <summary>
        /// Does nothing in this stub; Unity resizes the rect.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size) { }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        internal bool started;
        internal float stateStart;
        string state = "";

        public void Play(string stateName)
        {
            state = stateName;
            stateStart = Time.time;
        }

        /// <summary>
        /// normalizedTime is seconds since the state began, as if each state lasted one second;
        /// Unity divides by the clip length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { state = state, normalizedTime = (Time.time - stateStart) / 1f };
    }

    public sealed class AudioClip : Object
    {
        public static AudioClip Create(string name) => new AudioClip { name = name };
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float time;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            isPlaying = true;
            lastPlayed = clip;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => lastPlayed = clip;
    }
}
