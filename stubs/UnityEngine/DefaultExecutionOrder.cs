// Stand-in for the game engine's UnityEngine.DefaultExecutionOrder: EngineLoop calls the scripts' messages in this order (lowest first).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order)
        {
            this.order = order;
        }

        public int order { get; }
    }
}
