// The game's TooltipColor values, as the code names them.
namespace IFSCL
{
    public enum TooltipColor
    {
        blue,
        red,
        green,
        yellow,
        brown,
        orange,
        cyan,
        white,
        purple,
        pink,
        olive,
    }
}
