/*
 * Saves the subject id of every research subject in the current game's list.
 */
using System.Linq;

namespace IFSCL.Save
{
	
	[System.Serializable]
	public class ResearchSubjectData
	{
		public readonly int[] unlocked;
  
		public ResearchSubjectData()
		{
			unlocked = ResearchSubject.currentGameListe
				.Select(x => (int)x.subjectID).ToArray();
		}
	}
}
