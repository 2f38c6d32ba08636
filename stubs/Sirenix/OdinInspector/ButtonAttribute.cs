// Stand-in for Odin Inspector's Sirenix.OdinInspector.ButtonAttribute: shows a method as a button (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonAttribute : Attribute
    {
        public ButtonAttribute(string name)
        {
        }

        public ButtonAttribute(string name, ButtonSizes buttonSize)
        {
        }
    }
}
