/*
 * Two origins, with no none member, so classicRepair = 0 is the default.
 */
namespace IFSCL.VirtualWorld
{
    public enum RepairOrigin { classicRepair, lostOrXanafied }
}
