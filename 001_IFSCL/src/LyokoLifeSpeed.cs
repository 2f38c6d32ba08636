// The game's LyokoLifeSpeed values, as the code names them.
namespace IFSCL
{
    public enum LyokoLifeSpeed
    {
        veryslow,
        slow,
        normal,
        uberslow,
        fast,
        veryfast,
        uberfast,
    }
}
