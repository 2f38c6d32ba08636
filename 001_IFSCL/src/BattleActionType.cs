/*
 * Four battle action kinds; none is 0, so an unset field reads as none.
 */
namespace IFSCL
{
	public enum BattleActionType
	{
		none,
		offensive,
		defensive,
		charging
	}
}
