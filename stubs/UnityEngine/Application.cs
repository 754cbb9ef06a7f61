// Stand-in for the Unity engine: Application (level loading, quit and URL records, reachability), Screen, SystemInfo.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        public static List<string> OpenedURLs = new List<string>();
        public static bool QuitCalled;

        public static string persistentDataPath { get { return PlayerPrefs.Folder; } }
        public static string loadedLevelName { get; internal set; } = "";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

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

        public static void OpenURL(string url) { OpenedURLs.Add(url); }

        internal static void Clear()
        {
            OpenedURLs.Clear();
            QuitCalled = false;
            loadedLevelName = "";
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            targetFrameRate = -1;
            backgroundLoadingPriority = ThreadPriority.Normal;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Android phone"; } }
        public static bool supportsAccelerometer { get { return true; } }
        public static bool supportsGyroscope { get { return true; } }
        public static bool supportsShadows { get { return true; } }
    }
}
