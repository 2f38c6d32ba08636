/*
 * Eight battle text kinds with no none member; attackName is 0 and the default.
 */
namespace IFSCL
{
	public enum BattleTxtType
	{
		attackName,
		victoire,
		defaite,
		egalite,
		combat,
		critic,
		abandon,
		fleeFailed
	}
}
