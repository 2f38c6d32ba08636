/*
 * Coroutine that resolves the first step of a combat turn for the selected action. It checks the
 * acting guide and the action, then applies the action's effects and damage. Some actions shorten
 * the linked guide's countdown. The action's cost is charged to the acting guide and any combo
 * partner before both are synced and the turn moves on to TourEtape2. Each stage runs in its own
 * try block, so a failure is logged and the later stages still run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Task = System.Threading.Tasks.Task;
using Cinemachine;
using DG.Tweening;
using DG.Tweening.Core;
using IFSCL.VirtualWorld.Common;
using IFSCL.VirtualWorld.UI.Common;
using UnityEngine.Animations;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.UI;
using Type = System.Type;

namespace IFSCL.VirtualWorld
{
	public partial class CombatScene : MonoBehaviour
	{
		/// <summary>
		/// Without a current guide or with action NONE it logs a critical message and stops before
		/// TourEtape2. targetAreAllied is only passed on to TourEtape2.
		/// </summary>
		private IEnumerator TourEtape1(bool targetAreAllied){
            DebugLogList.LogBattleSystem("denied");
            if (currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("cd-fd");
                yield break;
            }

            if (battleActionSelected == BattleAction.NONE)
            {
                MSG.AffCriticalInfo("$");
                yield break;
            }
            // The Contains check keeps actionsUsedOnce free of duplicates however often the action
            // is used.
            if(!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected)){
                currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
            }
            
            // Damage is read once, before any effects run, and depends on whether this is a
            // translated fight.
            float damage = BattleActionREF.GetActionData(battleActionSelected).GetTranslatedPower(translatedFight);
            // Every action counts as 1 energy point unless it is giveEnergy, which uses the
            // acting guide's whole TRANSLATION_ENERGYPOINTS.
            int epPowerUsed = 1;
            if (battleActionSelected == BattleAction.giveEnergy)
            {
                epPowerUsed = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
            }

            try
            {
                currentBattleGuide.DealBattleActionEffects(battleActionSelected);
                if (battleActionSelected == BattleAction.defending)
                {
                    // Defending notifies the target at index 1, so at least two targets are
                    // needed; otherwise the exception is caught and logged below.
                    targetting.battleG_Targets[1].OnDefended();
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("search" + e);
            }

            try
            {
                DealTargetDamages(battleActionSelected, damage);
                // A drToAdd of 1 means no countdown change, because only values above 1 are
                // applied. Only piercingLaser, creativity and callingReinforcement change it.
                int drToAdd = 1;
                switch (battleActionSelected)
                {
                    case BattleAction.piercingLaser:
                    case BattleAction.creativity:
                        drToAdd = 40;
                        break;
                    case BattleAction.callingReinforcement:
                        drToAdd = 33;
                        break;
                }

                if (drToAdd > 1)
                {
                    // A null guide or countdown throws inside this try and is only logged, so the
                    // damage already dealt stands.
                    var rg = ReplikaGuide.GetGuide(currentBattleGuide.linkedGuide);
                    float timeLeft = rg.translationCountdown.GetTimeLeftInSecond() ;
                    // For example, 100 seconds left with callingReinforcement leaves 67. With 30
                    // seconds left, piercingLaser finishes the countdown. An equal value, such as
                    // 33 with 33, also finishes it, because the test is strictly greater.
                    if (timeLeft > drToAdd)
                    {
                        rg.translationCountdown.SetTimer((timeLeft -drToAdd) , false, false);
                    }
                    else
                    {
                        rg.translationCountdown.Finish(true, true);
                    }
                }

            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("ExtremityRelocalizationPoint" + e);
            }
            try
            {
                switch (battleActionSelected)
                {
                    case BattleAction.fireRings:
                        // fireRings costs the acting guide a fixed amount, passed to OperatePV as
                        // a negative value.
                        currentBattleGuide.OperatePV((-1 * 91));
                        break;
                        //ENERGY POINTS
                    case BattleAction.giveEnergy:
                        DebugLogList.LogBattleSystem("C" + epPowerUsed);
                        // The target's energy points are set to epPowerUsed, the acting guide's
                        // whole energy points read above.
                        targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = epPowerUsed;
                        break;
                }
                // This is reached only if the switch above did not throw.
                showFailFlee = false;
                DebugLogList.LogBattleSystem(" " + battleActionSelected.ToString() + "fullscreenInventoryFeedback" +
                                   currentBattleGuide.nom);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("scInterface" + e);
                
            }

            try
            {
                // Guides named "pod_" and the WHEEL action are never charged a cost.
                if (currentBattleGuide != null &&
                    battleActionSelected != BattleAction.WHEEL &&
                    currentBattleGuide.nom != "pod_")
                {
                    int actionCost = BattleActionREF.GetActionCost(battleActionSelected).GetCostAmount();

                    // Cost types are checked in order. Bombs come first. Next, a translated fight
                    // charges DR whatever the cost type, and AP-typed costs also charge DR.
                    // Anything else charges AP.
                    if (BattleActionREF.GetActionCost(battleActionSelected).GetCostType() ==
                        BattleActionCostType.BOMBS)
                    {
                        currentBattleGuide.OperateTORPEDOS(-1 * actionCost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateTORPEDOS(-1 * actionCost);
                        }
                    }
                    else if (translatedFight ||
                             BattleActionREF.GetActionCost(battleActionSelected).GetCostType() ==
                             BattleActionCostType.AP)
                    {
                        currentBattleGuide.OperateDR(-1 * actionCost);

                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateDR(-1 * actionCost);
                        }
                    }
                    else
                    {
                        switch (battleActionSelected)
                        {
                            case BattleAction.healingWind:
                            case BattleAction.sampling:
                                // These two actions pass the positive cost to OperateTimerSecond
                                // instead of charging the guide. The combo partner below is still
                                // charged AP.
                                OperateTimerSecond(actionCost);
                                break;
                            default:
                                currentBattleGuide.OperateAP(-1 * actionCost);
                                break;
                        }

                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-1 * actionCost);
                        }
                    }
                }
            }catch (Exception e)
            {
                MSG.AffCriticalInfo("LOADING " + e);
            }

            // Syncing happens after every change and outside any try, so an exception here would
            // end the coroutine before TourEtape2.
            if (currentBattleGuide != null)
            {
                currentBattleGuide.SyncToGUIDE();
            }

            if (currentBattleGuideCombo != null)
            {
                currentBattleGuideCombo.SyncToGUIDE();
            }

            // This waits 1006/1000 = 1.006 seconds. TourEtape2 is then called directly, not
            // yielded.
            yield return new WaitForSeconds(1006f / 1000f);
            TourEtape2(targetAreAllied);
        }
    }
}
