// The game's ConfigConsoleType values, as the code names them.
namespace IFSCL
{
    public enum ConfigConsoleType
    {
        fd_mcodeinit,
        fenleren,
    }
}
