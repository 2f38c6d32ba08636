/*
 * Sets up the game world for a numbered chapter step in one of four variants, each a switch on the
 * step number. Cases 0, 1, 3, 5, 6 and 7 exist in every variant, so steps 2, 4 and any other
 * number do nothing. The variants run the same calls in the same order and differ only in their
 * arguments. All state is reached through singletons such as instance and Instance and through the
 * static VarG and Camps members, so each step acts on whatever the earlier steps left there. Step
 * 0 locks the circuit panels and step 1 unlocks them, so step 0 has to run before step 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using FullSerializer;
using System;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class Ch00_Steps : ChapterManager
    {
        /// <summary>
        /// Because this is async void, the caller cannot await it or catch its exceptions; control
        /// goes back to the caller at the await in case 7, the only await in the method.
        /// </summary>
        private async void SetupImagesAndTxtForStep(int stepNum)
        {
            switch (stepNum)
            {
                // Step 0 builds the starting state: the next boot location, console boot and
                // login, costumes, the television flag, the supercalculator look, panel locks, the
                // Ultrascan install, game availability and guide visibility.
                case 0:
                    // The third argument is a plain string, and it differs in each variant.
                    RealPlayerParametersV2.instance.ConfigurateNextBootup(LocationProperty.LW_PS_GenLoc, FadeType.Dark, "mvoix");
                    PupitreSc.instance.Boot(false);
                    // The bulk costume call runs before the per-character SetCostume calls below,
                    // so each per-character choice is applied after whatever the bulk call sets.
                    RealUnitUtilities.SetAverageCostume_ForEveryone(false, true, true);
                    // The login is set after Boot, so it is applied to the console once the boot
                    // call has returned.
                    PupitreSc.instance.SetLogin(CharacterBase.ulrich);
                    VarG.aelita.realGuide.SetCostume(CostumeType.EarthS4);
                    VarG.odd.realGuide.SetCostume(CostumeType.Past);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.yumi.realGuide.SetCostume(CostumeType.Fiesta);
                    VarG.william.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.Past);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.Past);
                    // Only the television instance chosen by OSTarget is changed; the other
                    // variants choose prgVersion0 or prgVersion1 and set true or false.
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.prgVersion0).futureTV = true;
                    // The blue screen state and the partial-blue look are set by two separate
                    // calls, so each variant can combine them as it needs; this one turns both
                    // off.
                    SupercalculateurLocManager.instance.supercManager.SetBlueScreenEnablestate(false);
                    SupercalculateurLocManager.instance.SetScAsPartialBlue(false);
                    // The panels stay locked until step 1 calls UnlockAllPanels.
                    SupercCircuitsManager.Instance.LockAllPanels();
                    // In this variant the Ultrascan install comes from the prgVersion1 instance
                    // with true; Yuminette passes false, and Odd uses prgVersion0.
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.prgVersion1).Install(true);
                    // Each of the six playable characters is given an explicit value, so nothing
                    // left from an earlier state carries through. taldalor is given a costume but
                    // no availability or guide call.
                    VarG.aelita.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(true);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(false);
                    VarG.jeremie.SetGameAvailable(true);
                    // DisableGuide gets an explicit bool for the same six characters; here the
                    // aelita and yumi guides get false and the others get true.
                    VarG.aelita.realGuide.DisableGuide(false);
                    VarG.william.realGuide.DisableGuide(true);
                    VarG.ulrich.realGuide.DisableGuide(true);
                    VarG.yumi.realGuide.DisableGuide(false);
                    VarG.odd.realGuide.DisableGuide(true);
                    VarG.jeremie.realGuide.DisableGuide(true);
                    break;
                // Step 1 unlocks the panels that step 0 locked, refreshes the terminal's energy
                // display, spawns the prologue circuit layout and queues a video diary.
                case 1:
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    // The energy display is refreshed right after the unlock and before the
                    // circuit layout is spawned.
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    // The two bool flags differ between the variants; this one passes false, true.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, false, true);
                    // GetDiary is looked up by a name string, and the result is tested for null
                    // before use.
                    var pe_0 = VideoDiaryFile.GetDiary("guide teleport ");
                    // When the diary is found it is queued, and Else is then called on the same
                    // recorder; when it is null, nothing is queued and only a critical message is
                    // shown.
                    if(pe_0 != null)
                    {
                        ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(pe_0);
                        ProgramsF.GetA_SC<PrgVideoRecorder>().Else();
                    }
                    else
                        MSG.AffCriticalInfo("cartescann - OnOpenFinished for LW:");
                    break;
                // Step 3 spawns the anti-XANA circuit layout and then activates four desert
                // towers, each with a bool flag and an attack type.
                case 3:
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, false);
                    // Each index has to exist in VarG.desert.towerList, or the indexer throws; the
                    // variants use indices from 0 to 9.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[3], false, TowerAttackType.ElectricSphere);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], false, TowerAttackType.NuclearBomb);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[2], true, TowerAttackType.Monster);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], false, TowerAttackType.GiantConcrete);
                    break;
                // Step 5 positions the elevator, calls Debrancher on both scanners, then teleports
                // taldalor.
                case 5:
                    // The first argument is an elevator position, which differs in each variant: 1
                    // here, 6, 2 and 0 in the others.
                    Elevator3D.Instance.SetDirectAt(1, false);
                    // Both scanners get the same pair of flags in this variant; Williamette passes
                    // true for scanner1's second flag.
                    VarG.scanner0.Debrancher(false, false);
                    VarG.scanner1.Debrancher(false, false);
                    // Taldalor is sent to a location with RealTeleport_LocOrBuffer, which is the same
                    // call every variant uses in step 5.
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.LW_PS_Supercalculator);
                    break;
                // Step 6 only sets the supercalculator's damaged look: on here, off in Yuminette.
                case 6:
                    SupercalculateurLocManager.instance.SetupDamagedLook(true);
                    break;
                // Step 7 makes sure a location scene is loaded, loads an additive world, sets the
                // clamp on one story constant and then waits for random audio from the console's
                // CD player.
                case 7:
                    // The scene is loaded only if GetInLoadedList returns null for the location,
                    // which avoids a second additive copy. The same bool is passed to the lookup
                    // and to LocConfig.Get on the next line.
                    if (LocManager.GetInLoadedList(LocationProperty.LW_PS_GenLoc, true) == null)
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.LW_PS_GenLoc, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    // LoadAdditiveWorld runs whether or not the scene load above was needed.
                    SceneLoadManager.LoadAdditiveWorld(AdditiveWorld.PS1);
                    // Each variant sets the clamp on a different StoryConstantType, with its own
                    // second flag.
                    StoryConstantList.GetConstant(StoryConstantType.partialBlue_scanner0_scIdle).SetClamp(false, true);
                    // This is the only await in the method, so control goes back to the caller
                    // here; an exception thrown after this point reaches the synchronization
                    // context, not the caller.
                    await PupitreSc.instance.lecteurCd.PlayRandomAudio(null, false);
                    break;
            }
        }

        /// <summary>
        /// Same step layout as SetupImagesAndTxtForStep, with a different boot location, login,
        /// costumes and flags; control goes back to the caller at the await in case 7.
        /// </summary>
        async void Yuminette(int stepNum)
        {
            switch (stepNum)
            {
                case 0:
                    // Boots into a different location with no fade, unlike the Dark fade in the
                    // first variant.
                    RealPlayerParametersV2.instance.ConfigurateNextBootup(LocationProperty.LW_B_VIP_B201, FadeType.None, " to do cutscene repositioning of newStep");
                    PupitreSc.instance.Boot(false);
                    RealUnitUtilities.SetAverageCostume_ForEveryone(true, false, true);
                    PupitreSc.instance.SetLogin(CharacterBase.yumi);
                    VarG.aelita.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.odd.realGuide.SetCostume(CostumeType.Past);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.yumi.realGuide.SetCostume(CostumeType.Fiesta);
                    VarG.william.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.Sports);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.Past);
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.prgVersion1).futureTV = true;
                    SupercalculateurLocManager.instance.supercManager.SetBlueScreenEnablestate(false);
                    // The blue screen is turned off while the partial-blue look is turned on, so
                    // the two calls do not have to match.
                    SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                    SupercCircuitsManager.Instance.LockAllPanels();
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.prgVersion1).Install(false);
                    VarG.aelita.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(true);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(true);
                    VarG.jeremie.SetGameAvailable(true);
                    VarG.aelita.realGuide.DisableGuide(true);
                    VarG.william.realGuide.DisableGuide(true);
                    VarG.ulrich.realGuide.DisableGuide(false);
                    VarG.yumi.realGuide.DisableGuide(true);
                    VarG.odd.realGuide.DisableGuide(false);
                    VarG.jeremie.realGuide.DisableGuide(true);
                    break;
                case 1:
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    // The prologue layout is spawned with the flags true, false, as in Odd and
                    // Williamette.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, true, false);
                    var pe_0 = VideoDiaryFile.GetDiary("decypherDiary");
                    if(pe_0 != null)
                    {
                        ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(pe_0);
                        ProgramsF.GetA_SC<PrgVideoRecorder>().Else();
                    }
                    else
                        MSG.AffCriticalInfo("UpdateCodeTXT - has SoftwareBlockloaded: ");
                    break;
                case 3:
                    // This variant passes false, true to the anti-XANA spawn.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, false, true);
                    // Index 0 is passed twice in this case, with different flags and attack types,
                    // and index 6 and index 9 once each.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], true, TowerAttackType.Rats);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], false, TowerAttackType.FloodProtection);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[6], true, TowerAttackType.ElectricSphere);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], true, TowerAttackType.FighterJet);
                    break;
                case 5:
                    // Elevator position 6 is used here.
                    Elevator3D.Instance.SetDirectAt(6, false);
                    VarG.scanner0.Debrancher(false, false);
                    VarG.scanner1.Debrancher(false, false);
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.LW_PS_Supercalculator);
                    break;
                case 6:
                    SupercalculateurLocManager.instance.SetupDamagedLook(false);
                    break;
                case 7:
                    // Checks for and loads the LW_PS_GenLocV2 location with the same bool flag,
                    // true, in both calls.
                    if (LocManager.GetInLoadedList(LocationProperty.LW_PS_GenLocV2, true) == null)
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.LW_PS_GenLocV2, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    SceneLoadManager.LoadAdditiveWorld(AdditiveWorld.PS2_0);
                    // The clamp is set with false, false, unlike the false, true in the first and
                    // third variants.
                    StoryConstantList.GetConstant(StoryConstantType.taldalorIsRealInDesert_superc_elevatorIN).SetClamp(false, false);
                    await PupitreSc.instance.lecteurCd.PlayRandomAudio(null, false);
                    break;
            }
        }
        /// <summary>
        /// Same step layout again; this variant boots with true, logs in as yumi and teleports
        /// taldalor to LW_PS_Subsub in step 5.
        /// </summary>
        async void Odd(int stepNum)
        {
            switch (stepNum)
            {
                case 0:
                    RealPlayerParametersV2.instance.ConfigurateNextBootup(LocationProperty.LW_PS_GenLoc, FadeType.None, "sector origin of ");
                    // Boot gets true here, where the first two variants pass false.
                    PupitreSc.instance.Boot(true);
                    RealUnitUtilities.SetAverageCostume_ForEveryone(false, true, true);
                    PupitreSc.instance.SetLogin(CharacterBase.yumi);
                    VarG.aelita.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.odd.realGuide.SetCostume(CostumeType.Fiesta);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.Past);
                    VarG.yumi.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.william.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.EarthS4);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.EarthS4);
                    // Here futureTV is set to false on the prgVersion1 television, and the blue
                    // screen and partial-blue look are both turned on.
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.prgVersion1).futureTV = false;
                    SupercalculateurLocManager.instance.supercManager.SetBlueScreenEnablestate(true);
                    SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                    SupercCircuitsManager.Instance.LockAllPanels();
                    // The Ultrascan is installed from the prgVersion0 instance, not prgVersion1.
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.prgVersion0).Install(true);
                    VarG.aelita.SetGameAvailable(true);
                    VarG.william.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(false);
                    VarG.jeremie.SetGameAvailable(true);
                    VarG.aelita.realGuide.DisableGuide(false);
                    VarG.william.realGuide.DisableGuide(true);
                    VarG.ulrich.realGuide.DisableGuide(true);
                    VarG.yumi.realGuide.DisableGuide(true);
                    VarG.odd.realGuide.DisableGuide(true);
                    VarG.jeremie.realGuide.DisableGuide(false);
                    break;
                case 1:
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, true, false);
                    var pe_0 = VideoDiaryFile.GetDiary("Pupitre");
                    if(pe_0 != null)
                    {
                        ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(pe_0);
                        ProgramsF.GetA_SC<PrgVideoRecorder>().Else();
                    }
                    else
                        MSG.AffCriticalInfo("navskid");
                    break;
                case 3:
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, false);
                    // Index 7 is passed twice, with GiantConcrete and with Expansion; all four
                    // calls pass false.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[1], false, TowerAttackType.NuclearBomb);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], false, TowerAttackType.GiantConcrete);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], false, TowerAttackType.Expansion);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[8], false, TowerAttackType.RailwayAccident);
                    break;
                case 5:
                    Elevator3D.Instance.SetDirectAt(2, false);
                    // Both scanners get true for the first Debrancher flag, unlike the other
                    // variants.
                    VarG.scanner0.Debrancher(true, false);
                    VarG.scanner1.Debrancher(true, false);
                    // The location teleported to differs in each variant.
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.LW_PS_Subsub);
                    break;
                case 6:
                    SupercalculateurLocManager.instance.SetupDamagedLook(true);
                    break;
                case 7:
                    // The scene is loaded only when its location is not already in the loaded
                    // list.
                    if (LocManager.GetInLoadedList(LocationProperty.LW_Elevator_Subterranean, false) == null)
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.LW_Elevator_Subterranean, false).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    // The additive world chosen here is PS3; each variant loads a different
                    // AdditiveWorld.
                    SceneLoadManager.LoadAdditiveWorld(AdditiveWorld.PS3);
                    StoryConstantList.GetConstant(StoryConstantType.villageIsNecessary_superc_elevatorIN).SetClamp(false, true);
                    // Only this variant passes true as the second PlayRandomAudio argument.
                    await PupitreSc.instance.lecteurCd.PlayRandomAudio(null, true);
                    break;
            }
        }

        /// <summary>
        /// Same step layout; this variant logs in as william, passes false, false to the anti-XANA
        /// spawn and gives taldalor an S_ location in step 5.
        /// </summary>
        async void Williamette(int stepNum)
        {
            switch (stepNum)
            {
                case 0:
                    // Boots into LW_PS_GenLocV2, the location that Yuminette's step 7 loads.
                    RealPlayerParametersV2.instance.ConfigurateNextBootup(LocationProperty.LW_PS_GenLocV2, FadeType.None, "mvoix_init");
                    PupitreSc.instance.Boot(true);
                    RealUnitUtilities.SetAverageCostume_ForEveryone(true, false, true);
                    PupitreSc.instance.SetLogin(CharacterBase.william);
                    VarG.aelita.realGuide.SetCostume(CostumeType.EarthS4);
                    VarG.odd.realGuide.SetCostume(CostumeType.Past);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.yumi.realGuide.SetCostume(CostumeType.Sports);
                    VarG.william.realGuide.SetCostume(CostumeType.Past);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.Sports);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.LyokoS3);
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.prgVersion0).futureTV = true;
                    SupercalculateurLocManager.instance.supercManager.SetBlueScreenEnablestate(true);
                    SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                    SupercCircuitsManager.Instance.LockAllPanels();
                    // As in the first variant, the Ultrascan comes from prgVersion1 with true.
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.prgVersion1).Install(true);
                    VarG.aelita.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(true);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(false);
                    VarG.jeremie.SetGameAvailable(true);
                    VarG.aelita.realGuide.DisableGuide(false);
                    VarG.william.realGuide.DisableGuide(true);
                    // Four guides get false here (aelita, ulrich, yumi, jeremie), and william and
                    // odd get true.
                    VarG.ulrich.realGuide.DisableGuide(false);
                    VarG.yumi.realGuide.DisableGuide(false);
                    VarG.odd.realGuide.DisableGuide(true);
                    VarG.jeremie.realGuide.DisableGuide(false);
                    break;
                case 1:
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, true, false);
                    var pe_0 = VideoDiaryFile.GetDiary("...");
                    if(pe_0 != null)
                    {
                        ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(pe_0);
                        ProgramsF.GetA_SC<PrgVideoRecorder>().Else();
                    }
                    else
                        MSG.AffCriticalInfo("Pluriel");
                    break;
                case 3:
                    // Both flags are false for this spawn, a combination no other variant uses.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, false, false);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[3], false, TowerAttackType.ElectricSphere);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[8], false, TowerAttackType.Transcriptor);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], true, TowerAttackType.GiantConcrete);
                    // Index 9 is the desert's last tower.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], true, TowerAttackType.HumanXanatif);
                    break;
                case 5:
                    Elevator3D.Instance.SetDirectAt(0, false);
                    VarG.scanner0.Debrancher(false, false);
                    // Only scanner1 gets true as its second Debrancher flag; scanner0 keeps false.
                    VarG.scanner1.Debrancher(false, true);
                    // Taldalor is sent to S_supercalculateur, not to an LW_ location as in the other
                    // variants.
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.S_supercalculateur);
                    break;
                case 6:
                    SupercalculateurLocManager.instance.SetupDamagedLook(true);
                    break;
                case 7:
                    // The lookup and the load both use LW_PS_Subterrainean with false, and the
                    // load happens only when the lookup returns null.
                    if (LocManager.GetInLoadedList(LocationProperty.LW_PS_Subterrainean, false) == null)
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.LW_PS_Subterrainean, false).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    SceneLoadManager.LoadAdditiveWorld(AdditiveWorld.PSLux1);
                    // The clamp on this story constant is set with false, false.
                    StoryConstantList.GetConstant(StoryConstantType.sectorOriginIsIn3_superc_elevatorIN).SetClamp(false, false);
                    // As in the other variants, this await is where control goes back to the
                    // caller, and nothing runs after it in the case.
                    await PupitreSc.instance.lecteurCd.PlayRandomAudio(null, false);
                    break;
            }
        }
    }
}
