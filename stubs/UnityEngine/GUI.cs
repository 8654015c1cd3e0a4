// Stand-in for the Unity engine (not the engine itself): the immediate-mode GUI. Nothing is drawn:
// each control records what it drew (Engine.guiDrawn) and returns the value passed in, unless the
// host's part gave input for that control on this frame (Engine.GUIInput).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text, tooltip;
        public Texture image;
        public GUIContent() : this("") { }
        public GUIContent(string text) : this(text, null, "") { }
        public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
    }

    public class GUIStyle
    {
        public string name;
        /// <summary>
        /// Sizes come from fixed metrics rather than the style's font as in Unity: 8 pixels per
        /// character plus 8 wide, 22 high, so "Hello" gives 48 by 22.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) { return new Vector2(8 * (content.text ?? "").Length + 8, 22); }
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle { name = "box" };
        /// <summary>
        /// Only the box style exists here, so any other name gives null; a Unity skin also holds
        /// its other built-in and custom styles.
        /// </summary>
        public GUIStyle FindStyle(string styleName) { return styleName == box.name ? box : null; }
    }

    public class GUILayoutOption
    {
        internal string kind;
        internal object value;
    }

    public static class GUI
    {
        internal static List<string> drawn = new List<string>();
        internal static Dictionary<string, object> input = new Dictionary<string, object>();

        public static GUISkin skin = new GUISkin();
        public static string tooltip = "";

        /// <summary>
        /// The position is ignored here; nothing is placed or drawn.
        /// </summary>
        public static void Box(Rect position, string text) { Control("Box", new GUIContent(text), text); }

        /// <summary>Records the control and gives the host's input for it, or null; a control with
        /// input shows its tooltip.</summary>
        internal static object Control(string kind, GUIContent content, string shown)
        {
            drawn.Add(kind + ": " + shown);
            string key = content != null && !string.IsNullOrEmpty(content.text) ? content.text : kind;
            object value;
            if (!input.TryGetValue(key, out value)) return null;
            // The tooltip is taken when the control gets input, where Unity takes it when the
            // mouse hovers over the control.
            if (content != null && !string.IsNullOrEmpty(content.tooltip)) tooltip = content.tooltip;
            return value;
        }
    }

    public static class GUILayout
    {
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Control("Label", content, content.text); }
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { Label(content, options); }
        public static void Box(GUIContent content, params GUILayoutOption[] options) { GUI.Control("Box", content, content.text); }
        public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { Box(content, options); }
        /// <summary>
        /// Counts as clicked whenever any input was given for its text; the style and layout
        /// options are ignored.
        /// </summary>
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.Control("Button", content, content.text) != null; }
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return Button(content, options); }
        /// <summary>
        /// True only on frames with input for it; in Unity it stays true on every frame the button
        /// is held.
        /// </summary>
        public static bool RepeatButton(GUIContent content, params GUILayoutOption[] options) { return GUI.Control("RepeatButton", content, content.text) != null; }
        public static bool RepeatButton(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return RepeatButton(content, options); }

        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options)
        {
            object v = GUI.Control("Toggle", content, content.text + " " + value);
            return v == null ? value : (bool)v;
        }
        public static bool Toggle(bool value, GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return Toggle(value, content, options); }

        private static string Texto(string kind, string text, string shown, int maxLength)
        {
            string v = (string)GUI.Control(kind, null, shown) ?? text;
            return v.Length > maxLength ? v.Substring(0, maxLength) : v;
        }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return Texto("TextField", text, text, maxLength); }
        public static string TextField(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options) { return TextField(text, maxLength, options); }
        public static string TextArea(string text, int maxLength, params GUILayoutOption[] options) { return Texto("TextArea", text, text, maxLength); }
        public static string TextArea(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options) { return TextArea(text, maxLength, options); }
        public static string PasswordField(string password, char maskChar, int maxLength, params GUILayoutOption[] options) { return Texto("PasswordField", password, new string(maskChar, password.Length), maxLength); }
        public static string PasswordField(string password, char maskChar, int maxLength, GUIStyle style, params GUILayoutOption[] options) { return PasswordField(password, maskChar, maxLength, options); }

        private static float Deslizador(string kind, float value, float a, float b)
        {
            object v = GUI.Control(kind, null, value.ToString());
            return v == null ? value : Mathf.Clamp((float)v, System.Math.Min(a, b), System.Math.Max(a, b));
        }
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return Deslizador("HorizontalSlider", value, leftValue, rightValue); }
        public static float VerticalSlider(float value, float topValue, float bottomValue, params GUILayoutOption[] options) { return Deslizador("VerticalSlider", value, topValue, bottomValue); }

        /// <summary>A click on a cell is input for that cell's text.</summary>
        public static int SelectionGrid(int selected, GUIContent[] contents, int xCount, params GUILayoutOption[] options)
        {
            GUI.drawn.Add("SelectionGrid: " + selected);
            for (int i = 0; i < contents.Length; i++)
                if (GUI.input.ContainsKey(contents[i].text)) return i;
            return selected;
        }
        public static int SelectionGrid(int selected, GUIContent[] contents, int xCount, GUIStyle style, params GUILayoutOption[] options) { return SelectionGrid(selected, contents, xCount, options); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            object v = GUI.Control("ScrollView", null, scrollPosition.ToString());
            return v == null ? scrollPosition : (Vector2)v;
        }
        public static void EndScrollView() { GUI.drawn.Add("EndScrollView"); }
        public static void BeginVertical(params GUILayoutOption[] options) { GUI.drawn.Add("BeginVertical"); }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { BeginVertical(options); }
        public static void EndVertical() { GUI.drawn.Add("EndVertical"); }
        public static void Space(float pixels) { GUI.drawn.Add("Space: " + pixels); }
        public static void FlexibleSpace() { GUI.drawn.Add("FlexibleSpace"); }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption { kind = "Width", value = width }; }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption { kind = "Height", value = height }; }
    }
}
