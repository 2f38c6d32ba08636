// The game's ProgramLangage values, as the code names them.
namespace IFSCL
{
    public enum ProgramLangage
    {
        fortron,
        jadeviper,
    }
}
