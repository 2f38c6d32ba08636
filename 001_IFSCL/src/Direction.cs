/*
 * Four direction values numbered 0 to 3; bas is first and the default.
 */
namespace IFSCL
{
	public enum Direction
	{
		bas,
		haut,
		droite,
		gauche
	}
}
