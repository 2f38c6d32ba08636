// Stand-in for the game engine's UnityEngine.Space: the frame a Transform move or turn is given in.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1,
    }
}
