/*
 * Records, at construction, the UUIDs of listed game events whose object is inactive.
 */
using System.Linq;

namespace IFSCL.Save
{
	public class GameEventData
	{
		public string[] inactive;
		
		public GameEventData()
		{
			inactive = OnGameEvent.liste.Where(x => !x.gameObject.activeSelf).Select(x => x.UUID).ToArray();
		}
	}
}
