/*
 * Filters and counts entries of the shared static ReplikaGuide.liste. One method collects guides
 * of one lgType, leaving out a given guide and optionally keeping only one camp; the other counts
 * XANA guides not created by a tower.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    /// <summary>
    /// General Replika Guide utilities.
    /// </summary>
    public static class ReplikaGuideUtils
    {
        public static List<ReplikaGuide> GetAllGuidesIn( int specificFactoryLevel = -99, LgTypes ofType = LgTypes.LyokoGuerrier, ReplikaGuide thisGuide = null, Camp _camp = Camp.NONE)
        {
            var guides = new List<ReplikaGuide>();

            foreach (var guide in ReplikaGuide.liste)
            {
                if (guide != thisGuide)
                {
                    if (guide.lgType == ofType)
                    {
                        // Camp.NONE turns the camp filter off, so every guide of the type is kept.
                        if (_camp != Camp.NONE)
                        {
                            if (guide.camp == _camp)
                            {
                                guides.Add(guide);
                            }
                        }
                        else
                        {
                            guides.Add(guide);
                        }
                    }
                }
            }

            return guides;
        }

        public static int GetTotalXanaUnits_NonTranslatedWithTower()
        {
            // The camp is read from rg.lg, not from rg.camp, and guides whose lg is listed in
            // TowerAttack.replikaEnemiesCreatedByTower are left out of the count.
            return ReplikaGuide.liste.Count(rg => !TowerAttack.replikaEnemiesCreatedByTower.Contains(rg.lg) && rg.lg.camp == Camp.XANA);
        }
    }
}
