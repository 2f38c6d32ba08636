// The game's RvColorType values, as the code names them.
namespace IFSCL
{
    public enum RvColorType
    {
        none,
        grey,
        blue,
        green,
        orange,
        purple,
        red,
        yellow,
        white,
        pink,
        black,
        doubleOrange,
        doubleBlue,
        done,
    }
}
