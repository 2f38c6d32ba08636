/*
 * Editor-created asset holding French and English audio clips together with a Timeline asset.
 */
using UnityEngine;
using UnityEngine.Timeline;

namespace IFSCL.Programs
{
    [CreateAssetMenu(fileName = "Audio Item File", menuName = "Evdevo/Audio Item File")]
    public class AudioItem : ScriptableObject
    {
        public AudioClip trackFR;
        public AudioClip trackEN;
        public TimelineAsset TimelineAsset;
    }
}
