using UnityEngine;
using UnityEngine.Video;

namespace IFSCL.Programs
{
    [CreateAssetMenu(fileName = "VideoWebm Video File", menuName = "Evdevo/VideoWebm Video File")]
    public class VideoWebmItem : ScriptableObject
    {
        /// <summary>
        /// The video carries a separate audio track per language.
        /// </summary>
        public VideoClip videoClip;
        public AudioClip trackFR;
        public AudioClip trackEN;
    }
}
