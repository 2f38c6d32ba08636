/*
 * Four card kinds; regular is 0 and therefore the default value.
 */
namespace IFSCL
{
	public enum CardType
	{
		regular,
		scanOnly,
		battle,
		battleReplika
	}
}
