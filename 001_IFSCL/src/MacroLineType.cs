// The game's MacroLineType values, as the code names them.
namespace IFSCL
{
    public enum MacroLineType
    {
        main,
        block,
        simulation,
    }
}
