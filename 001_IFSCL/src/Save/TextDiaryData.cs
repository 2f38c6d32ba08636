/*
 * Snapshots, when constructed, the UUIDs of diary files from the shared TextDiaryFile list that
 * are not cyphered or that still need reading.
 */
using System.Linq;

namespace IFSCL.Save
{
    public class TextDiaryData
	{
		public string[] uncypheredDiairies;
		public string[] needsReadingDiairies;

		public TextDiaryData()
		{
			uncypheredDiairies = TextDiaryFile.liste.Where(x => !x.GetFileRef().cyphered).Select(x => x.UUID).ToArray();
			needsReadingDiairies = TextDiaryFile.liste.Where(x => x.GetFileRef().needsReading).Select(x => x.UUID).ToArray();
		}
	}
}
