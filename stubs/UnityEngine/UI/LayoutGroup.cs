// Stand-in for Unity's UnityEngine.UI.LayoutGroup: keeps its padding; lays nothing out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }
}
