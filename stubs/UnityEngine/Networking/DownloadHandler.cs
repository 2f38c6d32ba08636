// Stand-in for Unity's UnityEngine.Networking.DownloadHandler: keeps the bytes a request received.
using System.Text;

namespace UnityEngine.Networking
{
    public abstract class DownloadHandler
    {
        public byte[] data { get; private set; }
        public string text => data != null ? Encoding.UTF8.GetString(data) : null;
        public bool isDone { get; private set; }
        public string error { get; protected set; }

        internal string sourceUrl;

        internal void Receive(byte[] bytes, string url)
        {
            data = bytes;
            sourceUrl = url;
        }

        /// <summary>Turns the bytes into the handler's content once the request succeeded; false when they cannot be read.</summary>
        internal virtual bool Process()
        {
            isDone = true;
            return true;
        }
    }
}
