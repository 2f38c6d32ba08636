/*
 * TrackTypeTag values: none = 0, then three track kinds numbered 1 to 3.
 */
namespace IFSCL
{
    public enum TrackTypeTag { none, activationTrack, animationTrack, controlTrack }
}
