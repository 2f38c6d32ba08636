// Stand-in for Unity's UnityEngine.Shader: a named shader; Find gives the shader of that name, PropertyToID
// stable ids, and the global keywords are kept; compiles nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> Found = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> Ids = new Dictionary<string, int>();
        private static readonly List<string> IdNames = new List<string>();
        private static readonly HashSet<string> GlobalKeywords = new HashSet<string>();

        public Shader()
        {
        }

        private Shader(string shaderName)
        {
            name = shaderName;
        }

        /// <summary>
        /// Fixed at 2000 for every shader, where Unity gives the queue the shader itself declares.
        /// </summary>
        public int renderQueue => 2000;

        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            lock (Found)
            {
                // Any non-null name gives a shader, made on first use and then kept, unlike Unity,
                // which gives null for a shader it can't find.
                if (!Found.TryGetValue(name, out Shader shader))
                {
                    shader = new Shader(name);
                    Found[name] = shader;
                }
                return shader;
            }
        }

        public static int PropertyToID(string name)
        {
            lock (Ids)
            {
                if (!Ids.TryGetValue(name ?? string.Empty, out int id))
                {
                    id = IdNames.Count + 1;
                    Ids[name ?? string.Empty] = id;
                    IdNames.Add(name ?? string.Empty);
                }
                return id;
            }
        }

        internal static string IdToName(int id)
        {
            lock (Ids)
            {
                return id >= 1 && id <= IdNames.Count ? IdNames[id - 1] : null;
            }
        }

        public static void EnableKeyword(string keyword)
        {
            GlobalKeywords.Add(keyword);
        }

        public static void DisableKeyword(string keyword)
        {
            GlobalKeywords.Remove(keyword);
        }

    }
}
