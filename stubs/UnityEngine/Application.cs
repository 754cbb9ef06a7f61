// Stand-in for the Unity engine: Application (level loading, quit and URL records, reachability), Screen, SystemInfo.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { OSXEditor = 0, Android = 11 }

    public enum ThreadPriority { Low = 0 }

    public static class Application
    {
        public static List<string> OpenedURLs = new List<string>();
        public static bool QuitCalled;

        public static string persistentDataPath { get { return PlayerPrefs.Folder; } }
        public static string loadedLevelName { get; internal set; } = "";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// This stub returns a fixed value, unlike Unity, where it reports the platform the player
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { set { } }
        public static ThreadPriority backgroundLoadingPriority { set { } }

        public static void LoadLevel(string name) { Runtime.RequestLoad(name, null); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            Runtime.RequestLoad(levelName, op);
            return op;
        }

        public static void Quit()
        {
            QuitCalled = true;
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The URL is only recorded in this stub; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { OpenedURLs.Add(url); }

        internal static void Clear()
        {
            OpenedURLs.Clear();
            QuitCalled = false;
            loadedLevelName = "";
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here; Unity reports the actual screen.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { set { } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Android phone"; } }
        public static bool supportsAccelerometer { get { return true; } }
        public static bool supportsGyroscope { get { return true; } }
        public static bool supportsShadows { get { return true; } }
    }
}
