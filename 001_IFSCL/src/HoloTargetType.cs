/*
 * Five holo target kinds; none is 0 and the default.
 */
namespace IFSCL
{
	public enum HoloTargetType
	{
		none,
		map,
		carthage,
		web,
		skid
	}
}
