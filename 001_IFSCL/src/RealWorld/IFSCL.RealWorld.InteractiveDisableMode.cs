/*
 * Three modes; None = 0 is the default, and DisableWithComponent is 2.
 */
namespace IFSCL.RealWorld
{
    public enum InteractiveDisableMode { None, Disable, DisableWithComponent }
}
