// Stand-in for the Unity engine: AudioSource and AudioClip (playing state only, no sound).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        double startedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;

        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                // A missing or zero-length clip counts as playing until Stop here, whereas Unity
                // plays nothing then.
                if ((object)clip == null || clip.length <= 0f) return true;
                return Time.unscaledTimeD - startedAt < clip.length / System.Math.Max(System.Math.Abs(pitch), 0.01f);
            }
        }

        public void Play() { PlayDelayed(0f); }

        public void PlayDelayed(float delay)
        {
            playing = true;
            startedAt = Time.unscaledTimeD + delay;
        }

        public void Stop() { playing = false; }
    }
}
