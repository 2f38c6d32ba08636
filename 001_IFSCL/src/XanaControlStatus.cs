// The game's XanaControlStatus values, as the code names them.
namespace IFSCL
{
    public enum XanaControlStatus
    {
        None,
        Definitive,
        Temporary,
        /// <summary>
        /// NONE is an alias of None with value 0, so implicit numbering restarts after it. Freed
        /// takes 1 like Definitive, and Inactive takes 2 like Temporary, so comparisons or switches
        /// on these values cannot tell such pairs apart.
        /// </summary>
        NONE = None,
        Freed,
        Inactive,
        Normal,
        Xana,
        controlled,
        idle,
        possessed,
        NEUTRALISE,
        mine,
        NOT_CONTROLED,
        guerrier,
        inNecessaryFile,
        LWBroken,
        ROBOT,
        eliza,
        destroyed,
        IN_DEVIRT,
        isDecorruptFromTower,
        lyoko_scanMonitoring,
        xanafied,
        behaviourIncoherence,
        boss,
        CONTROLME_confrimedEW,
        scanIsNormallyBlocked,
        dead,
        BOTH,
        livingDoll,
        TRANSFER,
    }
}
