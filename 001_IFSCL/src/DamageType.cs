/*
 * Five damage levels numbered 0 to 4, from none to max.
 */
namespace IFSCL
{
	public enum DamageType
	{
		none,
		low,
		mid,
		high,
		max
	}
}
