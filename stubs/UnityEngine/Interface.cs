// A stand-in for the Unity engine: input, the immediate-mode GUI, screen, cursor, sound and application.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum KeyCode { Space, Q, R, Escape }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetKey(KeyCode key) => held.ContainsKey(key);
        // True in the first frame the key is down.
        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out var frame) && frame == Engine.frameCount;

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (!held.ContainsKey(key)) held[key] = Engine.frameCount;
        }

        internal static void Reset() { axes.Clear(); held.Clear(); }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class GUISkin : Object
    {
    }

    // One OnGUI pass a frame; each control drawn adds a line to Drawn.
    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = new Color(1, 1, 1, 1);
        public static List<string> Drawn = new List<string>();
        static Vector3? pendingClick, click;

        // A mouse click delivered to the next frame's OnGUI.
        public static void Click(float x, float y) => pendingClick = new Vector3(x, y, 0);

        internal static void Begin()
        {
            Drawn = new List<string>();
            click = pendingClick;
            pendingClick = null;
        }

        internal static void Reset()
        {
            Begin();
            click = null;
            skin = null;
            color = new Color(1, 1, 1, 1);
        }

        static string N(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        static void Add(string kind, string text, Rect r) =>
            Drawn.Add($"{kind} \"{text.Replace("\n", "\\n")}\" ({N(r.x)},{N(r.y)},{N(r.width)},{N(r.height)})");

        // The frame's click, if it lies in the rect and no earlier control took it.
        static bool Take(Rect r, out Vector3 at)
        {
            at = click ?? default;
            if (click == null || !r.Contains(at)) return false;
            click = null;
            return true;
        }

        public static void Box(Rect position, string text) => Add("Box", text, position);
        public static void Label(Rect position, string text) => Add("Label", text, position);
        public static void DrawTexture(Rect position, Texture2D image) => Add("DrawTexture", image ? image.name : "", position);

        public static string TextField(Rect position, string text)
        {
            Add("TextField", text, position);
            return text;
        }

        public static bool Button(Rect position, string text)
        {
            Add("Button", text, position);
            return Take(position, out _);
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (Take(position, out var at))
                value = leftValue + (rightValue - leftValue) * (at.x - position.x) / position.width;
            Add("HorizontalSlider", N(value), position);
            return value;
        }
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        // At the end of the frame.
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        // Nothing: there is no renderer.
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }
}
