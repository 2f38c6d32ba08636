// The game's PhoneColors values, as the code names them.
namespace IFSCL
{
    public enum PhoneColors
    {
        normal,
        blocked,
        dead,
        lyoko,
    }
}
