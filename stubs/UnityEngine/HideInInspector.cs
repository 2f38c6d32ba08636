// Stand-in for the game engine's UnityEngine.HideInInspector: an inspector hint; no effect here.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute
    {
    }
}
