// The game's PlaybackActions values, as the code names them.
namespace IFSCL
{
    public enum PlaybackActions
    {
        none,
        pause,
        resume,
        stop,
        play,
        fastbackward,
        forwards,
        backwards,
        fastforward,
        next,
        unknown_17,
        unknown_neg45,
        unknown_102,
        unknown_120,
        unknown_neg54,
        unknown_39,
        slowforward,
        slowbackward,
        real,
    }
}
