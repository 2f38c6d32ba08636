/*
 * Sorts displayables into two UUID arrays by whether their container object is active, read once
 * at construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace IFSCL.Save
{
	public class DisplayablesData
	{
		public readonly string[] displayablesActive;
		public readonly string[] displayablesInactive;
		
		public DisplayablesData()
		{
			List<string> active = Displayable.displayables.Where(x => x.container.activeSelf).Select(x => x.UUID).ToList();
			// Buffered active UUIDs are added after the live ones without checks, so any
			// duplicates are kept.
			active.AddRange(Displayable.bufferLoadedAsActive);
			displayablesActive = active.ToArray();
			List<string> inactive = Displayable.displayables.Where(x => !x.container.activeSelf).Select(x => x.UUID).ToList();
			inactive.AddRange(Displayable.bufferLoadedAsInactive);
			displayablesInactive = inactive.ToArray();
		}
	}
}
