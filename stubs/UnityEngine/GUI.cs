// Stand-in for Unity's immediate-mode GUI: it keeps the controls drawn and answers a click.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        // The controls drawn in the last frame's repaint.
        public static List<(Rect Rect, string Text, GUIStyle Style)> Drawn = new List<(Rect, string, GUIStyle)>();

        // A click on the screen, taken by the first button under it.
        public static (float x, float y)? Click;

        public static void Box(Rect position, string text, GUIStyle style)
        {
            if (Event.current.type == EventType.Repaint)
                Drawn.Add((position, text, style));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Box(position, text, style);
            if (Event.current.type != EventType.MouseUp || Click is not (float x, float y) || x < position.x || y < position.y || x > position.x + position.width || y > position.y + position.height)
                return false;
            Click = null;
            return true;
        }
    }

    // The event that OnGUI is called for: a layout pass, a click, then the pass that draws.
    public enum EventType { Layout, MouseUp, Repaint }

    public class Event
    {
        public static Event current = new Event();
        public EventType type;
    }

    public class GUIStyle
    {
        public string name;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
