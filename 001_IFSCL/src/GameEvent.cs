/*
 * Game event kinds with none at 0, then 39 events from xanaTowerDeactivated (1) to
 * allGlitchesFound (39), each numbered by its position in the list.
 */
namespace IFSCL
{
	public enum GameEvent
	{
		none,
		xanaTowerDeactivated,
		onlyRttpAlert_And_NoMonster,
		rttpTurningWhite,
		start,
		itemPosessed,
		crisisTowerStarted,
		contractSigned,
		objectiveCompleted,
		damLabDoorOpened,
		/// <summary>
		/// itemNotPosessed is 10, not next to itemPosessed (5), because values follow declaration
		/// order rather than pairing.
		/// </summary>
		itemNotPosessed,
		scanographeRepaired,
		scanographeDamaged,
		softwareStatus,
		LgHealthScan,
		lgDevirt,
		lgVirt,
		lgLost,
		lgOnSpecificSector,
		scStatusWorking,
		lgWakeUp,
		newCircuitsConfig,
		circuitsConfigConfirmed,
		gmapAutobusFound_LP,
		onInsideLocation,
		onExitHolovisSequence,
		onOutsideLocation,
		lgOutsideTower,
		lgIsTargetingTower,
		lgIsBattling,
		lgInsideTower,
		onExitShopSequence,
		onUsingScPupitre,
		lgRetrievingDataIn,
		lgDevirtAndOutScanner,
		xanaTowerAnalyzed,
		bookStudied,
		studySessionStarted,
		codeSessionEnded,
		allGlitchesFound
	}
}
