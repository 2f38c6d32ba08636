// Stand-in for Unity's UnityEngine.Rendering.Volume: keeps its profile, weight and priority; renders nothing.
namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public VolumeProfile profile { get; set; }

        public float weight { get; set; } = 1f;

        public float priority { get; set; }
    }
}
