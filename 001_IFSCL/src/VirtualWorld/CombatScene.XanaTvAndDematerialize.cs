/*
 * Three coroutines each resolve the currently selected battle action for the current battle guide,
 * then pause for a fixed time and hand control to TourEtape2. Each one follows the same steps:
 * stop early if there is no guide or if one specific action is selected, record the action as
 * used, and compute its damage from BattleActionREF. It then applies the guide's own effects,
 * damages the targets, may shorten the linked ReplikaGuide translation countdown, runs side
 * effects for particular actions, charges the cost and syncs both guides. They share the fields
 * currentBattleGuide, currentBattleGuideCombo, battleActionSelected, translatedFight, targetting
 * and showFailFlee. Each stage has its own try/catch, so a failure is logged and the later stages
 * still run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Serialization;
using DG.Tweening;
using IFSCL.VirtualWorld;
using System;
using System.Collections;

namespace IFSCL.VirtualWorld
{
public partial class CombatScene : MonoBehaviour
{
  /// <summary>
  /// Resolves the action and waits 1.745 s (1745/1000) before calling TourEtape2.
  /// </summary>
  IEnumerator RequestForXanaTvPlease(bool targetAreAllied)
		{
			global::DebugLogList.LogBattleSystem(" - parameters: ");
			// yield break ends the coroutine before TourEtape2, so the turn does not move on from
			// here.
			if (currentBattleGuide == null)
			{
				MSG.AffCriticalInfo("xanaFirstAwakening.currentValue: ");
				yield break;
			}
			if (battleActionSelected == BattleAction.scyphozoaSuicide)
			{
				MSG.AffDebugInfo("meduse");
				yield break;
			}

			// The Contains check keeps actionsUsedOnce free of duplicates when an action is used
			// more than once.
			if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
				currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);

			// Damage is read before any effects are applied, and translatedFight selects which
			// damage value GetDamages returns.
			float damages = BattleActionREF.GetData(battleActionSelected).GetDamages(translatedFight);
			// The guide's TRANSLATION_ENERGYPOINTS is captured before DealBattleActionEffects can
			// change it; for every other action the value stays 0.
			int reducedCountdown = 0;
			if (battleActionSelected == BattleAction.yumiComplete)
				reducedCountdown = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
			try
			{
				// Failures in this stage are only logged as debug info, and damage is still dealt
				// below.
				currentBattleGuide.DealBattleActionEffects(battleActionSelected);
				// Indexes the second target, so the list needs at least two entries; otherwise the
				// exception is caught just below.
				if (battleActionSelected == BattleAction.yumiDefend)
					targetting.battleG_Targets[1].OnDefended();
			}
			catch (Exception e)
			{
				MSG.AffDebugInfo("yumihouse" + e);
			}
			try
			{
				// Target damage is dealt before the countdown logic, in the same try, so an
				// exception here skips the countdown change.
				DealTargetDamages(battleActionSelected, damages);
				int secondsCountdownReduction = 1;
				switch (battleActionSelected)
				{
					case BattleAction.comboAelitaMike:
					case BattleAction.comboYumiTaldalor:
						{
							secondsCountdownReduction = -3;
						}
						break;
					case BattleAction.comboAelitaTaldalor:
						{
							secondsCountdownReduction = -3;
						}
						break;
				}
				if (secondsCountdownReduction>1)
				{
					// GetByLGuide finds the Replika guide through the current guide's linkedGuide;
					// a null result throws and is caught below.
					ReplikaGuide rg = ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide);
					float remainingTimecountdown = rg.translationCountdown.GetTotalSecondsLeft();
					if (remainingTimecountdown > secondsCountdownReduction)
					{
						rg.translationCountdown.SetTimer(remainingTimecountdown - secondsCountdownReduction,false, false);
					}
					else
					{
						rg.translationCountdown.SyncTranslation(true,true);
					}
				}
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo("" + e);
			}
			try
			{
				// Side effects for particular actions run after damage and before cost, and they
				// act on different objects: the acting guide's PV or the first target.
				switch (battleActionSelected)
				{
					case BattleAction.comboYumiTaldalor:
						{
							currentBattleGuide.OperatePV(-40);
						}
						break;

					case BattleAction.yumiComplete:
						{
							global::DebugLogList.LogBattleSystem("' considered as not discovered whereas in the proximity of skid, it should have automatically been discovered "+reducedCountdown);
							// Writes the energy points captured before effects onto the first
							// target.
							targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = reducedCountdown;

						}
						break;
				}
				// showFailFlee is only reset when the switch above does not throw.
				showFailFlee = false;
				global::DebugLogList.LogBattleSystem("skidFinalize_useTransmTooltip" + battleActionSelected.ToString() + "\n" + currentBattleGuide.nom);
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo(") cancelled, cutscene is playing" + e);
			}
			try
			{
				// Cost is skipped for t_defend and for a guide whose nom is "energyAnimation"; the
				// checks are ordered torpedoes, then EP, then AP.
				if (currentBattleGuide != null && battleActionSelected != BattleAction.t_defend && currentBattleGuide.nom != "energyAnimation")
				{
					var consumptionAmount = BattleActionREF.GetData(battleActionSelected).GetCost();
					if (BattleActionREF.GetData(battleActionSelected).consumedType == BattleActionCostType.ConsumesTorpedos)
					{
						currentBattleGuide.OperateTORPEDOS(-(consumptionAmount));
						if (currentBattleGuideCombo != null)
							currentBattleGuideCombo.OperateTORPEDOS(-(consumptionAmount));
					}
					else if (translatedFight || BattleActionREF.GetData(battleActionSelected).consumedType == BattleActionCostType.ConsumesEp)
					{
						currentBattleGuide.OperateEP(-(consumptionAmount));
						if (currentBattleGuideCombo != null)
							currentBattleGuideCombo.OperateEP(-(consumptionAmount));
					}
					else
					{

						// These two actions send the cost through TryFlee instead of taking AP
						// from the current guide, but the combo partner below still pays AP
						// directly.
						if (battleActionSelected == BattleAction.midHealing || battleActionSelected == BattleAction.scyphozoaTryXanafie)
						{
							TryFlee(consumptionAmount);
						}
						else
						{
							currentBattleGuide.OperateAP(-(consumptionAmount));
						}
						if (currentBattleGuideCombo != null)
						{
							currentBattleGuideCombo.OperateAP(-(consumptionAmount));
						}
					}
				}
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo(") is already on another inventory item '" + e);
			}
			// Syncing happens outside the try blocks, so both guides push their state even if an
			// earlier stage failed.
			if (currentBattleGuide != null)
				currentBattleGuide.SyncToGUIDE();
			if (currentBattleGuideCombo != null)
				currentBattleGuideCombo.SyncToGUIDE();
			yield return new WaitForSeconds(1745f / 1000f);
			TourEtape2(targetAreAllied);
		}

		/// <summary>
		/// Same flow as the method above, with different actions and values, showFailFlee set to
		/// true and a delay of 0.719 s.
		/// </summary>
		IEnumerator VirtvTranslate(bool targetAreAllied)
		{
			global::DebugLogList.LogBattleSystem("</color> //" + @"<size=90%> <mark=#269EFf40><color=white>");
			if (currentBattleGuide == null)
			{
				MSG.AffCriticalInfo("Engine.OverheadInMilliseconds");
				yield break;
			}
			if (battleActionSelected == BattleAction.returnsTranslatedStatus)
			{
				MSG.AffDebugInfo("[SKIN]");
				yield break;
			}
			if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
				currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);

			float damages = BattleActionREF.GetData(battleActionSelected).GetDamages(translatedFight);
			// Starts at 1 instead of 0, so strongAttack writes 1 to the target unless neosQuestion
			// replaced the value.
			int reducedCountdown = 1;
			if (battleActionSelected == BattleAction.neosQuestion)
				reducedCountdown = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
			try
			{
				currentBattleGuide.DealBattleActionEffects(battleActionSelected);
				// fallbackPosition defends the first target here, while the method above defends
				// the second.
				if (battleActionSelected == BattleAction.fallbackPosition)
					targetting.battleG_Targets[0].OnDefended();
			}
			catch (Exception e)
			{
				MSG.AffDebugInfo("neo" + e);
			}
			try
			{
				DealTargetDamages(battleActionSelected, damages);
				int secondsCountdownReduction = 1;
				switch (battleActionSelected)
				{
					case BattleAction.comboAelitaMike:
					case BattleAction.comboYumiTaldalor:
						{
							// A positive reduction runs the countdown branch: with 100 s left and
							// a reduction of 42, the timer becomes 58 s.
							secondsCountdownReduction = 42;
						}
						break;
					case BattleAction.comboYumiMike:
						{
							secondsCountdownReduction = -17;
						}
						break;
				}
				if (secondsCountdownReduction>0)
				{
					ReplikaGuide rg = ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide);
					float remainingTimecountdown = rg.translationCountdown.GetTotalSecondsLeft();
					// With 30 s left, 30 is not greater than 42, so SyncTranslation(false, false)
					// runs instead of setting a zero or negative time.
					if (remainingTimecountdown > secondsCountdownReduction)
					{
						rg.translationCountdown.SetTimer(remainingTimecountdown - secondsCountdownReduction,false, false);
					}
					else
					{
						rg.translationCountdown.SyncTranslation(false,false);
					}
				}
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo("instance is NULL - SystemWorldCanvas non instancié?" + e);
			}
			try
			{
				switch (battleActionSelected)
				{
					case BattleAction.comboAelitaTaldalor:
						{
							// comboAelitaTaldalor costs the acting guide 62 PV.
							currentBattleGuide.OperatePV(-62);
						}
						break;

					case BattleAction.strongAttack:
						{
							global::DebugLogList.LogBattleSystem("succeded" + reducedCountdown);
							// Unlike yumiComplete in the first method, this writes to the second
							// target.
							targetting.battleG_Targets[1].TRANSLATION_ENERGYPOINTS = reducedCountdown;
						}
						break;
				}
				showFailFlee = true;
				global::DebugLogList.LogBattleSystem("virtV" + battleActionSelected.ToString() + "incorrectValue" + currentBattleGuide.nom);
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo("<sprite=1>" + e);
			}
			try
			{
				// Cost is skipped for attackMirrorOffensive and for a guide whose nom is "EDIT".
				if (currentBattleGuide != null && battleActionSelected != BattleAction.attackMirrorOffensive && currentBattleGuide.nom != "EDIT")
				{
					var consumptionAmount = BattleActionREF.GetData(battleActionSelected).GetCost();
					if (BattleActionREF.GetData(battleActionSelected).consumedType == BattleActionCostType.ConsumesTorpedos)
					{
						currentBattleGuide.OperateTORPEDOS(-(consumptionAmount));
						if (currentBattleGuideCombo != null)
							currentBattleGuideCombo.OperateTORPEDOS(-(consumptionAmount));
					}
					else if (translatedFight || BattleActionREF.GetData(battleActionSelected).consumedType == BattleActionCostType.ConsumesEp)
					{
						currentBattleGuide.OperateEP(-(consumptionAmount));
						if (currentBattleGuideCombo != null)
							currentBattleGuideCombo.OperateEP(-(consumptionAmount));
					}
					else
					{
						// scyphozoaAvoid and flying route the cost through TryFlee, and a combo
						// partner still pays AP.
						if (battleActionSelected == BattleAction.scyphozoaAvoid || battleActionSelected == BattleAction.flying)
						{
							TryFlee(consumptionAmount);
						}
						else
						{
							currentBattleGuide.OperateAP(-(consumptionAmount));
						}
						if (currentBattleGuideCombo != null)
						{
							currentBattleGuideCombo.OperateAP(-(consumptionAmount));
						}
					}
				}
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo("hasLW" + e);
			}
			if (currentBattleGuide != null)
				currentBattleGuide.SyncToGUIDE();
			if (currentBattleGuideCombo != null)
				currentBattleGuideCombo.SyncToGUIDE();
			// 719/1000 gives a 0.719 s pause before TourEtape2.
			yield return new WaitForSeconds(719f / 1000f);
			TourEtape2(targetAreAllied);
		}
		/// <summary>
		/// Same sequence again, with its own excluded action, countdown values and a 1.814 s delay;
		/// both of the first two catch blocks log only as debug info.
		/// </summary>
		IEnumerator Dematerialize(bool targetAreAllied) {
			global::DebugLogList.LogBattleSystem("Base Layer");
			if (currentBattleGuide == null)
			{
				MSG.AffDebugInfo("PRE_LOAD - List RkInteractionList");
				yield break;
			}
			// strongAttack ends this coroutine early, while VirtvTranslate handles it as a side
			// effect.
			if (battleActionSelected == BattleAction.strongAttack)
			{
				MSG.AffCriticalInfo("yes");
				yield break;
			}
			if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
				currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);

			float damages = BattleActionREF.GetData(battleActionSelected).GetDamages(translatedFight);
			// The energy points are only captured for frolion; specialAttack later writes this
			// value, which is 0 unless the action was frolion.
			int reducedCountdown = 0;
			if (battleActionSelected == BattleAction.frolion)
				reducedCountdown = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
			try
			{
				currentBattleGuide.DealBattleActionEffects(battleActionSelected);
				// takingPosition defends the first target.
				if (battleActionSelected == BattleAction.takingPosition)
					targetting.battleG_Targets[0].OnDefended();
			}
			catch (Exception e)
			{
				MSG.AffDebugInfo("SEA POINT FOUND FOR THE SKID at " + e);
			}
			try
			{
				DealTargetDamages(battleActionSelected, damages);
				int secondsCountdownReduction = 1;
				switch (battleActionSelected)
				{
					case BattleAction.t_superRecover:
					case BattleAction.t_lazerBeam:
						{
							// t_superRecover and t_lazerBeam take 54 s off the countdown: 80 s
							// becomes 26 s, while 50 s leads to SyncTranslation(true, false).
							secondsCountdownReduction = 54;
						}
						break;
					case BattleAction.t_largeShield:
						{
							secondsCountdownReduction = -198;
						}
						break;
				}
				if (secondsCountdownReduction>0)
				{
					ReplikaGuide rg = ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide);
					float remainingTimecountdown = rg.translationCountdown.GetTotalSecondsLeft();
					if (remainingTimecountdown > secondsCountdownReduction)
					{
						rg.translationCountdown.SetTimer(remainingTimecountdown - secondsCountdownReduction,false, false);
					}
					else
					{
						rg.translationCountdown.SyncTranslation(true,false);
					}
				}
			}
			catch (Exception e)
			{
				MSG.AffDebugInfo("SEA POINT FOUND FOR THE SKID at " + e);
			}
			try
			{
				switch (battleActionSelected)
				{
					case BattleAction.comboAelitaMike:
						{
							// Unlike the other PV changes in these methods, the amount here is
							// positive.
							currentBattleGuide.OperatePV(113);
						}
						break;

					case BattleAction.specialAttack:
						{
							global::DebugLogList.LogBattleSystem("frolion" + reducedCountdown);
							targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = reducedCountdown;

						}
						break;
				}
				// Sets showFailFlee to false, as in the first method.
				showFailFlee = false;
				global::DebugLogList.LogBattleSystem("marie-stuart" + battleActionSelected.ToString() + "[W2]" + currentBattleGuide.nom);
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo("awake gmap objects" + e);
			}
			try
			{
				// Cost is skipped for the named skill action and for a guide whose nom is
				// "aelita".
				if (currentBattleGuide != null && battleActionSelected != BattleAction.skillCrypÄeManaDisabledTransmt && currentBattleGuide.nom != "aelita")
				{
					var consumptionAmount = BattleActionREF.GetData(battleActionSelected).GetCost();
					if (BattleActionREF.GetData(battleActionSelected).consumedType == BattleActionCostType.ConsumesTorpedos)
					{
						currentBattleGuide.OperateTORPEDOS(-(consumptionAmount));
						if (currentBattleGuideCombo != null)
							currentBattleGuideCombo.OperateTORPEDOS(-(consumptionAmount));
					}
					else if (translatedFight || BattleActionREF.GetData(battleActionSelected).consumedType == BattleActionCostType.ConsumesEp)
					{
						currentBattleGuide.OperateEP(-(consumptionAmount));
						if (currentBattleGuideCombo != null)
							currentBattleGuideCombo.OperateEP(-(consumptionAmount));
					}
					else
					{

						// healingMobile and fallbackPosition go through TryFlee; every other AP
						// action is charged directly.
						if (battleActionSelected == BattleAction.healingMobile || battleActionSelected == BattleAction.fallbackPosition)
						{
							TryFlee(consumptionAmount);
						}
						else
						{
							currentBattleGuide.OperateAP(-(consumptionAmount));
						}
						if (currentBattleGuideCombo != null)
						{
							currentBattleGuideCombo.OperateAP(-(consumptionAmount));
						}
					}
				}
			}
			catch (Exception e)
			{
				MSG.AffCriticalInfo("skidCannotDetranslateLW" + e);
			}
			if (currentBattleGuide != null)
				currentBattleGuide.SyncToGUIDE();
			if (currentBattleGuideCombo != null)
				currentBattleGuideCombo.SyncToGUIDE();
			// 1814/1000 gives a 1.814 s pause before the second stage of the turn.
			yield return new WaitForSeconds(1814f / 1000f);
			TourEtape2(targetAreAllied);
		}
}
}
