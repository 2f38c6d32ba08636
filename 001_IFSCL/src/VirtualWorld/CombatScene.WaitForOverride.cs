/*
 * Resolves the player's selected battle action as a coroutine. It stops early when there is no
 * current battle guide or when the action is fleeing, then records the action, applies after-heal
 * effects and target damage, shortens the linked replika's translation countdown for some actions,
 * applies action-specific healing or energy transfer, and deducts the action's cost from the guide
 * and any combo partner. Each stage has its own try/catch, so an exception in one stage is logged
 * as critical info and the following stages still run. After syncing both guides, it waits two
 * seconds and then calls TargetAreAllied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {
        /// <summary>
        /// targetAreAllied is not read here; it is only passed to TargetAreAllied after the final
        /// wait.
        /// </summary>
        private IEnumerator WaitForOverrideAndDealDamages(bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem(" | wordToTranslate ");
            // With no guide the coroutine ends before any damage, countdown change or cost is
            // applied.
            if (this.currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("fail au_call habit");
                yield break;
            }
            // Fleeing ends the coroutine here, so none of the stages below run for it.
            if (this.battleActionSelected == BattleAction.fleeBattle)
            {
                MSG.AffCriticalInfo("PREVENT FLEE FROM PLAYER");
                yield break;
            }
            // The Contains check keeps each action in actionsUsedOnce at most once.
            if (!this.currentBattleGuide.actionsUsedOnce.Contains(this.battleActionSelected))
            {
                this.currentBattleGuide.actionsUsedOnce.Add(this.battleActionSelected);
            }
            float damages = BattleActionREF.GetBaseDamages(this.battleActionSelected, this.translatedFight);
            int energyPoints;
            // energyPoints is read before OperateOnAfterHeal and the damage stage run, and is
            // handed to the first target in the third stage.
            if (this.battleActionSelected == BattleAction.t_translationOverload)
            {
                energyPoints = this.currentBattleGuide.TRANSLATION_ENERGYPOINTS;
            }
            else
            {
                energyPoints = 0;
            }
            try
            {
                this.currentBattleGuide.OperateOnAfterHeal(this.battleActionSelected);
                if (this.battleActionSelected == BattleAction.negociateTeamTrust)
                {
                    // This reads the first target; an empty target list throws here, and the catch
                    // below ends only this stage.
                    this.targetting.battleG_Targets[0].OnDefended();
                }
            }
            catch (Exception ex)
            {
                MSG.AffCriticalInfo("hmm?ASIDDS " + ex);
            }
            try
            {
                this.DealTargetDamages(this.battleActionSelected, damages);
                int countdownReduction;
                // Example: t_fieldOverload gives 10, so a countdown at 25 becomes 15, while one at
                // 8 is ended because it is not greater than 10. The default of 1 fails the check
                // below, so other actions leave the countdown alone.
                switch (this.battleActionSelected)
                {
                    case BattleAction.t_fieldOverload:
                    case BattleAction.t_redundantPulse:
                        countdownReduction = 10;
                        break;
                    case BattleAction.t_recover:
                        countdownReduction = 55;
                        break;
                    default:
                        countdownReduction = 1;
                        break;
                }
                if (countdownReduction > 1)
                {
                    ReplikaGuide replikaGuide = ReplikaGuide.GetByLGuide(this.currentBattleGuide.linkedGuide);
                    float currentTime = replikaGuide.translationCountdown.GetCurrentTime();
                    if (currentTime > (float)countdownReduction)
                    {
                        replikaGuide.translationCountdown.SetTimer(currentTime - (float)countdownReduction, true, false);
                    }
                    else
                    {
                        replikaGuide.translationCountdown.EndAll(true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                MSG.AffCriticalInfo("y'a aucune visible? " + ex);
            }
            try
            {
                BattleAction battleAction = this.battleActionSelected;
                // t_recover heals 55 PV, the same amount it takes off the countdown.
                if (battleAction == BattleAction.t_recover)
                {
                    this.currentBattleGuide.OperatePV(55);
                }
                else if (battleAction == BattleAction.t_translationOverload)
                {
                    DebugLogList.LogBattleSystem("autopilot offs" + energyPoints.ToString());
                    this.targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = energyPoints;
                }
                this.showFailFlee = false;
                DebugLogList.LogBattleSystem("requestion photo vehicle" + this.battleActionSelected.ToString() + " | menuOrigin " + this.currentBattleGuide.nom);
            }
            catch (Exception ex)
            {
                MSG.AffCriticalInfo("trying to get onto NULL chair" + ex);
            }
            try
            {
                // A guide named "LuYuki" pays no cost for its actions.
                if (this.currentBattleGuide != null && this.battleActionSelected != BattleAction.fleeBattle && this.currentBattleGuide.nom != "LuYuki")
                {
                    // Math.Abs makes the cost non-negative whatever sign GetEnergyCost returns,
                    // and it is then negated to subtract it.
                    int cost = Math.Abs(BattleActionREF.GetEnergyCost(this.battleActionSelected));
                    // Order of precedence: a torpedo cost is paid first; otherwise EP is paid when
                    // the fight is translated or the action has no AP cost; otherwise AP is paid.
                    if (BattleActionREF.GetTorpedoCost(this.battleActionSelected) == BattleActionCostType.TORPEDOS)
                    {
                        this.currentBattleGuide.OperateTORPEDOS(-cost);
                        if (this.currentBattleGuideCombo != null)
                        {
                            this.currentBattleGuideCombo.OperateTORPEDOS(-cost);
                        }
                    }
                    else if (this.translatedFight || BattleActionREF.GetAPCost(this.battleActionSelected) == BattleActionCostType.NONE)
                    {
                        this.currentBattleGuide.OperateEP(-cost);
                        if (this.currentBattleGuideCombo != null)
                        {
                            this.currentBattleGuideCombo.OperateEP(-cost);
                        }
                    }
                    else
                    {
                        // Overdrive actions send their AP cost through TryFlee rather than
                        // OperateAP, while a combo partner still pays AP directly.
                        if (this.battleActionSelected == BattleAction.t_overdriveArmor || this.battleActionSelected == BattleAction.t_overdriveEngine)
                        {
                            this.TryFlee(cost);
                        }
                        else
                        {
                            this.currentBattleGuide.OperateAP(-cost);
                        }
                        if (this.currentBattleGuideCombo != null)
                        {
                            this.currentBattleGuideCombo.OperateAP(-cost);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MSG.AffCriticalInfo("tmap" + ex);
            }
            // These syncs sit outside the try blocks, so they run even when an earlier stage
            // threw.
            if (this.currentBattleGuide != null)
            {
                this.currentBattleGuide.SyncToGUIDE();
            }
            if (this.currentBattleGuideCombo != null)
            {
                this.currentBattleGuideCombo.SyncToGUIDE();
            }
            // TargetAreAllied runs only after this two-second pause.
            yield return new WaitForSeconds(2f);
            this.TargetAreAllied(targetAreAllied);
        }
    }
}
