using System.Collections.Generic;
using System.Linq;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	/// <summary>
	/// Lookups over the static ReplikaGuide.liste; each call walks the whole list.
	/// </summary>
	public static class ReplikaGuideUtils
	{
		/// <summary>
		/// Returns a new list, empty if nothing matches. thisGuide is left out by reference;
		/// Camp.NONE means any camp. specificFactoryLevel is never read.
		/// </summary>
		public static List<ReplikaGuide> GetAllGuidesIn(int specificFactoryLevel = -99, LgTypes ofType = LgTypes.LyokoGuerrier, ReplikaGuide thisGuide = null, Camp _camp = Camp.NONE)
		{
			List<ReplikaGuide> replikaGuides = new List<ReplikaGuide>();
			foreach (ReplikaGuide item in from lg in ReplikaGuide.liste.Where((ReplikaGuide lg) => lg != thisGuide)
				where lg.lgType == ofType
				select lg)
			{
				if (_camp != Camp.NONE)
				{
					if (item.camp == _camp)
					{
						replikaGuides.Add(item);
					}
				}
				else
				{
					replikaGuides.Add(item);
				}
			}
			return replikaGuides;
		}

		/// <summary>
		/// Counts guides whose lg is in the XANA camp and was not made by a tower, so tower-made
		/// enemies are left out of the total.
		/// </summary>
		public static int GetTotalXanaUnits_NonTranslatedWithTower()
		{
			return ReplikaGuide.liste.Count((ReplikaGuide rg) => !LyokoGuideUtilities.replikaEnemiesCreatedByTower.Contains(rg.lg) && rg.lg.camp == Camp.XANA);
		}
	}
}
