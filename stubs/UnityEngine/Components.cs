// A stand-in for the Unity engine: plain state holders for animation, sound, cameras, sprites,
// colliders, canvases and the immediate-mode GUI. Nothing is rendered or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        List<string> trueBools = new List<string>();

        public void SetBool(string name, bool value)
        {
            trueBools.Remove(name);
            if (value) trueBools.Add(name);
        }

        public bool GetBool(string name) => trueBools.Contains(name);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        internal bool visible;
    }

    public class Collider2D : Behaviour { }

    // An axis-aligned box round the object's position.
    public class BoxCollider2D : Collider2D
    {
        static int count;
        internal readonly int id = ++count;
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 Min() => (Vector2)(transform.position + (Vector3)offset - (Vector3)size / 2);
        internal Vector2 Max() => (Vector2)(transform.position + (Vector3)offset + (Vector3)size / 2);
    }

    public class Canvas : Behaviour { }

    public struct Touch { }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class RectTransformUtility
    {
        // The screen point relative to the rectangle's position, which for an overlay canvas is in screen pixels.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = (Vector2)((Vector3)screenPoint - rect.position);
            return true;
        }
    }
}
