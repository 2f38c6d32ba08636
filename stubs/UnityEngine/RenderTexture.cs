// Stand-in for Unity's UnityEngine.RenderTexture: keeps its size and depth; nothing renders into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }

        public bool isPowerOfTwo { get; set; }

        public void Release()
        {
        }

        public void DiscardContents()
        {
        }
    }
}
