// Stand-in for Unity's UnityEngine.UI.RectMask2D: a rectangular mask; clips nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour
    {
    }
}
