/*
 * Counts entries of ReplikaGuide.liste whose lg has camp XANA and is absent from
 * LyokoGuideUtilities.replikaEnemiesCreatedByTower; an empty list gives zero.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	public static partial class ReplikaGuideUtils
	{

		public static int GetTotalXanaUnits_NonTranslatedWithTower()
		{
			return ReplikaGuide.liste.Count((ReplikaGuide rg) => !LyokoGuideUtilities.replikaEnemiesCreatedByTower.Contains(rg.lg) && rg.lg.camp == Camp.XANA);
		}
	}
}
