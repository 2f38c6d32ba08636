// Stand-in for Unity's UnityEngine.Networking.UnityWebRequestAsyncOperation: the sending of a request, yieldable in a coroutine.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }
    }
}
