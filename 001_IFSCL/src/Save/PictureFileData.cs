/*
 * Saves the UUIDs of the pictures whose file reference is still marked as needing reading.
 */
using System.Linq;

namespace IFSCL.Save
{
	
	[System.Serializable]
	public class PictureFileData
	{
		public readonly string[] needsReadingFiles;


		public PictureFileData()
		{
			needsReadingFiles = PictureFile.liste
				.Where(x => x.GetFileRef().needsReading)
				.Select(x => x.UUID).ToArray();
		}
	}
}
