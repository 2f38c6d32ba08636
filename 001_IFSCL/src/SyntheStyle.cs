// The game's SyntheStyle values, as the code names them.
namespace IFSCL
{
    public enum SyntheStyle
    {
        SHOW_INSTANTLY,
    }
}
