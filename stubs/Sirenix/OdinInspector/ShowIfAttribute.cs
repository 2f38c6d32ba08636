// Stand-in for Odin Inspector's Sirenix.OdinInspector.ShowIfAttribute: shows a member when a condition holds (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, bool animate = true)
        {
        }

        public ShowIfAttribute(string condition, object optionalValue, bool animate = true)
        {
        }
    }
}
