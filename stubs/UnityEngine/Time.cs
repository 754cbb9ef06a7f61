// Stand-in for the Unity engine: Time, advanced by the frames the host runs.
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        internal static double unscaledTimeD;

        public static float time { get { return (float)timeD; } }
        public static float deltaTime { get; internal set; } = 1f / 30f;
        public static float timeScale { get; set; } = 1f;
        public static float unscaledTime { get { return (float)unscaledTimeD; } }
        public static float unscaledDeltaTime { get; internal set; } = 1f / 30f;
        /// <summary>
        /// realtimeSinceStartup here is the sum of frame times passed to Advance, not wall-clock
        /// time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }

        internal static void Advance(float frameTime)
        {
            deltaTime = frameTime * timeScale;
            unscaledDeltaTime = frameTime;
            timeD += (double)frameTime * timeScale;
            unscaledTimeD += frameTime;
        }

        internal static void Reset(float frameTime)
        {
            timeD = 0;
            unscaledTimeD = 0;
            timeScale = 1f;
            deltaTime = frameTime;
            unscaledDeltaTime = frameTime;
        }
    }
}
