namespace IFSCL
{
	/// <summary>
	/// none is 0, so an unset marker reads as none. Any value stored as an integer depends on this
	/// order, so append new markers after scyphozoaCanBeReused.
	/// </summary>
	public enum AgendaTimeMarkerType
	{
		none,
		xanaCanReattack,
		buildEnds,
		lwRecoverEnds,
		lwTiredEnds,
		lwExhaustedEnds,
		megascanRecompiled,
		rebootRecompiled,
		programInstalled,
		programBurned,
		hyperscanEnds,
		fenlerenRecompiled,
		overbikeRecompiled,
		overboardRecompiled,
		overwingRecompiled,
		guardianCanBeReused,
		lwXanafiedReuse,
		xanaCanReattackBefore,
		xanaCanReattackAfter,
		netcontrolRecompiled,
		xanaIsAttacking,
		scyphozoaCanBeReused,
		// End of a costume extrapolation, which PrgCostumeExtrapolator marks on the agenda, written from its caller (helper progA).
		costumeExtrapolated,
		// End of the kernel update, which KernelUpdater marks on the agenda, written from its caller (helper src).
		kernelUpdated
	}
}
