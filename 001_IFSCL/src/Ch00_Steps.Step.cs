/*
 * Applies this chapter's story steps: one async method maps a step number to a block of calls on
 * shared singletons and static helpers. Those calls teleport the player, boot the console, dress
 * and lock characters, activate towers with monster attacks, and load additive scenes. Step
 * numbers without a case, such as 2 and 4, reach the default branch and change nothing. Only the
 * last case awaits anything, and because the method is async void, a caller cannot await it or
 * catch its exceptions.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class Ch00_Steps : ChapterManager
    {
        /// <summary>
        /// Each call runs one case and returns; cases share no local state, so steps can be run
        /// again or out of order with only the effects written in each case.
        /// </summary>
        private async void Step(int stepNum)
        {
            switch (stepNum)
            {
                case 0:

                    // FadeType.None places the player at the start location with no fade
                    // transition.
                    RealPlayerParametersV2.instance.TeleportTo(
                        LocationProperty.DM_904,
                        FadeType.None,
                        " isKnownFromSC = false");

                    PupitreSc.instance.Boot(true);

                    // Visibility is set before seating Aelita at the console, so the seat change
                    // follows the visibility update.
                    RealUnitUtilities.SetVisibility(false, true, false);
                    PupitreSc.instance.SitAt(CharacterBase.aelita);

                    VarG.aelita.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.odd.realGuide.SetCostumeForType(CostumeType.Pyjamas);
                    VarG.ulrich.realGuide.SetCostumeForType(CostumeType.Pyjamas);
                    VarG.yumi.realGuide.SetCostume(CostumeType.Pyjamas);
                    VarG.william.realGuide.SetCostume(CostumeType.LyokoS3);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.Past);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.LyokoS4);

                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.SuperCalculateur).futureTV = true;

                    SupercalculateurLocManager.instance.supercManager.SetupUnstableLook(false);
                    SupercalculateurLocManager.instance.SetupBlueSc(true);

                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    ProgramsF.GetAByOS<PrgUltrascan>().Install(false);

                    // Aelita is unlocked while Ulrich and Yumi are locked; William and Odd are
                    // only marked selectable, and Jeremie is made available through a separate
                    // game-availability flag.
                    VarG.aelita.SetLocked(false);
                    VarG.william.SetSelectable(true);
                    VarG.ulrich.SetLocked(true);
                    VarG.yumi.SetLocked(true);
                    VarG.odd.SetSelectable(true);
                    VarG.jeremie.SetGameAvailable(true);

                    // Each character's guide is set separately here, through the disable,
                    // guide-disable and unavailable calls.
                    VarG.aelita.realGuide.DisableGuide(true);
                    VarG.william.realGuide.Disable(false);
                    VarG.ulrich.realGuide.DisableGuide(false);
                    VarG.yumi.realGuide.SetUnavailable(true);
                    VarG.odd.realGuide.SetUnavailable(false);
                    VarG.jeremie.realGuide.Disable(true);
                    break;
                case 1:

                    SupercCircuitsManager.Instance.Electrocution();
                    ProgramsF.GetA_SC<PrgTerminal>().PlayAccessDeniedSound();

                    SupercCircuitsManager.Module_SetupCircuitImbuement(
                        SupercCircuitsManager.Instance.config_sc_prologueStart,
                        true,
                        true);

                    // The lookup can return null; the else branch then shows a critical message
                    // instead of playing anything.
                    var A14 = VideoDiaryFile.FetchDiaryFromName(" (");

                    if (A14 != null)
                    {
                        // The album is started first, and then the recorder plays the last unit
                        // found.
                        ProgramsF.GetA_SC<PrgVideoRecorder>()
                            .PlayAlbum(A14);

                        ProgramsF.GetA_SC<PrgVideoRecorder>()
                            .PlayLastUnitFound();
                    }
                    else
                    {
                        MSG.AffCriticalInfo("#FF9E7A");
                    }

                    break;
                case 3:

                    // The monster-strength module is applied before the towers below are
                    // activated.
                    SupercCircuitsManager.Module_AddMonsterStrength(
                        SupercCircuitsManager.Instance.config_sc_antiXanaMk13,
                        false,
                        true);

                    //some monsters

                    Camps.xana.ActiverTourFinal(
                        VarG.desert.towerList[3],
                        false,
                        TowerAttackType.Krabe);

                    // Towers at indexes 3, 2, 6 and 9 are used, so the desert tower list needs at
                    // least ten entries or indexing fails.
                    Camps.xana.ActiverTourFinal(
                        VarG.desert.towerList[2],
                        false,
                        TowerAttackType.TarantulaElec);

                    // Only this activation passes true as the second argument.
                    Camps.xana.ActiverTourFinal(
                        VarG.desert.towerList[6],
                        true,
                        TowerAttackType.Kankrelat);

                    Camps.xana.ActiverTourFinal(
                        VarG.desert.towerList[9],
                        false,
                        TowerAttackType.BlokPute);

                    break;

                case 5:

                    Elevator3D.Instance.SetDirectAt(4, true);

                    VarG.scanner0.SetSwitches(true, false);
                    // The two scanners are configured differently: switches are set on scanner0,
                    // and plugs are set on scanner1.
                    VarG.scanner1.SetPlugs(false, true);

                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.DM_SC_Industrie);

                    break;
                case 6:
                    SupercalculateurLocManager.instance.SetupDamagedLook(false);
                    break;
                case 7:
                    // The chapter scene is loaded only when the location is not already loaded, so
                    // repeating step 7 does not add a second copy.
                    if (LocManager.GetInLoadedList(LocationProperty.DM_SC_UltimaShadows, false) == null)
                    {
                        SceneLoadManager.LoadChapter(LocConfig.GetConfig(LocationProperty.DM_SC_UltimaShadows, false).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    }

                    SceneLoadManager.LoadAdditive(
                        AdditiveWorld.NonInteractive_SC_UltimaShadows,
                        AdditiveWorld.NonInteractive_DesertSC);

                    // netSync is false, so the time lock is released locally only.
                    StoryConstantList.GetConstant(StoryConstantType.ChapterTimeLocked).SetValue(false, netSync: false);

                    // Clearing the console's CD reader item is the only awaited call, so the step
                    // finishes only after it completes.
                    await PupitreSc.instance.lecteurCd.SetItem(null, true);
                    break;
                default:
                    break;
            }
        }
    };
}
