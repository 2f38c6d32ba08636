/*
 * Nine comparer kinds for custom games, minEarthAttack at 0 to startAttackNoConnexion at 8.
 */
namespace IFSCL
{
	public enum CustomGameComparer
	{
		minEarthAttack,
		hopperAelita,
		aelitaLyoko,
		aelitaMonoscan,
		skidChallengeBuild,
		lyokoChallengeBuild,
		decypherDiaryChallenge,
		skidMaterCodes,
		startAttackNoConnexion
	}
}
