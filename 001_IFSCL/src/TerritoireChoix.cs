// The game's TerritoireChoix values, as the code names them.
namespace IFSCL
{
    public enum TerritoireChoix
    {
        carthage,
        mountain,
        forest,
        desert,
        ice,
    }
}
