// Stand-in for the game engine's UnityEngine.JsonUtility, through System.Text.Json: the fields the engine serializes
// (public ones and [SerializeField] private ones, not [NonSerialized], static or readonly; nested [Serializable] classes and
// structs, arrays and List<T>; enums as numbers). A reference to an engine object is written {"instanceID":n}; when read, a
// string names an asset for Resources.Load (the stand-in's asset files use this) and an instanceID a live object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            Type t = obj.GetType();
            if (t.IsPrimitive || obj is string || t.IsArray || obj is IList)
            {
                throw new ArgumentException("JsonUtility.ToJson does not support engine types or primitives at the top level: " + t);
            }
            using var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            {
                WriteObject(w, obj, 0);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object target = Object.CreateRaw(type);
            using JsonDocument doc = Parse(json);
            ReadFields(doc.RootElement, target, 0);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException(nameof(objectToOverwrite));
            }
            using JsonDocument doc = Parse(json);
            ReadFields(doc.RootElement, objectToOverwrite, 0);
        }

        static JsonDocument Parse(string json)
        {
            // Malformed JSON makes JsonDocument.Parse throw System.Text.Json's JsonException.
            // Unity's JsonUtility reports a parse error as an ArgumentException instead.
            return JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
        }

        /// <summary>The fields the engine serializes, base class fields first (the stand-ins' own types: all their instance fields).</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ValueType); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (Type t in chain)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine ? ((f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || t.IsValueType)) : Object.IsSerializedField(f))
                    {
                        if (IsSerializableType(f.FieldType))
                        {
                            yield return f;
                        }
                    }
                }
            }
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type e = t.GetGenericArguments()[0];
                return !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(e);
            }
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.IsGenericTypeDefinition || t.IsPointer)
            {
                return false;
            }
            if (t.Assembly == typeof(Object).Assembly)
            {
                return t.IsValueType || (t.Attributes & TypeAttributes.Serializable) != 0;
            }
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !(typeof(IDictionary).IsAssignableFrom(t)) && t.Namespace != "System";
        }

        // ---- Writing ----

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            w.WriteStartObject();
            foreach (FieldInfo f in SerializedFields(obj.GetType()))
            {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType, depth + 1);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", value is Object o && o ? o.GetInstanceID() : 0);
                w.WriteEndObject();
                return;
            }
            if (type == typeof(string))
            {
                w.WriteStringValue((string)value ?? "");
                return;
            }
            if (type.IsEnum)
            {
                w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                return;
            }
            if (type.IsPrimitive)
            {
                switch (value)
                {
                    case bool b:
                        w.WriteBooleanValue(b);
                        return;
                    case float fl:
                        w.WriteNumberValue(float.IsFinite(fl) ? fl : 0f);
                        return;
                    case double d:
                        w.WriteNumberValue(double.IsFinite(d) ? d : 0d);
                        return;
                    case char c:
                        w.WriteNumberValue(c);
                        return;
                    case ulong ul:
                        w.WriteNumberValue(ul);
                        return;
                    default:
                        w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                        return;
                }
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                w.WriteStartArray();
                if (value != null && depth <= MaxDepth)
                {
                    foreach (object item in (IList)value)
                    {
                        WriteValue(w, item, element, depth + 1);
                    }
                }
                w.WriteEndArray();
                return;
            }
            if (value == null)
            {
                value = depth <= MaxDepth ? Object.CreateRaw(type) : null;
            }
            if (value == null || depth > MaxDepth)
            {
                w.WriteStartObject();
                w.WriteEndObject();
                return;
            }
            WriteObject(w, value, depth);
        }

        // ---- Reading ----

        static void ReadFields(JsonElement e, object target, int depth)
        {
            if (e.ValueKind != JsonValueKind.Object)
            {
                throw new ArgumentException("JSON parse error: the JSON is not an object.");
            }
            Type type = target.GetType();
            try
            {
                ReadMembers(e, target, type, depth);
            }
            finally
            {
                (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
            }
        }

        static void ReadMembers(JsonElement e, object target, Type type, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                if (TryGetField(e, f, out JsonElement value))
                {
                    f.SetValue(target, ReadValue(value, f.FieldType, f.GetValue(target), depth + 1));
                }
            }
            if (type.Assembly == typeof(Object).Assembly && type.IsClass)
            {
                // The stand-ins keep their values in properties: an asset file may set those by name.
                foreach (PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (p.SetMethod != null && p.SetMethod.IsPublic && p.GetIndexParameters().Length == 0 && IsSerializableType(p.PropertyType)
                        && e.TryGetProperty(p.Name, out JsonElement value))
                    {
                        p.SetValue(target, ReadValue(value, p.PropertyType, p.GetMethod != null ? p.GetValue(target) : null, depth + 1));
                    }
                }
            }
        }

        static bool TryGetField(JsonElement e, FieldInfo f, out JsonElement value)
        {
            if (e.TryGetProperty(f.Name, out value))
            {
                return true;
            }
            foreach (FormerlySerializedAsAttribute old in f.GetCustomAttributes<FormerlySerializedAsAttribute>())
            {
                if (e.TryGetProperty(old.oldName, out value))
                {
                    return true;
                }
            }
            return false;
        }

        static object ReadValue(JsonElement e, Type type, object existing, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (e.ValueKind == JsonValueKind.String)
                {
                    return Resources.Load(e.GetString(), type);
                }
                if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty("instanceID", out JsonElement id) && id.TryGetInt32(out int n) && n != 0)
                {
                    return Object.FindByInstanceID(n, type);
                }
                return null;
            }
            if (type == typeof(string))
            {
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? "" : e.GetRawText();
            }
            if (type.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.String)
                {
                    return Enum.Parse(type, e.GetString(), true);
                }
                return Enum.ToObject(type, e.GetInt64());
            }
            if (type.IsPrimitive)
            {
                if (type == typeof(bool))
                {
                    return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
                }
                double d = e.ValueKind == JsonValueKind.String ? double.Parse(e.GetString(), CultureInfo.InvariantCulture) : e.ValueKind == JsonValueKind.True ? 1 : e.ValueKind == JsonValueKind.Number ? e.GetDouble() : 0;
                if (type == typeof(char))
                {
                    return (char)d;
                }
                return Convert.ChangeType(type == typeof(float) || type == typeof(double) ? d : Math.Truncate(d), type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new List<object>();
                if (e.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        items.Add(ReadValue(item, element, null, depth + 1));
                    }
                }
                if (type.IsArray)
                {
                    Array arr = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        arr.SetValue(items[i], i);
                    }
                    return arr;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            if (e.ValueKind != JsonValueKind.Object || depth > MaxDepth)
            {
                return existing;
            }
            object target = existing ?? Object.CreateRaw(type);
            ReadFields(e, target, depth);
            return target;
        }
    }
}
