using Unity.Screenshots;
using UnityEngine;

namespace SpriteColorFX
{
    /// <summary>
    /// Order sets the integer values, so only append new palettes.
    /// </summary>
    public enum SpriteColorRampPalettes
    {
        fenlerenF,
        customPalette1,
        customPalette2,
        blue,
        customPalette3,
        RVLPgreen,
        RVLPnew
    }
    // You can create a new enum for your custom Dissolve textures     
    public enum DisolveTextureType
    {
        Burn,
        Explosion,
        Grow,
        Horizontal,
        Organic,
        Pixel,
        Plasma,
        Sphere,
        Vertical,
        Custom,
    };

    // Pixel Blend Modes are specific to the Pixel Dissolve texture and have no effect on other textures/effects
    public enum DissolvePixelOp
    {
        Solid,
        Additive,
        Subtract,
        Multiply,
        Divide,
        Darken,
        Lighten,
        Screen,
        Dodge,
        HardMix,
        Difference,
    };

    // Visual Types
    public enum DissolveShaderType
    {
        //  Standard: Dissolve Effect without any Edges
        Normal,
        //  Edge: Dissolve Effect with Color Glowing Edges
        BorderColor,
        //  TextureEdge: Dissolve Effect with Color Edges that can use a Texture as Borders
        BorderTexture,
    };
}
