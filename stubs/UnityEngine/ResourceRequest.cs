// Stand-in for the game engine's UnityEngine.ResourceRequest: the result of Resources.LoadAsync (done at once).
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
