// Stand-in for Unity's UnityEngine.Rendering.BlendOp (the values the game names, with the engine's numbers).
namespace UnityEngine.Rendering
{
    public enum BlendOp
    {
        Add = 0,
        Subtract = 1,
        ReverseSubtract = 2,
        Min = 3,
        Max = 4,
        LogicalClear = 5,
        LogicalSet = 6,
        LogicalCopy = 7,
        LogicalCopyInverted = 8,
        ColorDodge = 26,
        HSLLuminosity = 35,
    }
}
