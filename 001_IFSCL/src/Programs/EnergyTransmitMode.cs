// The game's EnergyTransmitMode values, as the code names them.
namespace IFSCL.Programs
{
    public enum EnergyTransmitMode
    {
        solo,
        combine,
        down,
        direct,
    }
}
