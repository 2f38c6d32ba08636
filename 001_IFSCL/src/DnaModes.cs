/*
 * DNA mode kinds; nothing is 0 and the default, incomplete is 7.
 */
namespace IFSCL
{
	public enum DnaModes
	{
		nothing,
		confusion,
		melange,
		bugEarthCode,
		manquant,
		fusion,
		exchange,
		incomplete
	}
}
