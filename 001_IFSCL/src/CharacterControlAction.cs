// The game's CharacterControlAction values, as the code names them.
namespace IFSCL
{
    public enum CharacterControlAction
    {
        LOOK,
        STOPLOOK,
        WALK,
        START_LOOK,
        STOP_LOOK,
    }
}
