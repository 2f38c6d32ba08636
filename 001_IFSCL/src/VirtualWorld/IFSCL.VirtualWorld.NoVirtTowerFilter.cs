/*
 * Filters: xanaTower = 0 is the default, and towerWithFow is 2.
 */
namespace IFSCL.VirtualWorld
{
    public enum NoVirtTowerFilter { xanaTower, xanaTowerWithoutFow, towerWithFow}
}
