// The game's ScanningStatus values, as the code names them.
namespace IFSCL
{
    public enum ScanningStatus
    {
        isNotScanning,
        isScanningSpecific,
        isScanningAny,
        scanEnded,
        Scanning,
    }
}
