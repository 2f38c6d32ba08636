/*
 * Costume kinds; NONE is last at 13, so the zero default is LyokoS3.
 */
namespace IFSCL
{
	public enum CostumeType
	{
		LyokoS3,
		LyokoS4,
		EarthS3,
		EarthS4,
		Sports,
		Future,
		Fiesta,
		Pyjamas,
		Past,
		ColdWar,
		Creature,
		Bath,
		PastNoJacket,
		NONE
	}
}
