// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent).
// Nothing is drawn and nobody clicks: buttons return false, fields return what they were given; windows run
// their window function as Unity does.
using System;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIContent
    {
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public GUIContent() { }
        public GUIContent(string text) { this.text = text ?? ""; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text ?? ""; this.image = image; }
        public static GUIContent none { get { return new GUIContent(); } }
    }

    public class GUIStyleState { public Color textColor { get; set; } = Color.black; public Texture2D background { get; set; } }

    public class GUIStyle
    {
        public GUIStyle() { }
        /// <summary>
        /// Only font, fontSize, alignment and the normal state are copied here; Unity's copy
        /// constructor copies every property of the style, including name, hover and active.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            font = other.font; fontSize = other.fontSize; alignment = other.alignment;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }
        public string name { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        /// <summary>
        /// Unity takes the line height from the font; here it is the font size (13 when unset)
        /// times 1.15, rounded, so a size of 20 gives 23.
        /// </summary>
        public float lineHeight { get { return Mathf.Round((fontSize > 0 ? fontSize : 13) * 1.15f); } }
        /// <summary>Measures text without a font: a wide (CJK) character is one em, any other half an em.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            int size = fontSize > 0 ? fontSize : 13;
            float w = 0f, max = 0f; int lines = 1;
            foreach (char c in content?.text ?? "")
            {
                if (c == '\n') { max = Mathf.Max(max, w); w = 0f; lines++; continue; }
                w += c >= 0x1100 ? size : size * 0.5f;
            }
            return new Vector2(Mathf.Ceil(Mathf.Max(max, w)), lineHeight * lines);
        }
        public static GUIStyle none { get { return new GUIStyle(); } }
    }


    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void Box(Rect position, string text) { }
        /// <summary>
        /// Nothing is clicked here, so this always gives false; in Unity it gives true in the frame
        /// the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static bool Button(Rect position, Texture image) { return false; }
        /// <summary>
        /// The text comes back unchanged, since no keys reach the field; Unity gives back the text
        /// as the user has edited it.
        /// </summary>
        public static string TextField(Rect position, string text) { return text; }
        public static string TextField(Rect position, string text, int maxLength) { return text; }
        public static string TextField(Rect position, string text, GUIStyle style) { return text; }
        public static bool Toggle(Rect position, bool value, string text) { return value; }
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { func?.Invoke(id); return clientRect; }
    }

    public sealed class GUILayoutOption { internal GUILayoutOption() { } }

    public static class GUILayout
    {
        static readonly GUILayoutOption s_option = new GUILayoutOption();
        /// <summary>
        /// The size is ignored and one shared option comes back; in Unity the option carries the
        /// given width.
        /// </summary>
        public static GUILayoutOption Width(float w) { return s_option; }
        public static GUILayoutOption Height(float h) { return s_option; }
        public static GUILayoutOption MaxWidth(float w) { return s_option; }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void Space(float pixels) { }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
        public static string TextField(string text, params GUILayoutOption[] options) { return text; }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { func?.Invoke(id); return screenRect; }
    }
}
