// Stand-in for the Unity engine: Input (keys, the mouse's left button, touches; a device lying still), set by the host for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public enum TouchPhase { Began, Moved, Stationary }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // The gyroscope of a device lying still: gravity straight down, no acceleration.
    public class Gyroscope
    {
        public bool enabled { set { } }
        public float updateInterval { set { } }
        public Vector3 gravity { get { return new Vector3(0f, -1f, 0f); } }
        public Vector3 userAcceleration { get { return Vector3.zero; } }
    }

    public static class Input
    {
        internal static Vector3 mousePos;
        internal static bool mouseHeld;
        internal static bool mouseDown;
        internal static bool mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get { return mousePos; } }
        public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static bool multiTouchEnabled { set { } }
        public static int touchCount { get { return touchList.Length; } }
        // Touches count too: Unity simulates the mouse with them.
        public static bool anyKey { get { return keysDown.Count > 0 || mouseHeld || touchList.Length > 0; } }

        public static Touch GetTouch(int index) { return touchList[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        internal static void EndFrame()
        {
            mouseDown = false;
            mouseUp = false;
            keysDown.Clear();
            touchList = new Touch[0];
        }

        internal static void Clear()
        {
            EndFrame();
            mouseHeld = false;
            mousePos = Vector3.zero;
        }
    }
}
