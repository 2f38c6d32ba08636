// The game's EnergyTargetType values, as the code names them.
namespace IFSCL.Programs
{
    public enum EnergyTargetType
    {
        skidbladnir,
        tower,
    }
}
