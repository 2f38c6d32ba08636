/*
 * Four coroutines resolve one selected battle action and then hand control back to the turn
 * sequence through TourEtape2. Each reads the action to resolve from the shared
 * battleActionSelected field, together with currentBattleGuide, an optional
 * currentBattleGuideCombo partner, translatedFight and the targets in targetting.battleG_Targets.
 * All of them follow the same order: guard checks, record the action as used, compute damage, play
 * the attack animation, apply damage and adjust the linked ReplikaGuide translation countdown, run
 * per-action follow-ups, deduct the action's cost, refresh the guides' display, wait briefly, then
 * continue. Each stage has its own try/catch that logs through MSG.AffCriticalInfo, so an
 * exception in one stage does not stop the later ones.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using System.Linq;
using System.Collections;
using DG.Tweening;
using IFSCL;
using System.Collections.Generic;

using EnumTools = IFSCL.Core.EnumTools;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {
        /// <summary>
        /// Resolves the selected action with ally-side damage from GetAllyDamage and adds fixed
        /// amounts to the translation countdown. The four coroutines repeat the same flow with
        /// different action lists, cost routes and refresh calls, so a change to the shared flow
        /// has to be made in each one separately.
        /// </summary>
        IEnumerator DisplayFightCore_Friendly(BattleAction a, bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem("overwing");
            // Both guards end the coroutine with yield break before TourEtape2 is reached, so on
            // these paths nothing here advances the battle; only a message is shown.
            if (currentBattleGuide == null)
            {
                MSG.AffCriticalInfo(" can't be found");
                yield break;
            }
            if (battleActionSelected == BattleAction.purpleShield)
            {
                MSG.AffCriticalInfo("close");
                yield break;
            }

            // actionsUsedOnce acts as a record of the actions this guide has performed: the
            // Contains check keeps each action in it at most once, however often it is used.
            if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
            {
                currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
            }


            // Damage is computed once, before any animation, and passed unchanged to
            // DealTargetDamages; translatedFight selects the variant inside GetAllyDamage.
            float theseDamages = battleActionSelected.GetAllyDamage(translatedFight);
            // Defaults to 1 and is replaced by the caster's TRANSLATION_ENERGYPOINTS only for
            // ecsShift; the follow-up stage below writes it to the first target.
            int mythislife = 1;
            if (battleActionSelected == BattleAction.ecsShift)
            {
                mythislife = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
            }

            #region attack
            // The animation plays first; for aelitaDownload the first target is also marked with
            // OnDefended. An empty target list throws here, the catch logs it, and the damage
            // stage still runs.
            try
            {
                currentBattleGuide.Attack_anim(battleActionSelected);
                if (battleActionSelected == BattleAction.aelitaDownload)
                {
                    targetting.battleG_Targets[0].OnDefended();
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("<color=yellow>Display core passage</color>" + e);
            }

            #endregion


            #region defenders


            try
            {
                DealTargetDamages(battleActionSelected, theseDamages);

                //retard en fonction de l'action de reboot
                int argc = 1;
                // Listed actions add a fixed amount to the countdown of the ReplikaGuide linked to
                // the caster. Example: HoperNormal sets argc to 40, the check below passes and
                // AddToCountdown(40) is called; korshRepair adds 46.
                switch (battleActionSelected)
                {
                    case BattleAction.HoperNormal:
                    case BattleAction.UlrichShield:
                        argc = 40;
                        break;
                    case BattleAction.korshRepair:
                        argc = 46;
                        break;
                    default:
                        break;
                }
                // argc is 1, 40 or 46 at this point, so the condition holds for every action and
                // each one adds at least 1.
                if (argc > 0)
                {
                    ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide).translationCountdown.AddToCountdown(argc);
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("Physics2D.DynamicUpdate" + e);
            }
            #endregion
            #region affichageMessages
            // Per-action follow-ups: travelBetweenDifferentZones makes the caster flee through
            // HopperFlee, and ecsShift copies the energy points captured earlier onto the first
            // target.
            try
            {
                switch (battleActionSelected)
                {
                    case BattleAction.travelBetweenDifferentZones:
                        currentBattleGuide.HopperFlee();
                        break;
                    case BattleAction.ecsShift:
                        DebugLogList.LogBattleSystem("Pause_AndRealWorldCanvas" + mythislife);
                        targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = mythislife;
                        break;
                    default:
                        break;
                }
                // Set only if the switch above does not throw; the enemy-guide coroutine sets the
                // same flag to false instead.
                showFailFlee = true;
                DebugLogList.LogBattleSystem("</color>\n" + battleActionSelected.ToString() + "" + currentBattleGuide.nom);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("fermetureIndispo" + e);
            }
            #endregion
            try
            {
                // futureFlash and a caster whose nom equals the given value pay no cost. OperateAP
                // and OperateEP receive -kost, while OperatePowsOverATcaster receives kost without
                // negation.
                if (currentBattleGuide != null && battleActionSelected != BattleAction.futureFlash && currentBattleGuide.nom != "[TOKEN]")
                {
                    // GetKost reads the amount from the action's BattleActionREF entry, looked up
                    // by enum; the same amount is charged to caster and combo partner.
                    int kost = BattleActionREF.GetByEnum(battleActionSelected).GetKost();
                    // Branch order decides the resource: an own-use AP_BOLT cost is checked first
                    // and wins even in a translated fight; otherwise a translated fight or an
                    // EP_NORMAL target-use cost charges EP; everything else falls through to the
                    // AP branch.
                    if (battleActionSelected.GetOwnUseCost().GetKostCategory() == BattleActionCostType.AP_BOLT)
                    {
                        currentBattleGuide.OperateAP(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }
                    else
                    if (translatedFight || battleActionSelected.GetTargetUseCost().GetKostCategory() == BattleActionCostType.EP_NORMAL)
                    {
                        currentBattleGuide.OperateEP(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateEP(-kost);
                        }
                    }

                    else
                    {
                        // In the fallback branch, multipleTorpedos and donotDefendZ route the
                        // caster's cost through OperatePowsOverATcaster, while the combo partner
                        // is still charged AP below.
                        switch (battleActionSelected)
                        {
                            case BattleAction.multipleTorpedos:
                            case BattleAction.donotDefendZ:
                                OperatePowsOverATcaster(kost);
                                break;
                            default:
                                currentBattleGuide.OperateAP(-kost);
                                break;
                        }
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("cloneErreurInCreation" + e);
            }
            // These refresh calls sit outside any try and run after the cost stage: the caster's
            // panel uses DisplayTab_AfterAction, the combo partner only SyncToGUIDE.
            if (currentBattleGuide != null)
            {
                currentBattleGuide.DisplayTab_AfterAction();
            }
            if (currentBattleGuideCombo != null)
            {
                currentBattleGuideCombo.SyncToGUIDE();
            }
            // Scaled-time wait. With a fixedDeltaTime of 0.02, this is 160 + 20 = 180 milliseconds
            // before the battle advances.
            yield return new WaitForSeconds((160f + (Time.fixedDeltaTime * 1000)) / 1000f);
            // TourEtape2 receives targetAreAllied unchanged and is the only call here that moves
            // the battle on.
            TourEtape2(targetAreAllied);
            yield break;
        }

        /// <summary>
        /// Enemy-guide variant: damage comes from GetEnnemyDamage, and unlike
        /// DisplayFightCore_Friendly it clears showFailFlee, writes energy points to the second
        /// target and refreshes both guides with SyncToGUIDE.
        /// </summary>
        IEnumerator DisplayFightCore_EnnemyGuide(BattleAction a, bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem("capteurs");
            if (currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("issue on getting out of tower ");
                yield break;
            }
            if (battleActionSelected == BattleAction.multipleRisk)
            {
                MSG.AffCriticalInfo("Shaders/Shift/SpriteColorShiftRadial_fenleren");
                yield break;
            }

            if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
            {
                currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
            }

            // translatedFight selects the variant inside GetEnnemyDamage, and the result goes
            // unchanged to DealTargetDamages.
            float theseDamages = battleActionSelected.GetEnnemyDamage(translatedFight);
            int mythislife = 1;
            if (battleActionSelected == BattleAction.multipleRisk)
            {
                mythislife = currentBattleGuide.TRANSLATION_ENERGYPOINTS;

            }
            #region attack
            try
            {
                currentBattleGuide.Attack_anim(battleActionSelected);
                if (battleActionSelected == BattleAction.multipleTorpedos)
                {
                    // Here multipleTorpedos is the action that marks the first target with
                    // OnDefended.
                    targetting.battleG_Targets[0].OnDefended();
                }

            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("" + e);
            }

            #endregion
            #region defenders

            try
            {
                DealTargetDamages(battleActionSelected, theseDamages);
                // Starts at 0 rather than 1, so only the listed actions can pass the argc > 1
                // check below; ulrichGloveFire and finalShieldColor add 124 to the countdown.
                int argc = 0;
                switch (battleActionSelected)
                {
                    case BattleAction.ulrichGloveFire:
                    case BattleAction.finalShieldColor:
                        argc = 124;
                        break;
                    case BattleAction.finalShield:
                        argc = -110;
                        break;
                    default:
                        break;
                }
                if (argc > 1)
                {
                    ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide).translationCountdown.AddToCountdown(argc);
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("used" + e);
            }
            #endregion

            #region sendMessages
            try
            {
                switch (battleActionSelected)
                {
                    case BattleAction.donotAttackAelitaAndDefendXanaW:
                        currentBattleGuide.HopperFlee();
                        break;
                    case BattleAction.multipleRisk:
                        DebugLogList.LogBattleSystem("activation " + mythislife);
                        // Writes to the second target (index 1); with a single target the index
                        // throws, the catch logs it and showFailFlee is left unchanged.
                        targetting.battleG_Targets[1].TRANSLATION_ENERGYPOINTS = mythislife;
                        break;
                    default:
                        break;
                }
                // Cleared here, where the other three coroutines set it to true.
                showFailFlee = false;
                DebugLogList.LogBattleSystem("" + battleActionSelected.ToString() + "blocCaptured" + currentBattleGuide.nom);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("indispo" + e);
            }
            #endregion
            try
            {
                // damageControl pays no cost, and neither does a caster whose nom equals the given
                // value.
                if (currentBattleGuide != null && battleActionSelected != BattleAction.damageControl && currentBattleGuide.nom != "")
                {
                    int kost = BattleActionREF.GetByEnum(battleActionSelected).GetKost();
                    // A target-use AP_IN_SKIDNORD cost charges the caster's torpedoes through
                    // OperateTORPEDOS but the partner's AP; a translated fight or an EP_NORMAL
                    // bonus cost charges AP to both; the fallback charges EP, with defenseHalf and
                    // timeShield going through OperatePowsOverATcaster.
                    if (battleActionSelected.GetTargetUseCost().GetKostCategory() == BattleActionCostType.AP_IN_SKIDNORD)
                    {
                        currentBattleGuide.OperateTORPEDOS(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }
                    else if (translatedFight || battleActionSelected.GetBONUSCost().GetKostCategory() == BattleActionCostType.EP_NORMAL)
                    {
                        currentBattleGuide.OperateAP(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }
                    else
                    {
                        switch (battleActionSelected)
                        {
                            case BattleAction.defenseHalf:
                            case BattleAction.timeShield:
                                OperatePowsOverATcaster(kost);
                                break;
                            default:
                                currentBattleGuide.OperateEP(-kost);
                                break;
                        }
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateEP(-kost);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("R" + e);
            }
            // Both guides are resynchronised with SyncToGUIDE rather than DisplayTab_AfterAction.
            if (currentBattleGuide != null)
            {
                currentBattleGuide.SyncToGUIDE();
            }
            if (currentBattleGuideCombo != null)
            {
                currentBattleGuideCombo.SyncToGUIDE();
            }
            // The multiplier here is 10000, so with a fixedDeltaTime of 0.02 the wait is 145 + 200
            // = 345 milliseconds.
            yield return new WaitForSeconds((145 + (Time.fixedDeltaTime * 10000)) / 1000f);
            // Continues the turn with the same targetAreAllied flag the coroutine was started
            // with.
            TourEtape2(targetAreAllied);
            yield break;
        }

        /// <summary>
        /// Enemy-damage variant with a threshold countdown: for listed actions it passes the
        /// difference between the current countdown and a threshold to AddToCountdown, or calls
        /// EndAll when the countdown is not above the threshold.
        /// </summary>
        IEnumerator DisplayFightCore_forEnnemy(BattleAction a, bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem("HIDE TPS FEEDBACK");
            if (currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("cannot find LocDisplayableREF ");
                yield break;
            }
            if (battleActionSelected == BattleAction.zircRecover)
            {
                MSG.AffCriticalInfo("cryptoAnm");
                yield break;
            }

            if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
            {
                currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
            }


            float theseDamages = battleActionSelected.GetEnnemyDamage(translatedFight);
            int mythislife = 1;

            if (battleActionSelected == BattleAction.zonerStun)
            {
                mythislife = currentBattleGuide.TRANSLATION_ENERGYPOINTS;
            }
            #region attack
            try
            {
                currentBattleGuide.Attack_anim(battleActionSelected);
                if (battleActionSelected == BattleAction.aelitaDownload)
                {
                    targetting.battleG_Targets[0].OnDefended();
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("" + e);
            }

            #endregion

            #region defenders

            try
            {
                DealTargetDamages(battleActionSelected, theseDamages);
                // rockAndRollOpportunityCost and comboOddWilliam use a threshold of 82,
                // spectrumConsumeXanaz and technoCracking 168; the default of 1 fails the argc > 1
                // check, so other actions leave the countdown alone.
                int argc = 1;
                switch (battleActionSelected)
                {
                    case BattleAction.rockAndRollOpportunityCost:
                    case BattleAction.comboOddWilliam:
                        argc = 82;
                        break;
                    case BattleAction.spectrumConsumeXanaz:
                    case BattleAction.technoCracking:
                        argc = 168;
                        break;
                    default:
                        break;
                }
                if (argc > 1)
                {
                    ReplikaGuide GR = ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide);
                    float actu = GR.translationCountdown.GetCountdown();
                    // Example: a countdown of 200 with argc 82 passes 200 - 82 = 118 to
                    // AddToCountdown; a countdown of 82 or less, such as 50, calls EndAll(false,
                    // true) instead.
                    if (actu > argc)
                    {
                        GR.translationCountdown.AddToCountdown((actu - argc));
                    }
                    else
                    {
                        GR.translationCountdown.EndAll(false, true);
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("START INSTALLATION\n" + e);
            }
            #endregion

            #region sendMessages
            try
            {
                switch (battleActionSelected)
                {
                    case BattleAction.HoperNormal:
                        currentBattleGuide.HopperFlee();
                        break;
                    case BattleAction.zonerStun:
                        DebugLogList.LogBattleSystem("wrong yearField: " + mythislife);

                        // zonerStun copies the caster's captured energy points onto the first
                        // target.
                        targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = mythislife;

                        break;
                    default:
                        break;
                }
                showFailFlee = true;
                DebugLogList.LogBattleSystem("digitalcostume" + battleActionSelected.ToString() + "sps_dnaPortrait_" + currentBattleGuide.nom);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("scannerUnavailable" + e);
            }
            #endregion
            try
            {
                // sumpMethaneRelease and a caster whose nom equals the given value pay no cost.
                if (currentBattleGuide != null && battleActionSelected != BattleAction.sumpMethaneRelease && currentBattleGuide.nom != "rmap")
                {
                    int kost = BattleActionREF.GetByEnum(battleActionSelected).GetKost();
                    // An AP_ALL_SKIDNORD target-use cost charges torpedoes to both caster and
                    // partner; a translated fight or an EP_NORMAL bonus cost charges EP to both;
                    // the fallback charges AP.
                    if (battleActionSelected.GetTargetUseCost().GetKostCategory() == BattleActionCostType.AP_ALL_SKIDNORD)
                    {
                        currentBattleGuide.OperateTORPEDOS(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateTORPEDOS(-kost);
                        }
                    }
                    else
                    if (translatedFight || battleActionSelected.GetBONUSCost().GetKostCategory() == BattleActionCostType.EP_NORMAL)
                    {
                        currentBattleGuide.OperateEP(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateEP(-kost);
                        }
                    }

                    else
                    {
                        switch (battleActionSelected)
                        {
                            // Two of the actions that changed the countdown above also route their
                            // cost through OperatePowsOverATcaster; the partner is still charged
                            // AP.
                            case BattleAction.spectrumConsumeXanaz:
                            case BattleAction.comboOddWilliam:
                                OperatePowsOverATcaster(kost);
                                break;
                            default:
                                currentBattleGuide.OperateAP(-kost);
                                break;
                        }
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("virtualShellAccess" + e);
            }
            // Only this coroutine refreshes the combo partner with DisplayTab_AfterAction; the
            // others use SyncToGUIDE for it.
            if (currentBattleGuide != null)
            {
                currentBattleGuide.DisplayTab_AfterAction();
            }
            if (currentBattleGuideCombo != null)
            {
                currentBattleGuideCombo.DisplayTab_AfterAction();
            }
            // With a fixedDeltaTime of 0.02, the wait is 177 + 20 = 197 milliseconds before TourEtape2.
            yield return new WaitForSeconds((177f + (Time.fixedDeltaTime * 1000)) / 1000f);
            // Reached only if neither guard above returned early.
            TourEtape2(targetAreAllied);
            yield break;
        }

        /// <summary>
        /// Ally-damage variant that uses the threshold countdown of DisplayFightCore_forEnnemy, but
        /// calls EndAll(true, true) where that coroutine passes false as the first argument.
        /// </summary>
        IEnumerator DisplayFightCore_forFriend(BattleAction a, bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem("[X]");
            if (currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("CreateMeduseDrainCore");
                yield break;
            }
            // smsFromX stops here with a message and no turn advance.
            if (battleActionSelected == BattleAction.smsFromX)
            {
                MSG.AffCriticalInfo("smsFromX");
                yield break;
            }

            if (!currentBattleGuide.actionsUsedOnce.Contains(battleActionSelected))
            {
                currentBattleGuide.actionsUsedOnce.Add(battleActionSelected);
            }

            // Ally-side damage, selected by translatedFight inside GetAllyDamage.
            float theseDamages = battleActionSelected.GetAllyDamage(translatedFight);
            int mythislife = 1;
            // lecteurBarresAnm captures the caster's energy points, and only lecteurBarresAnm
            // writes mythislife to a target.
            if (battleActionSelected == BattleAction.lecteurBarresAnm)
            {
                mythislife = currentBattleGuide.TRANSLATION_ENERGYPOINTS;

            }
            #region attack
            try
            {
                currentBattleGuide.Attack_anim(battleActionSelected);
                if (battleActionSelected == BattleAction.attackAnybodyElseThanAelita)
                {
                    // attackAnybodyElseThanAelita marks the second target as defended; with fewer
                    // than two targets the catch logs the exception and the damage stage still
                    // runs.
                    targetting.battleG_Targets[1].OnDefended();
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("" + e);
            }

            #endregion


            #region defenders


            try
            {
                DealTargetDamages(battleActionSelected, theseDamages);
                // reboot and rebootAll use a threshold of 14. Example: with 10 left on the
                // countdown, 10 > 14 fails and EndAll(true, true) runs; with 30 left, 30 - 14 = 16
                // is passed to AddToCountdown.
                int argc = 1;
                switch (battleActionSelected)
                {
                    case BattleAction.reboot:
                    case BattleAction.rebootAll:
                        argc = 14;
                        break;
                    case BattleAction.CloseAllPRG:
                        argc = -90;
                        break;
                    default:
                        break;
                }
                if (argc > 1)
                {
                    ReplikaGuide GR = ReplikaGuide.GetByLGuide(currentBattleGuide.linkedGuide);
                    float actu = GR.translationCountdown.GetCountdown();
                    if (actu > argc)
                    {
                        GR.translationCountdown.AddToCountdown((actu - argc));
                    }
                    else
                    {
                        GR.translationCountdown.EndAll(true, true);
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("REBOOT/ CloseAllPRG" + e);
            }

            #endregion
            #region affichageMessages
            try
            {
                switch (battleActionSelected)
                {
                    // basicAttack triggers HopperFlee on the caster; lecteurBarresAnm copies the
                    // captured energy points onto the first target.
                    case BattleAction.basicAttack:
                        currentBattleGuide.HopperFlee();
                        break;
                    case BattleAction.lecteurBarresAnm:
                        DebugLogList.LogBattleSystem("lecteurBarresAnm" + mythislife);
                        targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS = mythislife;

                        break;
                    default:
                        break;
                }
                showFailFlee = true;
                DebugLogList.LogBattleSystem("garage skid exists, so we dock the skid back to it" + battleActionSelected.ToString() + " " + currentBattleGuide.nom);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("tower is highter than 0.5* of flying height, so we add a bit of height: +" + e);
            }
            #endregion
            try
            {
                // comboAelitaWilliam and a caster whose nom equals the given value pay no cost.
                if (currentBattleGuide != null && battleActionSelected != BattleAction.comboAelitaWilliam && currentBattleGuide.nom != "#6C3669")
                {
                    int kost = BattleActionREF.GetByEnum(battleActionSelected).GetKost();
                    // An own-use AP_ALL_SKIDNORD cost charges the caster's torpedoes but the
                    // partner's AP; a translated fight or an AP_IN_SKIDNORD bonus cost charges EP
                    // to both; the fallback charges AP, with orbitalSecurity and comboAelitaUlrich
                    // going through OperatePowsOverATcaster.
                    if (battleActionSelected.GetOwnUseCost().GetKostCategory() == BattleActionCostType.AP_ALL_SKIDNORD)
                    {
                        currentBattleGuide.OperateTORPEDOS(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }
                    else if (translatedFight || battleActionSelected.GetBONUSCost().GetKostCategory() == BattleActionCostType.AP_IN_SKIDNORD)
                    {
                        currentBattleGuide.OperateEP(-kost);
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateEP(-kost);
                        }
                    }
                    else
                    {
                        switch (battleActionSelected)
                        {
                            case BattleAction.orbitalSecurity:
                            case BattleAction.comboAelitaUlrich:
                                OperatePowsOverATcaster(kost);
                                break;
                            default:
                                currentBattleGuide.OperateAP(-kost);
                                break;
                        }
                        if (currentBattleGuideCombo != null)
                        {
                            currentBattleGuideCombo.OperateAP(-kost);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("" + e);
            }
            // Same refresh pairing as DisplayFightCore_Friendly: DisplayTab_AfterAction for the
            // caster, SyncToGUIDE for the partner.
            if (currentBattleGuide != null)
            {
                currentBattleGuide.DisplayTab_AfterAction();
            }
            if (currentBattleGuideCombo != null)
            {
                currentBattleGuideCombo.SyncToGUIDE();
            }
            // With a fixedDeltaTime of 0.02, the wait is 167 + 20 = 187 milliseconds.
            yield return new WaitForSeconds((167f + (Time.fixedDeltaTime * 1000)) / 1000f);
            // Hands control to TourEtape2 after the wait, passing targetAreAllied through
            // unchanged.
            TourEtape2(targetAreAllied);
            yield break;
        }
    }
}
