// Stand-in for Unity's UnityEngine.Networking.DownloadHandlerBuffer: keeps the received bytes and text.
namespace UnityEngine.Networking
{
    public class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
