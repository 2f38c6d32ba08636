// Stand-in for Unity's UnityEngine.Texture: keeps size and sampling settings; uploads nothing.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;

        public float mipMapBias { get; set; }
    }
}
