/*
 * Coding statuses; none is 0, the rest run from readyToEdit (1) to needsCodeSession (7).
 */
namespace IFSCL
{
	public enum CodingStatus
	{
		none,
		readyToEdit,
		needsRevision,
		readyToCompile,
		readyToSync,
		underRevision,
		readyToStructure,
		needsCodeSession
	}
}
