// Stand-in for Unity's UnityEngine.UI.Mask: a mask over its children; clips nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
    }
}
