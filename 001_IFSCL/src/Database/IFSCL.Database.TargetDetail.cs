/*
 * Target refinements: none = 0, then charging through overallWeakest = 6.
 */
namespace IFSCL.Database
{
    public enum TargetDetail { none, charging, flying, lowestHP, highestHP, overallStrongest, overallWeakest }
}
