/*
 * Game balance kinds; none is 0, the rest run from scyphozoaMemoryChangeSpeed (1) to
 * watchingMatchGapRequest (12).
 */
namespace IFSCL
{
	public enum GameBalanceType
	{
		none,
		scyphozoaMemoryChangeSpeed,
		scyphozoaDrainSpeed,
		guardianHpRemovalPer3Sec,
		guardianHpRemovalTickSpeed,
		xanaKnockedOutDuration,
		networkSlowdownDuration,
		studySessionInspirationCost,
		codeSessionInspirationCost,
		watchingMatchInspirationGain,
		studySessionUnitGapRequest,
		codeSessionUnitGapRequest,
		watchingMatchGapRequest
	}
}
