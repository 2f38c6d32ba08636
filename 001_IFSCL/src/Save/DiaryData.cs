/*
 * Snapshots, at construction, the names of every video diary file currently marked unlocked.
 */
using System.Linq;

namespace IFSCL.Save
{
	public class DiaryData
	{
		public string[] unlockedDiaries;
		
		public DiaryData()
		{
			unlockedDiaries = VideoDiaryFile.filesList.Where(x => x.unlocked).Select(x => x.name).ToArray();
		}
	}
}
