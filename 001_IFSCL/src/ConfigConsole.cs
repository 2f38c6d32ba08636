// The game's ConfigConsole values, as the code names them.
namespace IFSCL
{
    public enum ConfigConsole
    {
        PROGRAMMING,
    }
}
