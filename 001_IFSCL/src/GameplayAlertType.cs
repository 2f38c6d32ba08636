/*
 * Gameplay alert kinds, with none at 0 and 28 alerts up to useRttpMeteor (28). Values are
 * declaration positions, so reordering changes each moved member's number.
 */
namespace IFSCL
{
	public enum GameplayAlertType
	{
		none,
		crisisLockdown,
		devirtLw,
		saveFrontierLw,
		useRttp,
		defendCore,
		defendSkid,
		deactivateLyokoTower,
		repairSc,
		aelitaEvenSaferTower,
		defendSkidScyphozoa,
		defendSkidCytato,
		sectorBeingDestroyed,
		lwStuckInScanner,
		issueOn5thSector,
		findScrambledNavskid,
		stabilizeLwHealth,
		surviveAssaults,
		protectDiaryDecypher,
		aelitaSafeTower,
		incompleteDna,
		aelitaTempXanafied,
		defendCoreAnthozoa,
		deactivateReplikaTower,
		escapeSkidFromWorld,
		lwInMaze,
		defendSkidReplika,
		completeLyokoMissionNoATK,
		useRttpMeteor
	}
}
