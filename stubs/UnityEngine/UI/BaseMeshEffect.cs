// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect: base of the effects that change a graphic's mesh; changes nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
    }
}
