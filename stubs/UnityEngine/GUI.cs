// Plain stand-in for Unity's immediate-mode GUI (UnityEngine): every call is recorded for the
// text screen, and controls answer this frame's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    // One recorded GUI call: what was drawn, where (screen pixels, y from the top), with which
    // style, and its text or texture.
    public class GUIEntry
    {
        public string kind;
        public Rect rect;
        public string style;
        public string text;

        public override string ToString()
        {
            return kind + " " + rect + (style == null ? "" : " style=" + style) + (text == null ? "" : " \"" + text + "\"");
        }
    }

    public static class GUI
    {
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        internal static List<GUIEntry> drawn = new List<GUIEntry>();
        internal static Vector2? click;
        internal static string typed;

        public static int depth { get; set; }
        /// <summary>
        /// The controls in this stub ignore this colour, while Unity tints the controls drawn after
        /// it is set.
        /// </summary>
        public static Color color { get; set; } = Color.white;

        static Rect Record(string kind, Rect position, GUIStyle style, string text)
        {
            Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            Rect screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            drawn.Add(new GUIEntry { kind = kind, rect = screen, style = style?.name, text = text });
            return screen;
        }

        static bool Clicked(Rect screen)
        {
            if (click.HasValue && screen.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A group here only shifts later controls by the group's corner, while Unity's group also
        /// clips them to its rectangle.
        /// </summary>
        public static void BeginGroup(Rect position)
        {
            Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            groups.Push(new Vector2(position.x + offset.x, position.y + offset.y));
        }

        public static void EndGroup()
        {
            groups.Pop();
        }

        internal static void BeginFrame()
        {
            groups.Clear();
            drawn = new List<GUIEntry>();
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Clicked(Record("button", position, style, text == "" ? null : text));
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            return Clicked(Record("toggle " + (value ? "on" : "off"), position, style, text == "" ? null : text)) ? !value : value;
        }

        /// <summary>
        /// A pending typed string goes to the first text field recorded after it is set, with no
        /// focus or position check, while Unity sends keystrokes only to the field that has
        /// keyboard focus.
        /// </summary>
        public static string TextField(Rect position, string text, GUIStyle style)
        {
            if (typed != null)
            {
                text = typed;
                typed = null;
            }
            Record("textfield", position, style, text);
            return text;
        }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            Rect screen = Record("slider", position, null, value.ToString("0.##"));
            if (click.HasValue && screen.Contains(click.Value))
            {
                // The click centres the thumb (12 pixels tall, as Unity's), so within half a thumb
                // of an end the value is that end's.
                value = topValue + (bottomValue - topValue) * Mathf.Clamp01((click.Value.y - screen.y - 6f) / (screen.height - 12f));
                click = null;
            }
            return value;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("label", position, style, text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("texture", position, null, image == null ? "(none)" : image.name);
        }
    }
}
