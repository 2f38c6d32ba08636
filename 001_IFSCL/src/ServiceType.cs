// The game's ServiceType values, as the code names them.
namespace IFSCL
{
    public enum ServiceType
    {

    }
}
