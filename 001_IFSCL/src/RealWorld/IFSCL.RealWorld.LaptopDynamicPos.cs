/*
 * Laptop placements; there is no none member, so onSitTable = 0 is the default.
 */
namespace IFSCL.RealWorld
{
    public enum LaptopDynamicPos { onSitTable, onStandingLowWall, onSitBench , onSitFloorCrossLegs}
}
