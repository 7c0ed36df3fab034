// Stands in for the Unity engine's immediate-mode GUI: each draw and label goes to Engine.gui
// instead of the screen, and a button answers the frame's tap.
using System.Globalization;

namespace UnityEngine
{
    public static class GUI
    {
        // The frame's tap, until a button uses it up.
        internal static Vector2? tap;
        // The turn and group offset of the current OnGUI call.
        internal static float angle;
        internal static Vector2 offset;

        public static void DrawTexture(Rect position, Texture image) =>
            Engine.gui.Add("draw " + image.name + " " + N(position.x + offset.x) + " " + N(position.y + offset.y) + " " +
                N(position.width) + " " + N(position.height) + (angle != 0 ? " turned " + N(angle) : ""));

        public static void Label(Rect position, string text, GUIStyle style) => Engine.gui.Add("label " + text);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            float x = position.x + offset.x, y = position.y + offset.y;
            if (tap is Vector2 p && p.x >= x && p.x < x + position.width && p.y >= y && p.y < y + position.height)
            {
                tap = null;
                return true;
            }
            return false;
        }

        public static void BeginGroup(Rect position) => offset = new Vector2(offset.x + position.x, offset.y + position.y);

        // Groups are not nested in the scripts, so the end goes back to the screen's origin.
        public static void EndGroup() => offset = new Vector2(0, 0);

        static string N(float value) => value.ToString("0.#", CultureInfo.InvariantCulture);
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter
    }
}
