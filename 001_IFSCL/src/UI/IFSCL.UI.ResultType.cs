/*
 * Neutral = 0 is the default, then Win = 1 and Fail = 2.
 */
namespace IFSCL.UI
{
    public enum ResultType { Neutral, Win, Fail }
}
