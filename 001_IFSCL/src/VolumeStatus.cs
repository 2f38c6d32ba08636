// The game's VolumeStatus values, as the code names them.
namespace IFSCL
{
    public enum VolumeStatus
    {
        isOut,
        isIn,
        isFadingIn,
        isFadingOut,
    }
}
