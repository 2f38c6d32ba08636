// The game's ForceFieldState values, as the code names them.
namespace IFSCL
{
    public enum ForceFieldState
    {
        powered,
        disabled,
    }
}
