// Stand-in for Odin Inspector's Sirenix.OdinInspector.TitleAttribute: a title above a member (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TitleAttribute : Attribute
    {
        public TitleAlignments TitleAlignment;

        public TitleAttribute(string title)
        {
        }
    }
}
