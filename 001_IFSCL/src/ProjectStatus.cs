// The game's ProjectStatus values, as the code names them.
namespace IFSCL
{
    public enum ProjectStatus
    {
        validated,
        cancelled,
        completed,
    }
}
