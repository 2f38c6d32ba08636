// Stand-in for Unity's UnityEngine.CollisionFlags: what a CharacterController touched while moving.
namespace UnityEngine
{
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4,
    }
}
