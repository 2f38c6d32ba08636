/*
 * Game modes; None is 0 and the zero default, then Custom and Story.
 */
namespace IFSCL
{
	public enum GameMode
	{
		None,
		Custom,
		Story
	}
}
