// Stand-in for Unity's UnityEngine.Keyframe: a key of an AnimationCurve.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time { get; set; }

        public float value { get; set; }

        public float inTangent { get; set; }

        public float outTangent { get; set; }
    }
}
