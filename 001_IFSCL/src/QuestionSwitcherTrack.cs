using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
namespace IFSCL
{
    /// <summary>
    /// Represents a Track object holding question switcher clips, bound to a question banner.
    /// </summary>
    [TrackClipType(typeof(QuestionSwitcherClip))]
    [TrackBindingType(typeof(QuestionBanner))]
    [TrackColor(1, 0.7f, 0.5f)]
    public class QuestionSwitcherTrack : TrackAsset
    {
        /// <summary>
        /// Only the base implementation runs, so no banner properties are registered for preview
        /// restore.
        /// </summary>
        public override void GatherProperties(PlayableDirector director, IPropertyCollector driver)
        {
            base.GatherProperties(director, driver);
        }
    }
}
