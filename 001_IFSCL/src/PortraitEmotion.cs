// The game's PortraitEmotion values, as the code names them.
namespace IFSCL
{
    public enum PortraitEmotion
    {
        none,
        auto,
    }
}
