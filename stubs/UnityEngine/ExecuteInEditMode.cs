// Stand-in for the game engine's UnityEngine.ExecuteInEditMode: the script runs in the editor too; no effect in a player.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
