/*
 * Fade looks numbered 0 to 4; None is 0 and the default.
 */
namespace IFSCL
{
	public enum FadeType
	{
		None,
		Dark,
		White,
		EyeCatch_Player,
		EyeCatch_YumiS3
	}
}
