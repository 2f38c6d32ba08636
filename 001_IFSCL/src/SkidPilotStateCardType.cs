// The game's SkidPilotStateCardType values, as the code names them.
namespace IFSCL
{
    public enum SkidPilotStateCardType
    {
        unconscious,
        translated,
    }
}
