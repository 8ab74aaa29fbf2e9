// Stand-in for Unity's engine (UnityEngine): PlayerPrefs, Debug, KeyCode, attributes, TextAsset, JsonUtility, Screen.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static partial class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the running process, unlike Unity, which writes
        /// them to disk so they survive a restart.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static partial class Debug
    {
        static string Text(object m) => m == null ? "Null" : m.ToString();
        public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { menuItem = itemName; }
        public string menuItem { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public partial class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    public static partial class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            NumberHandling = JsonNumberHandling.AllowReadingFromString
        };

        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
    }

    public static partial class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 and settable here, unlike Unity, where these report the real window
        /// size and have no public setter.
        /// </summary>
        public static int width { get; set; } = 480;
        public static int height { get; set; } = 800;
    }
}
