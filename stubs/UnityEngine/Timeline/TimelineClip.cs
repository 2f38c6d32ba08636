// Stand-in for Unity's UnityEngine.Timeline.TimelineClip: a clip's place on its track and its asset.
using System;

namespace UnityEngine.Timeline
{
    [Serializable]
    public class TimelineClip
    {
        public double start { get; set; }

        public double duration { get; set; }

        public double end => start + duration;

        public string displayName { get; set; }

        public Object asset { get; set; }
    }
}
