// Stand-in for Unity's immediate GUI, Gizmos and the GUI components (GUITexture, GUIText),
// textures and text assets: nothing is drawn; what a frame's OnGUI put on screen is kept in
// GUI.drawn (and Gizmos.drawn) for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class GUISkin : Object { }

    public class GUIContent
    {
        public string text;
        public Texture image;
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        public static readonly List<(string kind, Rect rect, string text, Texture image)> drawn = new List<(string, Rect, string, Texture)>();
        static Vector2 windowOrigin;

        // GUI y runs down from the top of the screen; rects inside a window are relative to it.
        static Rect Put(string kind, Rect position, string text, Texture image)
        {
            Rect onScreen = new Rect(position.x + windowOrigin.x, position.y + windowOrigin.y, position.width, position.height);
            drawn.Add((kind, onScreen, text, image));
            return onScreen;
        }

        public static void Label(Rect position, string text) => Put("Label", position, text, null);
        public static void DrawTexture(Rect position, Texture image) => Put("DrawTexture", position, null, image);
        public static bool Button(Rect position, string text) => Button(position, new GUIContent(text, null));
        public static bool Button(Rect position, Texture image) => Button(position, new GUIContent(null, image));

        // True in the frame in which the left button is released inside it.
        public static bool Button(Rect position, GUIContent content) =>
            Put("Button", position, content.text, content.image).Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))
            && Input.released.Contains(KeyCode.Mouse0);

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Put("Window", clientRect, text, null);
            windowOrigin = new Vector2(clientRect.x, clientRect.y);
            func(id);
            windowOrigin = new Vector2(0, 0);
            return clientRect;
        }

        public static void BringWindowToFront(int windowID) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<(Color color, Vector3 center, Vector3 size)> drawn = new List<(Color, Vector3, Vector3)>();
        public static void DrawCube(Vector3 center, Vector3 size) => drawn.Add((color, center, size));
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        // On screen at its position times the screen size, plus pixelInset.
        public bool HitTest(Vector3 screenPosition) =>
            new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height)
                .Contains(new Vector2(screenPosition.x, screenPosition.y));
    }
}
