/*
 * Continent kinds plus space; none is 0 and the default, space is 8, the last value.
 */
namespace IFSCL
{
	public enum Continent
	{
		none,
		europe,
		africa,
		northamerica,
		southamerica,
		antarctica,
		oceania,
		asia,
		space
	}
}
