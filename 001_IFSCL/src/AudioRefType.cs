/*
 * Three audio reference kinds; music is 0, so the default is music.
 */
namespace IFSCL
{
	public enum AudioRefType
	{
		music,
		realSFX,
		ui
	}
}
