// Stand-in for the game engine's UnityEngine.Resources: an asset is the file Game/Resources/<key>.json holding its
// serialized fields (found under env var UNITY_RESOURCES_ROOT, else by walking up from the working directory and from the
// program's folder), read with JsonUtility into a new instance of the requested type, or of the type named by an optional
// "$type" member, named by an optional "name" member (else by its key). A prefab is {"$type":"GameObject","name":..,"components":[{"$type":..,fields}],"children":[..]}.
// A TextAsset is the whole text of <key>.txt/.json/.bytes/.csv/.xml. A key with no file gives null. Loads are cached, as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> s_cache = new Dictionary<string, List<Object>>();
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static readonly string[] s_textExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml" };

        internal static IEnumerable<Object> Loaded => s_cache.Values.SelectMany(l => l).ToList();

        static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("UNITY_RESOURCES_ROOT");
                if (!string.IsNullOrEmpty(root))
                {
                    return root;
                }
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                {
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        string candidate = Path.Combine(d.FullName, "Game", "Resources");
                        if (Directory.Exists(candidate))
                        {
                            return candidate;
                        }
                    }
                }
                return null;
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string root = Root;
            if (root == null || string.IsNullOrEmpty(path) || systemTypeInstance == null)
            {
                return null;
            }
            path = path.Replace('\\', '/').Trim('/');
            if (!s_cache.TryGetValue(path, out List<Object> cached))
            {
                cached = new List<Object>();
                s_cache[path] = cached;
            }
            cached.RemoveAll(o => !o);
            foreach (Object o in cached)
            {
                if (systemTypeInstance.IsInstanceOfType(o))
                {
                    return o;
                }
                if (o is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance) && go.GetComponent(systemTypeInstance) is Component c)
                {
                    return c;
                }
            }
            Object asset = LoadFile(root, path, systemTypeInstance);
            if (asset != null)
            {
                cached.Add(asset is Component comp ? comp.gameObject : asset);
            }
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string root = Root;
            if (root == null || path == null)
            {
                return new Object[0];
            }
            path = path.Replace('\\', '/').Trim('/');
            var found = new List<Object>();
            string file = Path.Combine(root, path + ".json");
            if (File.Exists(file) && !typeof(TextAsset).IsAssignableFrom(systemTypeInstance))
            {
                string json = File.ReadAllText(file);
                if (json.TrimStart().StartsWith("["))
                {
                    // A file of several assets (a sprite sheet, say): one element each.
                    using JsonDocument doc = JsonDocument.Parse(json);
                    int i = 0;
                    foreach (JsonElement e in doc.RootElement.EnumerateArray())
                    {
                        Object o = FromElement(e, systemTypeInstance, Path.GetFileName(path) + "_" + i++);
                        if (o != null)
                        {
                            found.Add(o);
                        }
                    }
                    return found.ToArray();
                }
                Object single = Load(path, systemTypeInstance);
                return single != null ? new[] { single } : new Object[0];
            }
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir))
            {
                return new Object[0];
            }
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string ext = Path.GetExtension(f);
                if (ext != ".json" && !(typeof(TextAsset).IsAssignableFrom(systemTypeInstance) && s_textExtensions.Contains(ext)))
                {
                    continue;
                }
                string key = Path.GetRelativePath(root, f).Replace('\\', '/');
                key = key.Substring(0, key.Length - ext.Length);
                Object o = Load(key, systemTypeInstance);
                if (o != null)
                {
                    found.Add(o);
                }
            }
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The request is already complete when returned, unlike the engine, where a load
            // finishes on a later frame.
            var request = new ResourceRequest { asset = Load(path, type) };
            request.Complete();
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Frees nothing and completes at once, unlike the engine, which unloads assets that
            // nothing references.
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static Object LoadFile(string root, string path, Type type)
        {
            string basePath = Path.Combine(root, path);
            if (typeof(TextAsset).IsAssignableFrom(type) || (type == typeof(Object) && !File.Exists(basePath + ".json")))
            {
                foreach (string ext in s_textExtensions)
                {
                    if (File.Exists(basePath + ext))
                    {
                        var text = new TextAsset(File.ReadAllText(basePath + ext));
                        text.name = Path.GetFileName(path);
                        return text;
                    }
                }
                return null;
            }
            string file = basePath + ".json";
            if (!File.Exists(file))
            {
                return null;
            }
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            return FromElement(doc.RootElement, type, Path.GetFileName(path));
        }

        static Object FromElement(JsonElement e, Type requested, string name)
        {
            if (e.ValueKind != JsonValueKind.Object)
            {
                return null;
            }
            if (e.TryGetProperty("name", out JsonElement assetName) && assetName.ValueKind == JsonValueKind.String)
            {
                name = assetName.GetString();
            }
            Type type = requested;
            if (e.TryGetProperty("$type", out JsonElement typeName) && typeName.ValueKind == JsonValueKind.String)
            {
                Type named = FindType(typeName.GetString());
                if (named == null)
                {
                    Debug.LogError("Resources: no type named '" + typeName.GetString() + "' for asset '" + name + "'.");
                    return null;
                }
                type = named;
            }
            if (typeof(Component).IsAssignableFrom(requested) && type == requested)
            {
                type = typeof(GameObject);
            }
            if (type == typeof(GameObject))
            {
                GameObject prefab = BuildPrefab(e, name, null);
                if (typeof(Component).IsAssignableFrom(requested))
                {
                    return prefab.GetComponent(requested);
                }
                return requested.IsInstanceOfType(prefab) ? prefab : null;
            }
            if (!requested.IsAssignableFrom(type) || type.IsAbstract || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            Object asset;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = (Object)Object.CreateRaw(type);
                SerializedDefaults.Fill(asset);
                JsonUtility.FromJsonOverwrite(e.GetRawText(), asset);
                asset.name = name;
                EngineLoop.s_scriptables.Add((ScriptableObject)asset);
                ((ScriptableObject)asset).CallCreateMessages();
                return asset;
            }
            asset = (Object)Object.CreateRaw(type);
            JsonUtility.FromJsonOverwrite(e.GetRawText(), asset);
            asset.name = name;
            return asset;
        }

        static GameObject BuildPrefab(JsonElement e, string name, Transform parent)
        {
            if (e.TryGetProperty("name", out JsonElement n) && n.ValueKind == JsonValueKind.String)
            {
                name = n.GetString();
            }
            var go = new GameObject(name, true, e.TryGetProperty("rect", out JsonElement rect) && rect.ValueKind == JsonValueKind.True);
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            if (e.TryGetProperty("active", out JsonElement active) && active.ValueKind == JsonValueKind.False)
            {
                go.SetActive(false);
            }
            if (e.TryGetProperty("tag", out JsonElement tag) && tag.ValueKind == JsonValueKind.String)
            {
                go.tag = tag.GetString();
            }
            if (e.TryGetProperty("layer", out JsonElement layer) && layer.ValueKind == JsonValueKind.Number)
            {
                go.layer = layer.GetInt32();
            }
            if (e.TryGetProperty("transform", out JsonElement t) && t.ValueKind == JsonValueKind.Object)
            {
                JsonUtility.FromJsonOverwrite(t.GetRawText(), go.transform);
            }
            if (e.TryGetProperty("components", out JsonElement components) && components.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement c in components.EnumerateArray())
                {
                    Type type = c.TryGetProperty("$type", out JsonElement tn) && tn.ValueKind == JsonValueKind.String ? FindType(tn.GetString()) : null;
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("Resources: prefab '" + name + "' names no component type " + c.GetRawText());
                        continue;
                    }
                    Component comp = go.AddComponent(type);
                    if (comp != null)
                    {
                        JsonUtility.FromJsonOverwrite(c.GetRawText(), comp);
                    }
                }
            }
            if (e.TryGetProperty("children", out JsonElement children) && children.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement c in children.EnumerateArray())
                {
                    BuildPrefab(c, "GameObject", go.transform);
                }
            }
            return go;
        }

        internal static Type FindType(string name)
        {
            lock (s_types)
            {
                if (s_types.TryGetValue(name, out Type found))
                {
                    return found;
                }
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        types = ex.Types.Where(x => x != null).ToArray();
                    }
                    found = types.FirstOrDefault(x => x.FullName == name) ?? types.FirstOrDefault(x => x.Name == name);
                    if (found != null && (found.FullName == name || found.Name == name))
                    {
                        break;
                    }
                }
                s_types[name] = found;
                return found;
            }
        }

        internal static void Reset()
        {
            s_cache.Clear();
        }
    }
}
