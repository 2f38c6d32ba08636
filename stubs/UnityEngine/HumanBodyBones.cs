// Stand-in for Unity's UnityEngine.HumanBodyBones (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum HumanBodyBones
    {
        RightUpperLeg = 2,
        Chest = 8,
        Neck = 9,
        Head = 10,
        LeftShoulder = 11,
        LeftToes = 19,
        RightEye = 22,
        LeftMiddleDistal = 32,
    }
}
