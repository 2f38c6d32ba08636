/*
 * Applies a selected battle action's damage to each non-null target in the targetting list.
 */
using IFSCL.AbstractWorld;
using System;
using System.Linq;

namespace IFSCL.VirtualWorld.Combat
{
    public class CombatSceneEffectsDealer
    {



        public void DealTargetDamages(ref BattleAction battleActionSelected, float degats, ref BattleGuide currentBattleGuide, ref CombatSceneTargetting targetting)
        {
            // Going from the end keeps the indices not yet visited valid if an entry is removed
            // during the loop.
            for (int i3 = targetting.battleG_Targets.Count - 1; i3 >= 0; i3--)
            {
                if (targetting.battleG_Targets[i3] != null)
                {
                    targetting.battleG_Targets[i3].DealDamage(battleActionSelected, degats, currentBattleGuide);
                }
            }
        }
    }
}
