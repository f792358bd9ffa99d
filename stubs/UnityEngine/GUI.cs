// Stand-in for the Unity engine's immediate-mode GUI and Gizmos: GUI, GUILayout, GUILayoutOption,
// GUISkin and Gizmos (UnityEngine); not the engine. Nothing is drawn (OnGUI and OnDrawGizmos are
// never called); buttons are never pressed.
namespace UnityEngine
{
    public sealed class GUISkin : ScriptableObject
    {
        public Font font { get; set; }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color { get; set; } = Color.white;
        public static GUISkin skin { get; set; } = new GUISkin();

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
        public static void BringWindowToFront(int windowID) { }
        public static void DragWindow() { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void FlexibleSpace() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
