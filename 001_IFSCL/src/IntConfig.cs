/*
 * Five options whose names match their values: _0 is 0 through _4 is 4.
 */
namespace IFSCL
{
	public enum IntConfig
	{
		_0,
		_1,
		_2,
		_3,
		_4
	}
}
