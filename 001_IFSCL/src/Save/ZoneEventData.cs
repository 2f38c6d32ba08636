/*
 * Snapshots, when constructed, the UUIDs of zone events whose own GameObject is inactive.
 */
using System.Linq;

namespace IFSCL.Save
{
    public class ZoneEventData
	{
		public string[] inactive;

		public ZoneEventData()
		{
			inactive = OnZoneEvent.liste.Where(x => !x.gameObject.activeSelf).Select(x => x.UUID).ToArray();
		}
	}
}
