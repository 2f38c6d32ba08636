// Stand-in for Odin Inspector's Sirenix.OdinInspector.BoxGroupAttribute: groups members in a box (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class BoxGroupAttribute : Attribute
    {
        public BoxGroupAttribute(string group)
        {
        }
    }
}
