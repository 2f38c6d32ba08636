// The game's ReplikaPathStyle values, as the code names them.
namespace IFSCL
{
    public enum ReplikaPathStyle
    {
        none,
        lockedDoor,
        unlockedDoor,
        normal,
    }
}
