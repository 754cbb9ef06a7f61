// Stand-in for the Unity engine: GUILayout (immediate-mode GUI; drawn by nothing here, OnGUI is never called).
namespace UnityEngine
{
    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static void BeginHorizontal(params GUILayoutOption[] options) { }

        public static void EndHorizontal() { }

        public static void Box(string text, params GUILayoutOption[] options) { }

        public static bool Button(string text, params GUILayoutOption[] options) { return false; }

        public static void Space(float pixels) { }
    }
}
