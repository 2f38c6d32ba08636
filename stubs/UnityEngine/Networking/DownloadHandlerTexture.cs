// Stand-in for Unity's UnityEngine.Networking.DownloadHandlerTexture: makes a Texture2D from the received image bytes.
namespace UnityEngine.Networking
{
    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_texture;

        public Texture2D texture => m_texture;

        internal override bool Process()
        {
            base.Process();
            var tex = new Texture2D(2, 2);
            if (data == null || !tex.LoadImage(data))
            {
                error = "Failed to decode the image data";
                return false;
            }
            m_texture = tex;
            return true;
        }
    }
}
