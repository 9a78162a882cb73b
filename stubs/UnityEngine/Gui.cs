// Stand-in for Unity's immediate-mode GUI and gizmos (UnityEngine): debug output only, draws nothing and returns the inputs.
namespace UnityEngine
{
    public class GUIStyle
    {
        public string name = "";
        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }
    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static Color color = Color.white;
        public static Rect Window(int id, Rect rect, WindowFunction func, string text) => rect;
        public static void DragWindow() { }
        public static bool Toggle(Rect position, bool value, string text) => value;
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
        /// <summary>
        /// Always false here, so code behind a button never runs; in Unity it is true on the frame
        /// the button is clicked.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling = true) { }
    }
}
