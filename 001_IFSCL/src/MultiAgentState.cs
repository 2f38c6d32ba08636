// The game's MultiAgentState values, as the code names them.
namespace IFSCL
{
    public enum MultiAgentState
    {
        none,
        transfered,
        scanned,
        transfering,
        scanning,
        virt,
    }
}
