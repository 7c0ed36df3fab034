// Stands in for the Unity engine's values and static services: only the members that the game's
// scripts and its example call. The screen is 1280 by 720; PlayerPrefs are kept in memory for the
// run.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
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

    /// <summary>
    /// Only Min on ints is here, where Unity also has float and array overloads.
    /// </summary>
    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);

        public static int Min(int a, int b) => System.Math.Min(a, b);
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float timeSinceLevelLoad;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// LoadLevelAsync here returns no AsyncOperation, unlike Unity's, and OpenURL only prints "open
    /// URL" where Unity opens the address.
    /// </summary>
    public static class Application
    {
        // The scene is replaced at the end of the frame.
        public static void LoadLevelAsync(int index) => Engine.LoadAtEndOfFrame(index);

        public static void OpenURL(string url) => Engine.Say("open " + url);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Input
    {
        internal static bool touched, escape;

        public static int touchCount => touched ? 1 : 0;

        // Touch 0 is the frame's tap, which has just begun.
        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began };

        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began
    }

    public enum KeyCode
    {
        Escape
    }
}
