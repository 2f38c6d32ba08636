/*
 * Boolean as an enum: False is 0 and True is 1, matching the usual bool mapping.
 */
namespace IFSCL
{
	public enum BoolConfig
	{
		False,
		True
	}
}
