/*
 * Three states: none = 0 (the default), broken = 1, resolved = 2.
 */
namespace IFSCL.Programs.TryoN
{
    public enum TryoNetState { none, broken, resolved}
}
