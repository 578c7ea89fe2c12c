// Stand-in for the Unity engine (not Unity's code): vectors, time, saved settings, input and the
// application calls that the game's scripts and the other stand-ins use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    /// <summary>A rotation, kept as its Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Floor(float f) => MathF.Floor(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    /// <summary>Saved settings, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Time
    {
        internal static double now;
        /// <summary>Scaled seconds since the program started.</summary>
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 acceleration => Host.tilt;
        public static bool GetKeyDown(KeyCode key) => Host.key == key;
    }

    public static class Application
    {
        /// <summary>Loads the scene of that build index at the start of the next frame.</summary>
        public static void LoadLevel(int index) => Host.pending = index;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.quit = true;
        }

        /// <summary>Opens nothing: it logs the address.</summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>Prints the exception and the script method it came from, as the engine's console would.</summary>
        public static void LogException(Exception exception)
        {
            var at = new System.Diagnostics.StackTrace(exception).GetFrames().Select(f => f.GetMethod())
                .FirstOrDefault(m => m?.DeclaringType != null && m.DeclaringType.Namespace == null);
            Console.WriteLine($"{exception.GetType().Name}: {exception.Message}" + (at == null ? "" : $" (at {at.DeclaringType.Name}.{at.Name})"));
        }
    }
}
