// Stand-in for Unity's UnityEngine.CameraClearFlags (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }
}
