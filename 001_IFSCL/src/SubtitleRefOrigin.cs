// The game's SubtitleRefOrigin values, as the code names them.
namespace IFSCL
{
    public enum SubtitleRefOrigin
    {
        GameScene,
    }
}
