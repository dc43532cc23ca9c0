// Stand-in for the Unity engine (namespace UnityEngine): vectors, colours, input, sound and the
// application, doing the plain thing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        private static byte Byte(float f) { return (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f); }
        public static implicit operator Color32(Color c) { return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a)); }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
        public override string ToString() { return r + "," + g + "," + b + "," + a; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Insert, Delete }

    /// <summary>
    /// The host's touches and left mouse button. The game reads touches on Android, the mouse and
    /// keys elsewhere (Init.Awake sets fAndroid); this host has no keyboard.
    /// </summary>
    public static class Input
    {
        /// <summary>Stand-in only: the touches of this frame, as the host sets them.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>Stand-in only: the left button went down or up in this frame, as the host sets it.</summary>
        public static bool mouseButtonDown, mouseButtonUp;
        public static Vector3 mousePosition { get { return new Vector3(); } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
    }

    public enum RuntimePlatform { WindowsPlayer, Android }

    public static class Application
    {
        public static string dataPath, persistentDataPath;
        /// <summary>Stand-in only: set by the host.</summary>
        public static RuntimePlatform platform;
        /// <summary>Stand-in only: where the host hears of OpenURL, Quit and played sounds.</summary>
        public static Action<string> Log = Console.WriteLine;
        public static void OpenURL(string url) { Log("OpenURL " + url); }
        public static void Quit() { Log("Quit"); }
    }

    public class AudioClip : Object
    {
        public float[] data;
        public int channels, frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, data = new float[lengthSamples], channels = channels, frequency = frequency };
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, offsetSamples, Math.Min(data.Length, this.data.Length - offsetSamples));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Application.Log(FormattableString.Invariant($"Sound {clip.name} {clip.data.Length} samples {(double)clip.data.Length / clip.frequency / clip.channels:F2} s"));
        }
    }
}
