// Stand-in for the Unity engine's value types and services (Unity 3 API), written from the game's calls:
// vectors and rotations, Mathf, Random, Time, GUI labels, Application, PlayerPrefs (in memory), sounds and
// animations that only print or hold their state, and Game Center sign-in (Social) that answers locally.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>
        /// t is clamped to 0..1.
        /// </summary>
        public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
        {
            return from + (to - from) * Math.Clamp(t, 0f, 1f);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>
        /// Degrees, applied z, then x, then y, as the engine does.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AroundAxis(y * Mathf.Deg2Rad, Vector3.up) * AroundAxis(x * Mathf.Deg2Rad, Vector3.right) * AroundAxis(z * Mathf.Deg2Rad, Vector3.forward);
        }

        internal static Quaternion AroundAxis(float radians, Vector3 axis)
        {
            float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float s = Mathf.Sin(radians / 2) / length;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(radians / 2));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2f;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }

        /// <summary>
        /// Goes from 0 up to length and back down as t grows.
        /// </summary>
        public static float PingPong(float t, float length)
        {
            float phase = t % (2 * length);
            if (phase < 0) phase += 2 * length;
            return length - Math.Abs(phase - length);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        public static int seed { set { generator = new System.Random(value); } }

        /// <summary>
        /// max is left out.
        /// </summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time, deltaTime, realtimeSinceStartup;
        public static float timeScale = 1f;
        public static int frameCount;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A place on screen; nothing is drawn, so it is not kept.
    /// </summary>
    public struct Rect
    {
        public Rect(float left, float top, float width, float height) { }
    }

    public static class GUI
    {
        /// <summary>
        /// The texts drawn in the last frame, for the host to print.
        /// </summary>
        public static List<string> labels = new List<string>();

        public static void Label(Rect position, string text) { labels.Add(text); }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit: the host stops.
        /// </summary>
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }

        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string name) { }
    }

    public class HideInInspector : Attribute { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public void Play() { Console.WriteLine("sound: " + gameObject.name); }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    /// <summary>
    /// Holds each clip's state; nothing is drawn, so Play and Stop have nothing to move.
    /// </summary>
    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
                return states[clip];
            }
        }

        public void Play(string clip) { }

        public void Stop(string clip) { }
    }

    /// <summary>
    /// Game Center sign-in: answers on the next frame, signed in unless a test sets refuse.
    /// </summary>
    public static class Social
    {
        public static bool refuse;
        public static LocalUser localUser = new LocalUser();

        public static void ShowLeaderboardUI() { Console.WriteLine("Game Center: leaderboard"); }

        public static void ShowAchievementsUI() { Console.WriteLine("Game Center: achievements"); }
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Engine.nextFrame.Add(() => callback(!Social.refuse));
        }
    }
}
