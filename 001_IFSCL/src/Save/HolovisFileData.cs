/*
 * Saves the ids of every Holovis file that is unlocked, and separately of every file already read
 * once.
 */
using System.Linq;

namespace IFSCL.Save
{
	
	[System.Serializable]
	public class HolovisFileData
	{
		public readonly int[] unlocked;
		public readonly int[] readOnce;
  
		public HolovisFileData()
		{
			unlocked=HolovisFile.liste.Where(x => !x.locked).Select(x => (int)x.identifiant).ToArray();
			readOnce=HolovisFile.liste.Where(x => x.IsReadOnce()).Select(x => (int)x.identifiant).ToArray();
		}
	}
}
