// Stand-in for the Unity engine: Animator and ParticleSystem (they keep their state; nothing is animated).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed { set { } }
        public string lastPlayedState { get; private set; }

        public void Play(string stateName) { lastPlayedState = stateName; }

        public void Play(string stateName, int layer) { lastPlayedState = stateName; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Play(bool withChildren) { isPlaying = true; }
    }
}
