// Stand-in for the SpriteColorFX package's SpriteColorHelper: the names of the shader properties that its
// colour-ramp and colour-shift components set on their materials (the stand-in Material keeps the values).
namespace SpriteColorFX
{
    public static class SpriteColorHelper
    {
        public const string ShaderStrengthParam = "_Strength";
        public const string ShaderGammaCorrectParam = "_GammaCorrect";
        public const string ShaderUVScrollParam = "_UVScroll";
        public const string ShaderInvertLumParam = "_InvertLum";
        public const string ShaderLumRangeMinParam = "_LumRangeMin";
        public const string ShaderLumRangeMaxParam = "_LumRangeMax";
        public const string ShaderRampIdxParam = "_RampIdx";
        public const string ShaderRampMaskTex = "_RampMaskTex";
        public const string ShaderRampRedIdx = "_RampRedIdx";
        public const string ShaderRampGreenIdx = "_RampGreenIdx";
        public const string ShaderRampBlueIdx = "_RampBlueIdx";
    }
}
