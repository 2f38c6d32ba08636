// The game's PupitreEvents values, as the code names them.
namespace IFSCL
{
    /// <summary>
    /// No member has an initializer, so values run from 0 for OnOpeningDiarySave to 29 for
    /// onAelitaClickTalk in declaration order; inserting or reordering members shifts the number
    /// behind every later name.
    /// </summary>
    public enum PupitreEvents
    {
        OnOpeningDiarySave,
        onSaveDiaryComplete,
        onShutdown,
        isBurningCd,
        isMonoscanScanning,
        hasMonoscanActivatedTower,
        isInstallingCd,
        isMultiagentRunning,
        isBlueRttpRunning,
        isNetHackConfigured,
        hasNetControlTarget,
        hasUsedNetControl,
        /// <summary>
        /// isNotInstallingCd is a separate member with its own value, 12, and is not derived from
        /// isInstallingCd, which is 6.
        /// </summary>
        isNotInstallingCd,
        onFdInside,
        onCdInside,
        onFdRemoved,
        onInsideScreen,
        onOutsideScreen,
        onTransfStarted,
        onLwBeingScanned,
        onVmapSelectAelita,
        onDisplayingBootScreen,
        xanaTowerLocated,
        onPupitreBoot,
        xanaTowerDeactivated,
        onOpenCdCall,
        onWindowOpen,
        onWindowCloseStarted,
        onWindowCloseComplete,
        onAelitaClickTalk,
    }
}
