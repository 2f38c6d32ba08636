// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult: one hit of a UI raycast.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
