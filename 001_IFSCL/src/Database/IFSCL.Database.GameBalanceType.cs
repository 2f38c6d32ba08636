/*
 * Keys for game-balance values; each member's integer is its declared position, starting at none =
 * 0.
 */
namespace IFSCL.Database
{
    public enum GameBalanceType
    {
        /// <summary>
        /// As the first member, none is the value of any unset GameBalanceType; appending keeps
        /// existing values, but inserting renumbers every later key.
        /// </summary>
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
        watchingMatchGapRequest,
        nethackDuration,
        frontierErasingSpeed,
        completeTurnBeforeAtkVehicule,
        enemyPolymorphingCost,
        skidTimeToFinalizeUntilBreak,
        translationTimeBoost,
        mazeDuration,
        scDamagesIncrease,
        swarmAssaultEveryXMin,
        skidAssaultDamagePerSecond,
        codeLiberator
    }
}
