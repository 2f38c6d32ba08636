/*
 * Explicit values, none 0 to hermitage 5, survive any reordering of the members.
 */
namespace IFSCL.Programs.TryoN
{
    public enum TryNetWorldLink { none = 0, kadic = 1, factory = 2, carthage = 3, diderot = 4, hermitage = 5}
}
