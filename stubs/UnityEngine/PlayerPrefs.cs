// Stand-in for the game engine's UnityEngine.PlayerPrefs: int, float and string values kept in the file
// PlayerPrefs.json under Application's root folder (written at each change and on Save).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// This lock lets any thread read and write the values. Unity accepts PlayerPrefs calls
        /// only from the main thread and throws on any other thread.
        /// </summary>
        static readonly object s_lock = new object();
        static Dictionary<string, object> s_values;
        static string s_file;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.Root, "PlayerPrefs.json");
                if (s_values == null || s_file != file)
                {
                    s_file = file;
                    s_values = Read(file);
                }
                return s_values;
            }
        }

        static Dictionary<string, object> Read(string file)
        {
            var values = new Dictionary<string, object>();
            if (!File.Exists(file))
            {
                return values;
            }
            try
            {
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    string type = p.Value.GetProperty("type").GetString();
                    JsonElement v = p.Value.GetProperty("value");
                    values[p.Name] = type == "int" ? v.GetInt32() : type == "float" ? (object)v.GetSingle() : v.GetString();
                }
            }
            catch (Exception e) when (e is JsonException || e is IOException || e is KeyNotFoundException || e is InvalidOperationException)
            {
                Debug.LogWarning("PlayerPrefs: could not read " + file + ": " + e.Message);
            }
            return values;
        }

        public static void Save()
        {
            lock (s_lock)
            {
                Dictionary<string, object> values = Values;
                Directory.CreateDirectory(Path.GetDirectoryName(s_file));
                using var stream = new MemoryStream();
                using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (var pair in values)
                    {
                        w.WriteStartObject(pair.Key);
                        switch (pair.Value)
                        {
                            case int i:
                                w.WriteString("type", "int");
                                w.WriteNumber("value", i);
                                break;
                            case float f:
                                w.WriteString("type", "float");
                                w.WriteNumber("value", f);
                                break;
                            default:
                                w.WriteString("type", "string");
                                w.WriteString("value", (string)pair.Value);
                                break;
                        }
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                }
                File.WriteAllBytes(s_file, stream.ToArray());
            }
        }

        static void Set(string key, object value)
        {
            lock (s_lock)
            {
                Values[key] = value;
            }
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            lock (s_lock)
            {
                return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
            }
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            lock (s_lock)
            {
                return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (s_lock)
            {
                return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
            }
        }

        public static bool HasKey(string key)
        {
            lock (s_lock)
            {
                return Values.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (s_lock)
            {
                Values.Remove(key);
            }
            Save();
        }

        /// <summary>Forgets the values read (EngineLoop.Reset): the next call reads the file again.</summary>
        internal static void Reset()
        {
            lock (s_lock)
            {
                s_values = null;
            }
        }

        public static void DeleteAll()
        {
            lock (s_lock)
            {
                Values.Clear();
            }
            Save();
        }
    }
}
