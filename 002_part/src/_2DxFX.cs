// The effects' shared shadow switch: every _2dxFX_AL_* effect reads _2DxFX.ActiveShadow, together with its own
// AddShadow, to choose whether its renderer casts and receives shadows.
public class _2DxFX
{
    public static bool ActiveShadow = true;
}
