/*
 * Maps a playback word, given in English or French spellings, to a PlaybackActions value. Matching
 * is exact and case-sensitive, so "Play" or " play" falls through to none.
 */
namespace IFSCL.Programs
{
    public partial class PlaybackCMD
    {
        /// <summary>
        /// Returns the corresponding playback action from the one get in explorer
        /// </summary>
        public static PlaybackActions GetFromCMD(string playback)
        {
            switch (playback)
            {
                case "play":
                case "lecture":
                    return PlaybackActions.play;
                case "pause":
                    return PlaybackActions.pause;
                // A trailing "x" selects the fast variant: "fwdx" gives fastforward, while "fwd"
                // gives forwards.
                case "fwdx":
                case "forwardx":
                case "forwardsx":
                case "avancerx":
                    return PlaybackActions.fastforward;
                case "rwdx":
                case "rewindx":
                case "backwardx":
                case "backwardsx":
                case "reculerx":
                    return PlaybackActions.fastbackward;
                case "fwd":
                case "forward":
                case "forwards":
                case "avancer":
                    return PlaybackActions.forwards;
                case "rwd":
                case "rewind":
                case "backward":
                case "backwards":
                case "reculer":
                    return PlaybackActions.backwards;
                // Any unmatched word, including an empty string or null, returns none instead of
                // throwing, so callers must check for none.
                default:
                    return PlaybackActions.none;
            }
        }
    }
}
