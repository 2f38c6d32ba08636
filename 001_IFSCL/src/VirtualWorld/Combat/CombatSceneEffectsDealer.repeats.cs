/*
 * Resolves a chosen battle action in three steps that the caller runs separately: applying its
 * effects, paying its cost or attempting to flee, and cutting translation time for translated
 * cards. The first two steps catch any exception and report it as a critical message instead of
 * letting it break the turn. All arguments are passed by ref, so each step works on the caller's
 * current action, guide and combo partner.
 */
using IFSCL.AbstractWorld;
using System;
using System.Linq;

namespace IFSCL.VirtualWorld.Combat
{
    public class CombatSceneEffectsDealer
    {
        public void DealBattleActionsEffects(ref BattleAction battleActionSelected, ref BattleGuide currentBattleGuide, ref CombatSceneTargetting targetting)
        {
            try
            {
                currentBattleGuide.DealBattleActionEffects(battleActionSelected);
                if (battleActionSelected == BattleAction.defend)
                {
                    // For defend, only the first non-null target is notified; when there is no
                    // target, the null-conditional call does nothing.
                    BattleGuide target = targetting.battleG_Targets.FirstOrDefault(t => t != null);
                    target?.OnDefended();
                }
            }
            catch (Exception ex1)
            {
                MSG.AffCriticalInfo(string.Format("TurnStep1: dealing the effects of {0} by {1} failed - {2}", battleActionSelected, currentBattleGuide?.nom, ex1), null, true);
            }
        }
        public void OperateCost_OrFlee(ref BattleAction battleActionSelected, ref BattleGuide currentBattleGuide, ref BattleGuide currentBattleGuideCombo, ref bool translatedFight, ref CombatSceneFleeHandler fleeHandler)
        {
            UnityEngine.Debug.Log("OperateCost " + battleActionSelected.ToString() + " | " + IFSCL.Database.BattleActionREF.GetByEnum(battleActionSelected).GetCostType().ToString());
            try
            {
                // Nothing is charged when there is no guide, no action, or the guide is a life
                // bubble.
                if (currentBattleGuide != null && battleActionSelected != BattleAction.none && !currentBattleGuide.IsLifeBubble())
                {
                    // The cost is charged as a negative amount, and a combo partner pays the same
                    // amount as the acting guide.
                    int cost = IFSCL.Database.BattleActionREF.GetByEnum(battleActionSelected).GetCost();
                    if (IFSCL.Database.BattleActionREF.GetByEnum(battleActionSelected).GetCostType() == BattleActionCostType.torpedos)
                    {
                        currentBattleGuide.OperateTORPEDOS(-cost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateTORPEDOS(-cost);
                        }
                    }
                    else if (translatedFight || IFSCL.Database.BattleActionREF.GetByEnum(battleActionSelected).GetCostType() == BattleActionCostType.tep)
                    {
                        currentBattleGuide.OperateTEP(-cost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateTEP(-cost);
                        }
                    }
                    else
                    {
                        if (battleActionSelected == BattleAction.x_1_escape || battleActionSelected == BattleAction.x_2_escape)
                        {
                            // Escape actions pass their cost to TryFlee instead of deducting AP
                            // directly, but a combo partner still loses the AP.
                            fleeHandler.TryFlee(ref currentBattleGuide, cost);
                        }
                        else
                        {
                            currentBattleGuide.OperateAP(-cost);
                        }
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-cost);
                        }
                    }
                }
            }
            catch (Exception ex6)
            {
                MSG.AffCriticalInfo(string.Format("TurnStep1: paying the cost of {0} for {1} failed - {2}", battleActionSelected, currentBattleGuide?.nom, ex6), null, true);
            }
        }
        public void DealTranslationSecondsRemoval(ref BattleAction battleActionSelected, ref BattleGuide currentBattleGuide)
        {
            // Only the translated cards of guides that are neither recyclable nor in the replika
            // camp lose time.
            if (currentBattleGuide == null || currentBattleGuide.recyclable)
            {
                return;
            }

            if (currentBattleGuide.camp == BattleCamp.replika)
            {
                return;
            }

            if (!currentBattleGuide.IsTranslatedCard())
            {
                return;
            }

            int secondsSubtracted = 0;
            // Jump and propelled actions cost 120 seconds and infinite jump costs 180; every other
            // action, including remote and precision, leaves the timer unchanged.
            switch (battleActionSelected)
            {
                default:
                    return;
                case BattleAction.jump:
                case BattleAction.w_special_propelled:
                    secondsSubtracted = 120;
                    break;
                case BattleAction.w_sp_infinite_jump:
                    secondsSubtracted = 180;
                    break;
                case BattleAction.w_sp_remote:
                case BattleAction.w_sp_precision:
                    return;
            }

            ReplikaGuide lg = AbstractWorld.ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide);
            // A battle guide with no linked replika guide loses no time.
            if (lg != null)
            {
                if (lg.CU_Translation == null)
                {
                    MSG.AffCriticalInfo("CU_TRANSLATION of " + currentBattleGuide.nom + " is null");
                    return;
                }
                float totalSeconds = lg.CU_Translation.GetTotalSecondsLeft();
                // For example, with 150 seconds left a jump sets the timer to 30, while with 100
                // seconds left the translation is ended.
                if (totalSeconds > secondsSubtracted)
                {
                    lg.CU_Translation.SetTimer(totalSeconds - secondsSubtracted);
                }
                else
                {
                    lg.CU_Translation.EndAll(true, true);
                }
            }
        }
    }
}
