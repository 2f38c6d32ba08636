/*
 * Mirrors FadeStep's values 0 to 2 in a distinct type; converting needs a cast.
 */
namespace IFSCL
{
	public enum FadingStatus
	{
		none,
		fadeIn,
		fadeOut
	}
}
