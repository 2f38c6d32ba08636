/*
 * Declares a Territoire subclass that adds no members and inherits everything unchanged.
 */
namespace IFSCL.VirtualWorld
{
	public class TerritoireCortex : Territoire
    {
	}
}
