// The game's LastDevirtType values, as the code names them.
namespace IFSCL
{
    public enum LastDevirtType
    {
        none,
        manualOrRttp,
        frontOrMonster,
    }
}
