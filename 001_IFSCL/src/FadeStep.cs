/*
 * Fade steps; None is 0, so an unset field reads as None.
 */
namespace IFSCL
{
	public enum FadeStep
	{
		None,
		FadingIn,
		FadingOut
	}
}
