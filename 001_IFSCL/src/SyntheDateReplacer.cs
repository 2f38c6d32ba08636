// The game's SyntheDateReplacer values, as the code names them.
namespace IFSCL
{
    public enum SyntheDateReplacer
    {
        None,
    }
}
