// The game's PortraitCostume values, as the code names them.
namespace IFSCL.Cutscenes
{
    public enum PortraitCostume
    {
        none,
        auto,
        earthS3,
        future,
        past,
        bath,
        earthS4,
    }
}
