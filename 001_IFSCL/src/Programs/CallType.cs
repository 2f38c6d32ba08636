// The game's CallType values, as the code names them.
namespace IFSCL.Programs
{
    public enum CallType
    {
        none,
        hello,
        bye,
        sleep,
        byeBored,
        awake,
    }
}
