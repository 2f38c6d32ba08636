/*
 * List filters: none = 0, then up/down pairs for alphaB and foundMostRecent.
 */
namespace IFSCL.RealWorld
{
    public enum ListFilterType { none, alphaB_down, alphaB_up, foundMostRecent_up, foundMostRecent_down }
}
