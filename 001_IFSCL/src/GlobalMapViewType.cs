/*
 * Global map views numbered 0 to 9; none is 0 and the default.
 */
namespace IFSCL
{
	public enum GlobalMapViewType
	{
		none,
		overall,
		phone,
		kadic,
		woods,
		hermitage,
		ishihouse,
		nuclearPowerPlant,
		petroChemicalPlant,
		factory
	}
}
