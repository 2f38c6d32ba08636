// The game's ScannerIndivType values, as the code names them.
namespace IFSCL
{
    /// <summary>
    /// Member order sets the integer values: none is 0, and each member after it adds one, up to
    /// retourProg at 18.
    /// </summary>
    public enum ScannerIndivType
    {
        /// <summary>
        /// 0 is also the value of any field of this type left at its default.
        /// </summary>
        none,
        virtualBuildSim,
        scanMultiAgent,
        clonageSim,
        SpecificCD_Mal,
        pntAndSplashdown,
        SpecificCD_Dup,
        Controle_mineur,
        Active2,
        piracyRun,
        piracyVault,
        scanHoverPassengerScan,
        emulationVirtuelle,
        identification,
        fracture,
        navskid,
        scanLyoSnow,
        scanIceCalm,
        retourProg,
    }
}
