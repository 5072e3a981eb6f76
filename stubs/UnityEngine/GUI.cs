// Engine stand-in: screen-space GUI (textures and texts placed by viewport fractions, the immediate
// GUI calls) and the camera's orthographic mapping. Nothing is drawn; the texts that labels and boxes
// would show are kept for the frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class Font : Object { }

    public class GUIElement : Behaviour { }

    // Its transform's x and y are viewport fractions; pixelInset is added in pixels.
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
    }

    public class GUIText : GUIElement
    {
        public string text = string.Empty;
        public int fontSize;
        public Vector2 pixelOffset;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GUILayer : Behaviour { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
    }

    public static class GUI
    {
        internal static readonly List<string> shown = new List<string>();
        public static GUISkin skin;

        internal static void BeginFrame() => shown.Clear();

        static bool Pressed(Rect position)
        {
            Vector3 m = Input.mousePosition;
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
        }

        public static bool Button(Rect position, Texture image, GUIStyle style) => Pressed(position);
        public static bool Button(Rect position, Texture image) => Pressed(position);
        public static void Box(Rect position, string text) => shown.Add(text);
        public static void Label(Rect position, string text, GUIStyle style) => shown.Add(text);

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) =>
            text.Length > maxLength ? text.Substring(0, maxLength) : text;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        public static Camera main => Runtime.Find(go => go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.isEnabled)?.GetComponent<Camera>();

        float PixelsPerUnit => Screen.height / (2f * orthographicSize);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit,
                c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) * PixelsPerUnit + Screen.width / 2f,
                (position.y - c.y) * PixelsPerUnit + Screen.height / 2f, position.z - c.z);
        }
    }
}
