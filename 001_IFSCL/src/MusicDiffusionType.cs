// The game's MusicDiffusionType values, as the code names them.
namespace IFSCL
{
    public enum MusicDiffusionType
    {
        diegetic,
        nowhere,
    }
}
