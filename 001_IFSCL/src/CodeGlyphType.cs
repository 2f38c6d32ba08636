// The game's CodeGlyphType values, as the code names them.
namespace IFSCL
{
    public enum CodeGlyphType
    {
        none,
        ilas,
        ceres,
        orime,
        erebos,
        namero,
        Empty,
    }
}
