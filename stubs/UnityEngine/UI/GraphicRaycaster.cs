// Stand-in for Unity's UnityEngine.UI.GraphicRaycaster: the component that lets a canvas be clicked; nothing is drawn, so it
// finds nothing under the pointer.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
    }
}
