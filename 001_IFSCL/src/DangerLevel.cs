/*
 * Danger levels; none is 0, dangerLevel_N is N+1 for N from 0 to 3, so dangerLevel_2 is 3, and the
 * suffixed variants take 5 to 10.
 */
namespace IFSCL
{
	public enum DangerLevel
	{
		none,
		dangerLevel_0,
		dangerLevel_1,
		dangerLevel_2,
		dangerLevel_3,
		dangerLevel_0_carthage,
		dangerLevel_0_replika,
		dangerLevel_0_digitalSea,
		dangerLevel_1_replika,
		dangerLevel_2_replika,
		dangerLevel_3_replika
	}
}
