/*
 * Timeline track that holds QuestionSwitcherClip items and binds a QuestionBanner. It uses the
 * default mixer and gathers only the base properties.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [TrackColor(1,0.7f,0.5f)]
    [TrackClipType(typeof(QuestionSwitcherClip))]
    [TrackBindingType(typeof(QuestionBanner))]
    public class QuestionSwitcherTrack : TrackAsset
    {
        public override void GatherProperties(PlayableDirector director, IPropertyCollector driver)
        {
            base.GatherProperties(director, driver);
        }
    }
}
