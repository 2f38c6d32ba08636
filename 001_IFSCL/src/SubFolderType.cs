// The game's SubFolderType values, as the code names them.
namespace IFSCL
{
    public enum SubFolderType
    {
        none,
        vPack,
        miscellaneous,
    }
}
