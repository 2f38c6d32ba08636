/*
 * CD action kinds; none is 0 and the default, then burning through launching.
 */
namespace IFSCL
{
	public enum CdAction
	{
		none,
		burning,
		installing,
		playing,
		launching
	}
}
