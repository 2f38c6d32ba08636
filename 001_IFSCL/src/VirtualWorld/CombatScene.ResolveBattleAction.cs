/*
 * Resolves the fighter's selected battle action as a coroutine. It checks its preconditions,
 * records that the action was used, and computes the damage. It then plays the action and applies
 * damage, shortens the translation countdown for two actions, and moves energy points for two
 * actions. Next it charges the action's cost to the fighter and any combo partner and syncs both
 * back to their guides. Each stage has its own try/catch, so a failure is logged and the later
 * stages still run. After a fixed pause it hands the turn to TourEtape2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.AI;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld {
    public partial class CombatScene : MonoBehaviour
    {
        /// <summary>
        /// Callers must set currentBattleGuide and battleActionSelected before starting this;
        /// targetAreAllied is only passed on to TourEtape2.
        /// </summary>
        private IEnumerator ResolveBattleAction(bool targetAreAllied)
        {
            global::DebugLogList.LogBattleSystem("glitch");

            // A missing guide or restoreTime ends the coroutine right after logging, so no cost is
            // charged, no wait happens and TourEtape2 is never reached from here.
            if (currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("error0");
                yield break;
            }
            else if (battleActionSelected == BattleAction.restoreTime)
            {
                MSG.AffCriticalInfo("DoProgressBattleLogic4 ");
                yield break;

            }

            // The Contains check keeps actionsUsedOnce free of duplicates, one entry per action
            // however often it is used.
            if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
            {
                currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
            }

            // Damage is read before the action plays and depends on translatedFight.
            float damages = BattleActionREF.GetByEnum(battleActionSelected).GetDamages(translatedFight);
            // Only invulnerability reads the fighter's translation energy; every other action leaves
            // this at zero.
            int TMP_fullEnergyPoints = (battleActionSelected == BattleAction.invulnerability) ? currentBattleGuide.TRANSLATION_ENERGYPOINTS : 0;
            try
            {
                this.currentBattleGuide.PlayBattleAction(this.battleActionSelected);
                if (this.battleActionSelected == BattleAction.trapField)
                {
                    // trapField acts on the first target only; an empty target list throws here
                    // and is caught just below.
                    this.targetting.battleG_Targets[0].OnDefended();
                }
            }
            catch (System.Exception ex)
            {
                MSG.AffCriticalInfo("show impacted cube" + ex);
            }
            try
            {
                this.DealTargetDamages(this.battleActionSelected, damages);
                // num is the number of seconds taken off the replika's translation countdown;
                // actions that leave it at 0 skip the countdown block through the num > 1 test.
                int num = 0;
                switch (this.battleActionSelected)
                {
                    case BattleAction.t_fightingGrip:
                        num = 36;
                        break;
                    case BattleAction.fleeBattle:
                        num = 59;
                        break;
                }
                if (num > 1)
                {
                    ReplikaGuide replika = ReplikaGuide.GetByLGuide(this.currentBattleGuide.linkedGuide);
                    float totalSecondsLeft = replika.translationCountdown.GetTotalSecondsLeft();
                    // For example, with 100 seconds left, t_fightingGrip sets the timer to 100 -
                    // 36 = 64; with 30 seconds left it ends the countdown instead.
                    if (totalSecondsLeft > num)
                    {
                        replika.translationCountdown.SetTimer(totalSecondsLeft - num, true, false);
                    }
                    else
                    {
                        replika.translationCountdown.EndAll(true, true);
                    }
                }
            }
            catch (System.Exception ex2)
            {
                MSG.AffCriticalInfo("aelitaForestHasBeenBurnt" + ex2);
            }
            try
            {
                switch (this.battleActionSelected)
                {
                    case BattleAction.comboAelitaUlrich:
                        this.currentBattleGuide.OperateEP(TMP_fullEnergyPoints);
                        break;
                    case BattleAction.invulnerability:
                        DebugLogList.LogBattleSystem("Final attack detected" + TMP_fullEnergyPoints);
                        // This passes the fighter's energy points, read before the action played,
                        // on to the first target.
                        this.targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = TMP_fullEnergyPoints;
                        break;
                }
                this.showFailFlee = false;
                DebugLogList.LogBattleSystem(" overrideSearch => false" + this.battleActionSelected.ToString() + "opened" + this.currentBattleGuide.nom);
            }
            catch (System.Exception ex3)
            {
                MSG.AffCriticalInfo("temporarilyAllow" + ex3);
            }
            try
            {
                // progression costs nothing, and neither does a guide whose nom matches the
                // literal in this test.
                if (this.currentBattleGuide != null && this.battleActionSelected != BattleAction.progression && this.currentBattleGuide.nom != "EditorOnlyFieldException")
                {
                    int num2 = BattleActionREF.GetByEnum(this.battleActionSelected).GetCost();
                    // The pool is chosen in this order: torpedoes, then energy if the fight is
                    // translated or costType2 is Energy, otherwise action points. The combo
                    // partner pays the same amount from the same pool.
                    if (BattleActionREF.GetByEnum(this.battleActionSelected).costType == BattleActionCostType.Torpedos)
                    {
                        this.currentBattleGuide.OperateTORPEDOS(-num2);
                        if (this.currentBattleGuideCombo != null)
                        {
                            this.currentBattleGuideCombo.OperateTORPEDOS(-num2);
                        }
                    }
                    else if (this.translatedFight || BattleActionREF.GetByEnum(this.battleActionSelected).costType2 == BattleActionCostType.Energy)
                    {
                        this.currentBattleGuide.OperateEP(-num2);
                        if (this.currentBattleGuideCombo != null)
                        {
                            this.currentBattleGuideCombo.OperateEP(-num2);
                        }
                    }
                    else
                    {
                        switch (this.battleActionSelected)
                        {
                            case BattleAction.showGesture:
                                // showGesture sends its cost to TryFlee instead of charging the
                                // fighter's action points, but the combo partner below still pays
                                // action points.
                                this.TryFlee(num2);
                                break;
                            default:
                                this.currentBattleGuide.OperateAP(-num2);
                                break;
                        }
                        if (this.currentBattleGuideCombo != null)
                        {
                            this.currentBattleGuideCombo.OperateAP(-num2);
                        }
                    }
                }
            }
            catch (System.Exception ex4)
            {
                MSG.AffCriticalInfo("oldBoss" + ex4);
            }
            // These syncs sit outside the try blocks, so they run even when an earlier stage
            // failed.
            if (this.currentBattleGuide != null)
            {
                this.currentBattleGuide.SyncToGUIDE();
            }
            if (this.currentBattleGuideCombo != null)
            {
                this.currentBattleGuideCombo.SyncToGUIDE();
            }

            // The next step waits for this fixed pause, so the action's effects play out before
            // the turn moves on.
            yield return new WaitForSeconds(2.1177734375f); //command processing duration !

            // The turn only moves on after the pause above.
            TourEtape2(targetAreAllied);
            yield break;
        }
    }
}
