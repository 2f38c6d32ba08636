// Stand-in for Odin Inspector's Sirenix.OdinInspector.TabGroupAttribute: puts members on a tab (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TabGroupAttribute : Attribute
    {
        public TabGroupAttribute(string group, string tab, bool useFixedHeight = false, float order = 0f)
        {
        }
    }
}
