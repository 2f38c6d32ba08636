// Stand-in for Unity's UnityEngine.Video.VideoClip: a named clip with its length and frame rate; holds no frames.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; }

        public double frameRate { get; set; } = 30d;
    }
}
