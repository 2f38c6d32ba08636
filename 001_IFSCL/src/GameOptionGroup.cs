/*
 * Four option group kinds; none is 0 and the zero default.
 */
namespace IFSCL
{
	public enum GameOptionGroup
	{
		none,
		gmapAtk,
		labAtk,
		limitAccess
	}
}
