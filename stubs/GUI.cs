// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; each pass records the
// controls it meets (kind, screen rectangle with the origin at the top left, text or texture name,
// colour) so the start can show them and click one. A pending click goes to the first button that
// it falls inside; a window covers the controls beneath it. A pending text goes to the first text
// field, cut at its length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIControl
    {
        public string kind;
        public Rect rect;
        public string text;
        public Color color;
        public bool inWindow;
        public Rect clip;

        /// <summary>The part of the control that is not clipped away by its window or scroll view.</summary>
        public Rect visible
        {
            get
            {
                float x = Math.Max(rect.x, clip.x), y = Math.Max(rect.y, clip.y);
                return new Rect(x, y, Math.Min(rect.xMax, clip.xMax) - x, Math.Min(rect.yMax, clip.yMax) - y);
            }
        }

        public override string ToString()
        {
            return kind + " " + rect + " \"" + text + "\"" + (color.Equals(Color.white) ? "" : " " + color);
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public bool wordWrap;
        public bool richText;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }

        /// <summary>Height of the text wrapped to width: about half a font size a character, 1.2 a line.</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / (fontSize * 0.5f)));
            int lines = 0;
            foreach (string para in (content.text ?? "").Split('\n'))
            {
                lines += Math.Max(1, (para.Length + perLine - 1) / perLine);
            }
            return lines * fontSize * 1.2f;
        }

        /// <summary>A style name such as "label" stands for that style of the current skin.</summary>
        public static implicit operator GUIStyle(string styleName)
        {
            switch (styleName.ToLowerInvariant())
            {
                case "button": return GUI.skin.button;
                case "box": return GUI.skin.box;
                case "textfield": return GUI.skin.textField;
                default: return GUI.skin.label;
            }
        }
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle box = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }

        public static GUIContent none { get { return new GUIContent(""); } }
    }

    public static class GUIUtility
    {
        /// <summary>The control that owns the pointer; 0 while no control does.</summary>
        public static int hotControl;
    }

    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        /// <summary>The controls of the last finished pass.</summary>
        public static List<GUIControl> controls = new List<GUIControl>();
        /// <summary>A click waiting for the next pass, in screen pixels from the top left.</summary>
        public static Vector2? pendingClick;
        /// <summary>Set when a button took the pending click.</summary>
        public static GUIControl clicked;
        /// <summary>Text typed for the next text field.</summary>
        public static string pendingText;
        public static GUIControl typedInto;

        static List<GUIControl> current = new List<GUIControl>();
        static readonly Stack<(Vector2 offset, Rect clip, bool window)> areas = new Stack<(Vector2, Rect, bool)>();
        static Vector2 offset;
        static Rect clipRect;
        static bool inWindow;

        internal static void BeginPass()
        {
            current = new List<GUIControl>();
            offset = Vector2.zero;
            clipRect = new Rect(0, 0, Screen.width, Screen.height);
            inWindow = false;
            areas.Clear();
            clicked = null;
            typedInto = null;
        }

        internal static void EndPass()
        {
            controls = current;
            pendingClick = null;
            pendingText = null;
            color = Color.white;
        }

        internal static void Reset()
        {
            controls = new List<GUIControl>();
            current = new List<GUIControl>();
            pendingClick = null;
            pendingText = null;
            clicked = null;
            typedInto = null;
            color = Color.white;
            skin = new GUISkin();
            GUIUtility.hotControl = 0;
        }

        static GUIControl Record(string kind, Rect r, string text)
        {
            GUIControl c = new GUIControl
            {
                kind = kind,
                rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height),
                text = text,
                color = color,
                inWindow = inWindow,
                clip = clipRect
            };
            current.Add(c);
            return c;
        }

        static string Name(Texture image) { return image == null ? "(none)" : image.name; }

        static bool TakeClick(GUIControl c)
        {
            if (pendingClick == null || !c.visible.Contains(pendingClick.Value))
                return false;
            if (!c.inWindow)
            {
                foreach (GUIControl w in controls)
                {
                    if (w.kind == "Window" && w.rect.Contains(pendingClick.Value))
                        return false;
                }
            }
            pendingClick = null;
            clicked = c;
            return true;
        }

        public static bool Button(Rect position, string text, GUIStyle style) { return TakeClick(Record("Button", position, text)); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return TakeClick(Record("Button", position, Name(image))); }

        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Record("Label", position, Name(image)); }

        public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", position, Name(image)); }
        public static void Box(Rect position, GUIContent content) { Record("Box", position, content.text); }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            GUIControl c = Record("TextField", position, text);
            if (pendingText == null)
                return text;
            string typed = pendingText.Length > maxLength ? pendingText.Substring(0, maxLength) : pendingText;
            pendingText = null;
            c.text = typed;
            typedInto = c;
            return typed;
        }

        /// <summary>
        /// Calls the window function at once, its content placed relative to the window; the colour it
        /// sets stays inside it.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("Window", clientRect, text);
            Color outside = color;
            Push(new Vector2(clientRect.x, clientRect.y), clientRect, true);
            func(id);
            Pop();
            color = outside;
            return clientRect;
        }

        /// <summary>Content is offset by the scroll position and clipped to the view.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Rect view = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            Push(new Vector2(view.x - scrollPosition.x, view.y - scrollPosition.y), view, inWindow);
            return scrollPosition;
        }

        public static void EndScrollView() { Pop(); }

        static void Push(Vector2 newOffset, Rect area, bool window)
        {
            areas.Push((offset, clipRect, inWindow));
            offset = newOffset;
            float x = Math.Max(area.x, clipRect.x), y = Math.Max(area.y, clipRect.y);
            clipRect = new Rect(x, y, Math.Min(area.xMax, clipRect.xMax) - x, Math.Min(area.yMax, clipRect.yMax) - y);
            inWindow = window;
        }

        static void Pop()
        {
            (Vector2 offset, Rect clip, bool window) a = areas.Pop();
            offset = a.offset;
            clipRect = a.clip;
            inWindow = a.window;
        }
    }
}
