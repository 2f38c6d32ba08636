// Stand-in for Unity's UnityEngine.AnimationClip: a named clip with a length; holds no curves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
}
