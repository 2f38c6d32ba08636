/*
 * Four button targets numbered 0 to 3; transfMove is the zero default.
 */
namespace IFSCL
{
	public enum BtnTransfTarget
	{
		transfMove,
		scanners,
		link,
		connexionLyoko
	}
}
