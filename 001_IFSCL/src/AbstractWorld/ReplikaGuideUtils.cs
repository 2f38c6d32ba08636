/*
 * Returns a new list of guides from the shared ReplikaGuide.liste that match one guide type,
 * optionally skipping one given guide and keeping a single camp only.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	public static class ReplikaGuideUtils
	{
		public static List<ReplikaGuide> GetAllGuidesIn(int specificFactoryLevel = -99, LgTypes ofType = LgTypes.LyokoGuerrier, ReplikaGuide thisGuide = null, Camp _camp = Camp.NONE)
		{
			List<ReplikaGuide> replikaGuides = new List<ReplikaGuide>();
			foreach (ReplikaGuide item in from lg in ReplikaGuide.liste.Where((ReplikaGuide lg) => lg != thisGuide)
				where lg.lgType == ofType
				select lg)
			{
				// Camp.NONE turns the camp filter off, so every type match is kept.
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

	}
}
