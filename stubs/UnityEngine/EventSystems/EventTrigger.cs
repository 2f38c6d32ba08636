// Stand-in for Unity's UnityEngine.EventSystems.EventTrigger: the component that passes UI events to callbacks set up in the
// editor; no part adds callbacks to it, so it holds none.
namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour
    {
    }
}
