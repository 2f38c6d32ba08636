/*
 * Nine Antarctica entries, numbered 0 (greenwich) to 8 (prydzBay) in declared order.
 */
namespace IFSCL
{
	public enum AntarcticaCountries
	{
		greenwich,
		dronningMaudLand,
		vostok,
		victoriaLand,
		terraAdelie,
		georgeVLand,
		thwaitesGlacier,
		lambertRift,
		prydzBay
	}
}
