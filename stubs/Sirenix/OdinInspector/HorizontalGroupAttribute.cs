// Stand-in for Odin Inspector's Sirenix.OdinInspector.HorizontalGroupAttribute: lays members side by side (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class HorizontalGroupAttribute : Attribute
    {
        public HorizontalGroupAttribute(string group)
        {
        }
    }
}
