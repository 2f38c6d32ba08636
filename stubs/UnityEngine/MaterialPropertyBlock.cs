// Stand-in for Unity's UnityEngine.MaterialPropertyBlock: keeps the property values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class MaterialPropertyBlock
    {
        /// <summary>
        /// This holds only textures. Unity's block also holds floats, vectors and colors.
        /// </summary>
        internal readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();

        public void SetTexture(string name, Texture value) => textures[Shader.PropertyToID(name)] = value;

        public void SetTexture(int nameID, Texture value) => textures[nameID] = value;

        public Texture GetTexture(string name) => textures.TryGetValue(Shader.PropertyToID(name), out Texture t) ? t : null;

        public void Clear() => textures.Clear();

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            textures.Clear();
            foreach (KeyValuePair<int, Texture> pair in other.textures)
            {
                textures[pair.Key] = pair.Value;
            }
        }
    }
}
