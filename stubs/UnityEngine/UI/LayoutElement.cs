// Stand-in for Unity's UnityEngine.UI.LayoutElement: keeps whether layouts ignore it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout { get; set; }
    }
}
