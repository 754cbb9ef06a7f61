// Stand-in for the Unity engine: Input (keys, mouse, touches, acceleration, gyro), set by the host for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public float updateInterval { get; set; } = 1f / 60f;
        public Vector3 gravity { get; set; } = new Vector3(0f, -1f, 0f);
        public Vector3 userAcceleration { get; set; }
    }

    public static class Input
    {
        internal static Vector3 mousePos;
        internal static readonly bool[] mouseHeld = new bool[3];
        internal static readonly bool[] mouseDown = new bool[3];
        internal static readonly bool[] mouseUp = new bool[3];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];
        static Gyroscope gyroscope = new Gyroscope();

        public static Vector3 mousePosition { get { return mousePos; } }
        public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);
        public static Gyroscope gyro { get { return gyroscope; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
        // Touches count too: Unity simulates the mouse with them.
        public static bool anyKey { get { return keysHeld.Count > 0 || mouseHeld[0] || mouseHeld[1] || mouseHeld[2] || touchList.Length > 0; } }

        public static Touch GetTouch(int index) { return touchList[index]; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) { mouseDown[i] = false; mouseUp[i] = false; }
            keysUp.Clear();
            keysUp.UnionWith(keysHeld);
            keysHeld.Clear();
            keysDown.Clear();
            touchList = new Touch[0];
        }

        internal static void Clear()
        {
            EndFrame();
            keysUp.Clear();
            for (int i = 0; i < 3; i++) mouseHeld[i] = false;
            mousePos = Vector3.zero;
            acceleration = new Vector3(0f, 0f, -1f);
            multiTouchEnabled = true;
            gyroscope = new Gyroscope();
        }
    }
}
