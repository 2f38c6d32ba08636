// Stand-in for Unity's UnityEngine.EventSystems.PointerInputModule: base of the pointer input modules; no pointer is read, so
// no pointer has event data.
namespace UnityEngine.EventSystems
{
    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;

        protected PointerEventData GetLastPointerEventData(int id)
        {
            return null;
        }
    }
}
