// Stand-in for the game engine's UnityEngine.SerializeField: marks a private field as serialized (Instantiate and JsonUtility copy it).
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
