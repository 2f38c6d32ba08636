/*
 * Detranslation kinds; NONE is 0, then MANUAL (1) through COUNTDOWN_LIMIT (5).
 */
namespace IFSCL
{
	public enum DetranslationType
	{
		NONE,
		MANUAL,
		DEATH_IN_FACTORY,
		SKID_UNDOCK,
		SKID_DESTROYED,
		COUNTDOWN_LIMIT
	}
}
