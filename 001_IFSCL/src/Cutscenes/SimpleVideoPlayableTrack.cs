using System;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Timeline track of a cutscene that shows a rendered video (the Earth renders "RenderEarthS3"
    /// and "RenderGreyEarthS3"); CutsceneTrackBindings mutes one of the two by the grey story flag.
    /// Written from that caller.
    /// </summary>
    [Serializable]
    public class SimpleVideoPlayableTrack : TrackAsset
    {
    }
}
