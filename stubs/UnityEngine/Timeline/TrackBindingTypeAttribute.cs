// Stand-in for Unity's UnityEngine.Timeline.TrackBindingTypeAttribute: the object type a track binds to.
using System;

namespace UnityEngine.Timeline
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TrackBindingTypeAttribute : Attribute
    {
        public TrackBindingTypeAttribute(Type type)
        {
        }
    }
}
