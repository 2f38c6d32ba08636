// Stand-in for Unity's UnityEngine.AnimatorUpdateMode (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2,
    }
}
