/*
 * Runs the first step of a combat turn as a Unity coroutine. It checks the acting guide and the
 * selected action, then applies the action's effects and target damage. For recovery actions it
 * shortens the replika translation countdown, it handles special-case actions, and it deducts the
 * action's cost. Each phase sits in its own try/catch, so a failure is reported and later phases
 * still run. After syncing the acting guide and any combo partner, it waits and hands off to
 * TourEtape2.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using TMPro;
using System.Linq;
using IFSCL;
using System;


namespace IFSCL.VirtualWorld {
public partial class CombatScene : MonoBehaviour
{

    IEnumerator tour_Etape1(bool targetAreAllied)
	{
		DebugLogList.LogBattleSystem("TOUR_Etape1");
		if (currentBattleGuide == null) {
			MSG.AffCriticalInfo ("currentBattleGuide is NULL");
			yield break;
		}
		if (battleActionSelected == BattleAction.none) {
			MSG.AffCriticalInfo ("currentBattleActionSelected is none");
			yield break;
		}

		// Records each action only once per guide, so repeated use leaves the list unchanged.
		if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected)) {
			currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
		}



		float selectedActionDamagesFactor = BattleActionREF.GetByEnum (battleActionSelected).GetDamages (translatedFight);


		// The guide's transference points are captured before DealBattleActionEffects runs, so the
		// target later receives the pre-action amount.
		int tmpCardInfo = 0;
		if (battleActionSelected == BattleAction.t_transference) {
			tmpCardInfo = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
		}

		try{
		currentBattleGuide.DealBattleActionEffects (battleActionSelected);
		if (battleActionSelected == BattleAction.donotAttackAelitaAndDefendXanaW) {
			targetting.battleG_Targets [0].OnDefended ();
		}
		}catch(Exception e){MSG.AffCriticalInfo ("(P1) Issue on CombatSceneTurnStep1 " + e);}

		try{
		DealTargetDamages (battleActionSelected, selectedActionDamagesFactor);



		int timeDecrease = 0;
		switch (battleActionSelected) {
		case BattleAction.t_recover:
		case BattleAction.t_translationOverload:
			timeDecrease = 120;
			break;
		case BattleAction.t_superRecover:
			timeDecrease = 180;
			break;
		}

		// For example, 300 seconds left with t_recover leaves 180, while 100 or exactly 120
		// seconds left ends the countdown outright.
		if (timeDecrease > 0) {
			var rep = ReplikaGuide.GetByLGuide (currentBattleGuide.linkedGuide);
			float curTime = rep.translationCountdown.GetTotalSecondsLeft();
			if (curTime > timeDecrease) {
				rep.translationCountdown.SetTimer (curTime - timeDecrease, false, false);
			} else {
				rep.translationCountdown.EndAll (true, true);
			}
		}
		
		}catch(Exception e){	MSG.AffCriticalInfo ("(P2) Issue on CombatSceneTurnStep1 " + e);}
		try{
		switch (battleActionSelected) {
		case BattleAction.kamikaze:
			{
				// Subtracts 100 PV from the acting guide itself after its damage has been dealt.
				currentBattleGuide.OperatePV (-100);
			}
			break;
		case BattleAction.t_transference:
			{
				DebugLogList.LogBattleSystem ("transference = " + tmpCardInfo);
				targetting.battleG_Targets [0].TRANSLATION_ENERGYPOINTS = tmpCardInfo;
			}
			break;
		default:
			break;
		}

		showFailFlee = false;

		DebugLogList.LogBattleSystem ("battleActionSelected " + battleActionSelected + " // by " + currentBattleGuide.nom);

		}catch(Exception e){	MSG.AffCriticalInfo ("(P3) Issue on CombatSceneTurnStep1 " + e);}
		try{
		// No cost is deducted for the guide named "taldalor".
		if (currentBattleGuide != null && battleActionSelected != BattleAction.none && currentBattleGuide.nom != "taldalor") {
						int EnergyCost = BattleActionREF.GetByEnum (battleActionSelected).GetCost ();
						if (BattleActionREF.GetByEnum (battleActionSelected).GetCostType () == BattleActionCostType.TORPEDO) {
								currentBattleGuide.OperateTORPEDOS (-EnergyCost);
								if (currentBattleGuideCombo != null) {
										currentBattleGuideCombo.OperateTORPEDOS (-EnergyCost);
								}
						} else if (translatedFight || BattleActionREF.GetByEnum (battleActionSelected).GetCostType () == BattleActionCostType.TEP) {
								currentBattleGuide.OperateEP (-EnergyCost);
								if (currentBattleGuideCombo != null) {
										currentBattleGuideCombo.OperateEP (-EnergyCost);
								}
						} else {
							switch (battleActionSelected) {
							case BattleAction.fleeBattle:
							case BattleAction.fleeBattleAelita:
								// Flee actions route the leader's cost through TryFlee instead of
								// a direct AP deduction.
								TryFlee (EnergyCost);
								break;
							default:
								currentBattleGuide.OperateAP (-EnergyCost);
								break;

							}
								// The combo partner pays AP here even when the leader's cost went
								// through TryFlee.
								if (currentBattleGuideCombo != null) {
										currentBattleGuideCombo.OperateAP (-EnergyCost);
								}
						}
				}
		}catch(Exception e){	MSG.AffCriticalInfo ("(P4) Issue on CombatSceneTurnStep1 " + e);}
		if (currentBattleGuide != null) {
			currentBattleGuide.SyncToGUIDE ();
		}
		if (currentBattleGuideCombo != null) {
			currentBattleGuideCombo.SyncToGUIDE ();
		}


		// 20 × 0.035 gives a 0.7-second pause before the second turn step starts.
		yield return new WaitForSeconds (20 * 0.035f);


		TourEtape2 (targetAreAllied);

	}



}
}
