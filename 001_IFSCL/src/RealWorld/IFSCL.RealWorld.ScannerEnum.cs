namespace IFSCL.RealWorld
{
    // Relative to the scanner events when using the isoBar in bedroom J
    public enum ScannerEnergyAction { none, virt, devirt, diffvirt, diffvirt_or_virt_failed, exitOnOpenReactivate, scannerUnplugLost, virtCancelled} 
    /// <summary>
    /// The first member, nonewait, is 0, so an unset state reads as nonewait.
    /// </summary>
    public enum ScannerState { nonewait, transfer, scanned}
}
