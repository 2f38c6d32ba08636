// The game's SupersonarStatus values, as the code names them.
namespace IFSCL
{
    public enum SupersonarStatus
    {
        empty,
        researching,
        failed,
        succeded,
        waitToLaunch,
    }
}
