/*
 * Option groups; none = 0 is the default, unassigned group.
 */
namespace IFSCL.Database
{
    public enum GameOptionGroup
    {
        none,
        gmapAtk,
        labAtk,
        labAtkWIP,
        hasSubSelector
    }
}
