// Stand-in for Odin's Sirenix.OdinInspector.SerializedMonoBehaviour: a MonoBehaviour (Odin's own serialization is not kept).
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedMonoBehaviour : MonoBehaviour
    {
    }
}
