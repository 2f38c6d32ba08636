using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// The voice lines' track of a cutscene: bound to the exchange manager like the subtitle track,
    /// and muted or not with the subtitles setting.
    /// </summary>
    [TrackColor(0.6f, 0.2f, 1f)]
    public class VoiceSwitcherTrack : TrackAsset
    {
    }
}
