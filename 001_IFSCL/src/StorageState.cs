// The game's StorageState values, as the code names them.
namespace IFSCL
{
    public enum StorageState
    {
        none,
        NONE = none,
        EMPTY,
        WRITTEN,
    }
}
