// Stand-in for the game engine's UnityEngine.DisallowMultipleComponent: AddComponent of a second one gives null.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
