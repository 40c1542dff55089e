// Stand-in for the Unity engine: values, time, input, scenes and saved preferences, written from what src/ calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion identity { get { return new Quaternion { euler = Vector3.zero }; } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) { return source.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        A,
        Escape,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Host.pointer; } }

        public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return Host.held.Contains(key) && !Host.heldBefore.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return !Host.held.Contains(key) && Host.heldBefore.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 here, unlike Unity, which reports the current screen or window width.
        /// </summary>
        public static int width { get { return 1280; } }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal readonly string sceneName;

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>
        /// Settable here and falling back to the working folder, unlike Unity, where this path is
        /// read-only and chosen by the platform.
        /// </summary>
        public static string persistentDataPath
        {
            get { return dataPath ?? Directory.GetCurrentDirectory(); }
            set { dataPath = value; }
        }

        public static void LoadLevel(int index) { Host.Load(index); }

        public static void LoadLevel(string name) { Host.Load(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Host.loading = new AsyncOperation(name);
            return Host.loading;
        }

        /// <summary>
        /// Only raises a flag for the host, unlike Unity, which closes the running player.
        /// </summary>
        public static void Quit() { Host.quit = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, unlike Unity, which
        /// keeps them on disk between runs.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value) { values[key] = value; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteKey(string key) { values.Remove(key); }
    }
}
