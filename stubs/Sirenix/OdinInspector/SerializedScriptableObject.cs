// Stand-in for Odin's Sirenix.OdinInspector.SerializedScriptableObject: a ScriptableObject (Odin's own serialization is not kept).
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedScriptableObject : ScriptableObject
    {
    }
}
