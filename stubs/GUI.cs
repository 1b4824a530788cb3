// Stand-in for the engine's immediate-mode GUI and screen (4.x API): GUI, GUIStyle, GUIStyleState,
// GUISkin, TextAnchor, Texture, Texture2D, Font and Screen, with only the members the scripts in
// src/ call. Nothing is rendered: each draw is recorded, and a button is hit by this frame's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static (float x, float y)? click;
        private static readonly Stack<Rect> groups = new Stack<Rect>();

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("DrawTexture", position, image);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Record("Button", position, style.normal.background);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Record("Button", position, image ?? style.normal.background);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Record("Box", position, style.normal.background);
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(position);
        }

        public static void EndGroup()
        {
            groups.Pop();
        }

        /// <summary>Records the draw in screen coordinates; true for a button that takes this frame's click.</summary>
        private static bool Record(string kind, Rect position, Texture image)
        {
            foreach (Rect group in groups)
            {
                position.x += group.x;
                position.y += group.y;
            }
            Engine.Draws.Add(kind + " " + position + " " + image?.name);
            if (kind != "Button" || !(click is (float x, float y))
                || x < position.x || y < position.y || x >= position.x + position.width || y >= position.y + position.height)
            {
                return false;
            }
            click = null;
            return true;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
        public Font font;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public enum TextAnchor
    {
        MiddleCenter = 4,
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3,
    }

    public static class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;

        public static ScreenOrientation orientation
        {
            set => Engine.Log("Screen.orientation = " + value);
        }
    }
}
