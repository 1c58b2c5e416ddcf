// Stand-in for Unity's immediate-mode GUI. Nothing is rendered: each Repaint records what it
// would draw, for the start's "show".
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown,
        Repaint,
        Layout
    }

    public class Event
    {
        public static Event current;

        public EventType type;
        public bool isMouse;
        // Origin at the top left.
        public Vector2 mousePosition;
    }

    public static class GUI
    {
        public static Color color = Color.white;

        // True only on the MouseDown event inside its rect.
        public static bool Button(Rect position, string text)
        {
            Engine.Draw("button \"" + text + "\" " + Engine.Text(position));
            Event e = Event.current;
            // Unity's button fires when the mouse is released over it; this stub fires on
            // MouseDown instead.
            return e.type == EventType.MouseDown
                && position.x <= e.mousePosition.x && e.mousePosition.x < position.x + position.width
                && position.y <= e.mousePosition.y && e.mousePosition.y < position.y + position.height;
        }

        public static string TextArea(Rect position, string text)
        {
            Engine.Draw("textarea \"" + text.Replace("\r\n", "\\n") + "\" " + Engine.Text(position));
            // No typing is handled: unlike Unity, the text comes back unchanged.
            return text;
        }
    }

    public static class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
        {
            DrawTexture(screenRect, texture, sourceRect, leftBorder, rightBorder, topBorder, bottomBorder, Color.white, null);
        }

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color, Material mat)
        {
            Engine.Draw("texture " + (texture == null ? "none" : texture.name) + " " + Engine.Text(screenRect)
                + " from " + Engine.Text(sourceRect) + " color " + Engine.Text(color));
        }
    }
}
