// Stand-in for the Unity engine: prefs, logging, application, screen, input types and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Values live only in this dictionary for the life of the process. Unity's PlayerPrefs also
    /// writes them to disk, so there they persist between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> d = new Dictionary<string, object>();
        static T Get<T>(string k, T def) => d.TryGetValue(k, out var v) && v is T t ? t : def; // a key read as another type gives the default
        public static int GetInt(string k, int def = 0) => Get(k, def);
        public static float GetFloat(string k, float def = 0f) => Get(k, def);
        public static string GetString(string k, string def = "") => Get(k, def);
        public static void SetInt(string k, int v) => d[k] = v;
        public static void SetFloat(string k, float v) => d[k] = v;
        public static void SetString(string k, string v) => d[k] = v;
        public static bool HasKey(string k) => d.ContainsKey(k);
        public static void DeleteAll() => d.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        /// <summary>
        /// Writes to standard output exactly as Log does, while Unity records it as an error.
        /// </summary>
        public static void LogError(object message) => Log(message);
    }

    public static class Application
    {
        public static string identifier => "com.example.game";
        /// <summary>
        /// Only prints a line, whereas Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => Console.WriteLine("Application.Quit");
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Screen { public static int width => 1280; public static int height => 720; }

    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent; }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
