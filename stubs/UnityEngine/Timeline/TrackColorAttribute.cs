// Stand-in for Unity's UnityEngine.Timeline.TrackColorAttribute: a track's colour in the editor (a plain attribute).
using System;

namespace UnityEngine.Timeline
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        public TrackColorAttribute(float r, float g, float b)
        {
        }
    }
}
