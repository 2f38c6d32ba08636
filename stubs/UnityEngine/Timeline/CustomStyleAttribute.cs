// Stand-in for Unity's UnityEngine.Timeline.CustomStyleAttribute: a marker's editor style name.
using System;

namespace UnityEngine.Timeline
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomStyleAttribute : Attribute
    {
        public CustomStyleAttribute(string ussStyle)
        {
        }
    }
}
