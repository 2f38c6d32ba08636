// Stand-in for Unity's UnityEngine.AnimatorCullingMode (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2,
    }
}
