// Stand-in for Unity's UnityEngine.AnimationCurve: keeps its keys (sorted by time) and wrap modes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationCurve
    {
        private readonly List<Keyframe> list = new List<Keyframe>();

        public Keyframe[] keys
        {
            get => list.ToArray();
            set
            {
                list.Clear();
                if (value != null)
                {
                    list.AddRange(value);
                }
                list.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;

        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;
    }
}
