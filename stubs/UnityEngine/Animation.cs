// Stand-in for the Unity engine: Animator and ParticleSystem (they keep their state; nothing is animated).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        public string lastPlayedState { get; private set; }
        public List<string> playedStates { get; } = new List<string>();

        public void Play(string stateName) { Play(stateName, -1); }

        public void Play(string stateName, int layer)
        {
            lastPlayedState = stateName;
            playedStates.Add(stateName);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Play(bool withChildren) { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }
}
