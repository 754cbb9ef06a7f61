// Stand-in for the Unity engine: Debug, whose messages go to Host.Log.
namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Host.Log.Add(message == null ? "Null" : message.ToString()); }

        public static void Log(object message, Object context) { Log(message); }

        /// <summary>
        /// Warnings and errors land in Host.Log as plain messages; Unity marks their level.
        /// </summary>
        public static void LogWarning(object message) { Log(message); }

        public static void LogWarning(object message, Object context) { Log(message); }

        public static void LogError(object message) { Log(message); }

        public static void LogError(object message, Object context) { Log(message); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }
}
