/*
 * Declares a pink Timeline track that holds only ExchangeSwitcherClip clips and binds to a
 * SubtitleBanner.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [TrackClipType(typeof(ExchangeSwitcherClip))]
    [TrackBindingType(typeof(SubtitleBanner))]
    [TrackColor(1, 0.2f, 0.6f)]
    [System.Serializable]
    public class ExchangeSwitcherTrack : TrackAsset
    {
        public string RECAP = "";

        public override void GatherProperties(PlayableDirector director, IPropertyCollector driver)
        {
            // Only the base properties are gathered, so nothing extra is registered.
            base.GatherProperties(director, driver);
        }
    }
}
