// The game's TeleportSound values, as the code names them.
namespace IFSCL
{
    public enum TeleportSound
    {
        none,
        shimmer,
        metalDoor,
        commonDoor,
        alreadyItemSound,
        footsteps,
    }
}
