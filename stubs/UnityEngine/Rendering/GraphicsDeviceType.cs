// Stand-in for the game engine's UnityEngine.Rendering.GraphicsDeviceType: the stand-in has no graphics device (Null).
namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Direct3D11 = 2,
        Null = 4,
        OpenGLCore = 17,
        Direct3D12 = 18,
        Vulkan = 21,
        Metal = 16,
    }
}
