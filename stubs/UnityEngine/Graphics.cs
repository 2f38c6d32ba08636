// Stand-in for Unity's UnityEngine.Graphics: nothing is drawn, so Blit copies nothing.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }
    }
}
