// The game's StudyStatus values, as the code names them.
namespace IFSCL
{
    public enum StudyStatus
    {
        none,
        completed,
        started,
    }
}
