/*
 * Plain sequential values, defaultCM 0 to allVirtualGrounds 7, not bit flags.
 */
namespace IFSCL.Database
{
    [System.Serializable] public enum MixedLayerMask { defaultCM, scannersCM, factoryExtCM, everythingCM, cableCM, territoireAndTowerRendering, mazeGround, allVirtualGrounds };
}
