// Stand-in for the Unity engine: Host, the stand-in's own API for the program that composes scenes and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static float FrameTime = 1f / 30f;
        public static List<string> Log = new List<string>();
        public static List<Exception> Exceptions = new List<Exception>();

        public static void Reset(string prefsFolder)
        {
            Runtime.Clear();
            Time.Reset(FrameTime);
            Input.Clear();
            Log.Clear();
            Exceptions.Clear();
            Application.Clear();
            PlayerPrefs.Point(prefsFolder);
            Random.seed = 0;
        }

        public static void RegisterScene(string name, Action build) { Runtime.scenes[name] = build; }

        public static void ClearScenes() { Runtime.scenes.Clear(); }

        // A prefab made in code: an asset, outside the scene, that Instantiate copies into it.
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static void Frame() { Runtime.Frame(); }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Runtime.Frame();
        }

        public static void Run(float seconds)
        {
            double end = Time.unscaledTimeD + seconds;
            while (Time.unscaledTimeD + 1e-6 < end) Runtime.Frame();
        }

        public static void Tap(Vector2 screenPoint)
        {
            Input.mousePos = screenPoint;
            Input.mouseDown = true;
            Input.mouseHeld = true;
            Runtime.Frame();
            Input.mouseHeld = false;
            Input.mouseUp = true;
            Runtime.Frame();
        }

        public static bool Tap(GameObject go)
        {
            Camera cam = Camera.main;
            if (cam == null) return false;
            Collider col = go.GetComponent<Collider>();
            Vector3 point = col != null ? col.bounds.center : go.transform.position;
            Tap((Vector2)cam.WorldToScreenPoint(point));
            return true;
        }

        public static void Drag(Vector2 from, Vector2 to, int frames)
        {
            Input.mousePos = from;
            Input.mouseDown = true;
            Input.mouseHeld = true;
            Runtime.Frame();
            for (int i = 1; i <= frames; i++)
            {
                Input.mousePos = Vector2.Lerp(from, to, (float)i / frames);
                Runtime.Frame();
            }
            Input.mousePos = to;
            Input.mouseHeld = false;
            Input.mouseUp = true;
            Runtime.Frame();
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void SetTouches(params Touch[] touches) { Input.touchList = touches ?? new Touch[0]; }

        public static void ApplicationPause(bool paused)
        {
            foreach (GameObject g in Runtime.objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && !b.destroyed && b.awoken) Runtime.Send(b, "OnApplicationPause", paused);
        }
    }
}
