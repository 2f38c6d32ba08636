/*
 * Damage grades numbered in declared order, none = 0 through max = 4.
 */
namespace IFSCL.Database
{
    public enum DamageType { none, low, mid, high, max }
}
