/*
 * Sets up the world for one numbered chapter step, using a switch on the step number. Each case
 * applies its own set of state changes to locations, characters, programs and the supercomputer.
 * Step numbers with no case, such as 2 or 4, change nothing. Because the method is async void, a
 * caller cannot await it: it runs synchronously until the await in step 7.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.Programs;
using IFSCL.RealWorld;
using static IFSCL.RealWorld.SupercCircuitsManager;

namespace IFSCL
{
    public partial class Ch00_Steps : ChapterManager
    {
        /// <summary>
        /// Each case is independent and ends in break, so only one step's setup runs per call.
        /// </summary>
        private async void SetupStep(int stepNum)
        {
            switch (stepNum)
            {
                case 0:
                    // Step 0 places the player, boots the console logged in as dalrenor, and then
                    // sets costumes, program state, game availability and guides.
                    RealPlayerParametersV2.instance.LaunchPlayerAtLoc(LocationProperty.ReplikaP1D1, FadeType.Dark, "incorrectValue");
                    PupitreSc.instance.Boot(false);
                    // Runs before the per-character SetCostume calls below, so those calls are the
                    // last costume settings applied to the named characters.
                    RealUnitUtilities.SetAverageCostume_ForEveryone(true, true, false);
                    PupitreSc.instance.SetLogin(CharacterBase.dalrenor);
                    VarG.aelita.realGuide.SetCostume(CostumeType.EarthS4);
                    VarG.odd.realGuide.SetCostume(CostumeType.Past);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.EarthS4);
                    VarG.yumi.realGuide.SetCostume(CostumeType.EarthS4);
                    VarG.william.realGuide.SetCostume(CostumeType.Past);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.Future);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.EarthS4);
                    ProgramsF.GetAByOS<PrgTelevision>().futureTV = false;
                    SupercalculateurLocManager.instance.supercManager.SetComputerAsOk(true);
                    SupercalculateurLocManager.instance.SetScAsPartialBlue(false);
                    Instance.KillAllStacked();
                    ProgramsF.GetAByOS<PrgUltrascan>().Install(false);
                    // Only ulrich, yumi and jeremie are made available; aelita, william and odd
                    // are not.
                    VarG.aelita.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(false);
                    VarG.jeremie.SetGameAvailable(true);
                    // Only aelita and yumi get true here; jeremie's guide is handled through
                    // SetGuideView instead.
                    VarG.aelita.realGuide.DisableGuide(true);
                    VarG.william.realGuide.DisableGuide(false);
                    VarG.ulrich.realGuide.DisableGuide(false);
                    VarG.yumi.realGuide.DisableGuide(true);
                    VarG.odd.realGuide.DisableGuide(false);
                    VarG.jeremie.realGuide.SetGuideView(false);
                    break;
                case 1:
                    // Step 1 clears stacked items and refreshes the terminal's energy display
                    // before spawning the prologue circuit configuration.
                    Instance.KillAllStacked();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    SpawnCircuitConfig_static(Instance.config_sc_prologueStart, false, true);
                    var diaryFile = VideoDiaryFile.GetDiary("Bubble Thought");
                    // When the lookup gives no usable diary, a critical message is shown and the
                    // step stops, so the recorder gets no reference and nothing plays.
                    if (!diaryFile)
                    {
                        MSG.AffCriticalInfo("link");
                        break;
                    }
                    // The reference is set before PlaySpeedRun so that playback has a diary to
                    // use.
                    ProgramsF.GetA_SC<PrgVideoRecorder>().SetReference(diaryFile);
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlaySpeedRun();
                    break;
                case 3:
                    // Step 3 spawns the circuit configuration, then activates towers at indices 7
                    // and 4 of the desert list, each twice, in the order 7, 4, 4, 7.
                    SpawnCircuitConfig_static(Instance.config_sc_antiXanaMk13, false, false);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], false, TowerAttackType.xana_present);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.xana_present);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.xana_present);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], false, TowerAttackType.xana_present);
                    break;
                case 5:
                    // Step 5 sets the elevator position, changes both scanners and teleports
                    // taldalor.
                    Elevator3D.Instance.SetDirectAt(8, false);
                    VarG.scanner0.SetActive(false, true);
                    VarG.scanner1.Debrancher(false, true);
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.q1);
                    break;
                case 6:
                    // Step 6 only changes the supercomputer location's damaged look.
                    SupercalculateurLocManager.instance.SetupDamagedLook(false);
                    break;
                case 7:
                    // The single-mode load happens only when the _PL location is absent from the
                    // loaded list, and it replaces all loaded scenes with the _PL location's
                    // scene.
                    if (LocManager.GetInLoadedList(LocationProperty._PL, false) == null)
                        SceneLoadManager.LoadSceneAsyncByName(LocConfig.Get(LocationProperty._PL, false).sceneLink.ToString(), LoadSceneMode.Single);
                    // Runs whether or not a load was started; the load itself is not awaited here.
                    SceneLoadManager.SetVisibility(AdditiveWorld._2D);
                    StoryConstantList.Get_Variable(StoryConstantType.prgScannersBroke).SetBoolean(true);
                    // Clears the CD reader's item; an async void method hands control back to its
                    // caller at this await if the task has not completed.
                    await PupitreSc.instance.lecteurCd.SetItem(null, true);
                    break;
            }
        }
    }
}
