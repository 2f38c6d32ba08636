/*
 * Sets up chapter-0 world state one step at a time. Each of the four public methods switches on
 * stepNum and runs one group of calls against shared singletons such as
 * RealPlayerParametersV2.instance, PupitreSc.instance, SupercCircuitsManager.Instance and
 * Elevator3D.Instance, and against the character and scanner fields in VarG. In every method the
 * step numbers do the same kind of work. Step 0 seeds location, console login, costumes,
 * supercomputer and character state; 1 starts the prologue circuits and plays a video diary; 3
 * spawns the anti-Xana circuits and activates desert towers; 5 sets the elevator, scanners and
 * taldalor; 6 sets the active panel; 7 swaps scenes and clears the CD reader. Steps 2 and 4, and
 * any value outside 0 to 7, reach default and change nothing. Because the methods are async void,
 * no caller can await them, and every step except 7 has no await, so it finishes before the call
 * returns.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    public partial class Ch00_Steps : ChapterManager
    {
        /// <summary>
        /// Runs one step of this variant. Step 0 preselects ScanAnalysis with FadeType.None and
        /// logs William into the console.
        /// </summary>
        public async void PreSelectAndExecute(int stepNum, object parameter = null)
        {
            switch (stepNum)
            {
                case 0:
                    LocationProperty loc3 = LocationProperty.ScanAnalysis;
                    RealPlayerParametersV2.instance.PreSelectOtherLocation(loc3, FadeType.None, "CLONAGE PreSelectAndExecute ");
                    // The console is booted, then ToSupercAndBootLogin runs, then the login
                    // character is set; every variant keeps this order and changes only the flags
                    // and the character.
                    PupitreSc.instance.Boot(true);
                    RealUnitUtilities.ToSupercAndBootLogin(true, true, false);
                    PupitreSc.instance.SetLogin(CharacterBase.william);
                    // Costumes are set for all seven characters, taldalor included; which
                    // characters use SetCostume and which use SetCostumeFixed differs from one
                    // variant to the next.
                    VarG.aelita.realGuide.SetCostume(CostumeType.Sports);
                    VarG.odd.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.ulrich.realGuide.SetCostumeFixed(CostumeType.Fiesta);
                    VarG.yumi.realGuide.SetCostumeFixed(CostumeType.Future);
                    VarG.william.realGuide.SetCostumeFixed(CostumeType.Pyjamas);
                    VarG.jeremie.realGuide.SetCostumeFixed(CostumeType.Past);
                    VarG.taldalor.realGuide.SetCostumeFixed(CostumeType.Fiesta);
                    // The television program is looked up by OS target, and here the FutureSC
                    // instance gets futureTV set to true.
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.FutureSC).futureTV = true;
                    SupercalculateurLocManager.instance.supercManager.SetSupercalculateurIsLocked(false); // variable de jeu
                    SupercalculateurLocManager.instance.SetScAsPartialBlue(false); // mise a jour de l'objet reel supercalculateur
                    // Panels are unlocked with the NoVideo call here; StepChapter and
                    // ActivTableauBleu call UnlockAllPanels, and the fallback variant unlocks none
                    // in step 0.
                    SupercCircuitsManager.Instance.UnlockAllPanelsNoVideo();
                    // The FutureSC Ultrascan is installed with false, where StepChapter installs
                    // the MainSC one with true.
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.FutureSC).Install(false);
                    // Availability is set for six characters. Taldalor gets a costume here but no
                    // availability or guide state.
                    VarG.aelita.SetGameAvailable(true);
                    VarG.william.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(false);
                    VarG.odd.SetGameAvailable(true);
                    VarG.jeremie.SetGameAvailable(false);
                    VarG.aelita.realGuide.DisableGuide(false);
                    VarG.william.realGuide.DisableGuide(false);
                    VarG.ulrich.realGuide.DisableGuide(false);
                    // Yumi's guide is switched with SetActiv rather than DisableGuide, while odd
                    // and jeremie get DisableGuide(true).
                    VarG.yumi.realGuide.SetActiv(true);
                    VarG.odd.realGuide.DisableGuide(true);
                    VarG.jeremie.realGuide.DisableGuide(true);
                    break;

                case 1:
                    // Step 1 starts the prologue on the circuits manager, refreshes the terminal's
                    // energy display, then spawns the prologue start config with both flags false.
                    SupercCircuitsManager.Instance.__StartPrologue();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, false, false);
                    var video_e2 = VideoDiaryFile.GetDiary("__IFSCL___REAL_WORLD_7_prgVideF__d___REAL_WORLD_11_UltraScanWindow_d____IFSCL_GetType___3_bcd__AnotherWorld__RealGetObj__VideoDia_d___smsmobjecttoAssetSearcher_7_BLhkm9_xfsdeveloppeur_Document_v1__d__t_for_managem_d__t_de_Sons_de_projets_hkm_u00C9tude_DWV_projects_WatchdirScript_Unity_Worlds_IFSCLM_Assets_Resources_SciFr_arlyokodata_folder");
                    // When GetDiary yields null, a critical message is shown and return leaves the
                    // method; nothing follows the switch, so only the two recorder calls below are
                    // skipped.
                    if (video_e2 == null)
                    {
                        MSG.AffCriticalInfo("XanaSigleRotationSpeed");
                        return;
                    }
                    // The diary is handed to PlayVideo, then CallPlayPauseDelayed is called on the
                    // same recorder; StepChapter instead queues the diary and calls the
                    // parameterless PlayVideo.
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlayVideo(video_e2);
                    ProgramsF.GetA_SC<PrgVideoRecorder>().CallPlayPauseDelayed();
                    break;

                case 3:
                    // Step 3 spawns the anti-Xana Mk13 config before any tower is activated. Index
                    // 9 needs towerList to hold at least ten entries, or the indexer throws.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, false, false);
                    // The flag is true for all four towers here, with BeastXanatif on 7 and 9 and
                    // SamuraiArmor on 0 and 3; the last argument is null in every call.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], true, TowerAttackType.BeastXanatif,null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], true, TowerAttackType.SamuraiArmor, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[3], true, TowerAttackType.SamuraiArmor, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], true, TowerAttackType.BeastXanatif, null);
                    break;

                case 5:
                    // SetDirectAt receives 2 with true. scanner0 then gets the flag pair (false,
                    // true) and scanner1 the opposite pair (true, false).
                    Elevator3D.Instance.SetDirectAt(2, true);
                    VarG.scanner0.RealPlayerAquireScan(false, true);
                    VarG.scanner1.RealPlayerAquireScan(true, false);
                    // Teleports taldalor to the hibernation location, or to its buffer.
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.TaldalorHibernationCryo);
                    break;

                case 6:
                    // Step 6 only turns the active panel on; StepChapter and ActivTableauBleu turn
                    // it off at this step.
                    SupercalculateurLocManager.instance.TurnActivPanel(true);
                    break;

                case 7:
                    // Step 7 loads TaldalorHibernationCryo only when GetInLoadedList returns null
                    // for it, so the load is skipped if the location is already in the loaded
                    // list.
                    if (LocManager.GetInLoadedList(LocationProperty.TaldalorHibernationCryo, false) == null)
                    {
                        // The scene name comes from the location config's sceneLink.
                        // LoadSceneMode.Single is passed, which in Unity scene loading replaces
                        // the open scenes instead of adding to them.
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.TaldalorHibernationCryo, false).sceneLink.ToString(), LoadSceneMode.Single, null);
                    }
                    // EarlyChamberCTInt is unloaded right after the check, whether or not a load
                    // was requested.
                    SceneLoadManager.UnloadSceneLink(AdditiveWorld.EarlyChamberCTInt);
                    StoryConstantList.Get(StoryConstantType.SectorC_BG_Minotaur).ShowPlayer(true, false);
                    // This is the only await in the method. If SetItem has not completed, the
                    // caller gets control back here, and as the method is async void an exception
                    // from it goes to the synchronization context, not to the caller.
                    await PupitreSc.instance.lecteurCd.SetItem(null, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs one step of the StepChapter variant. Step 0 preselects the beginning location,
        /// calls Boot(false) and logs Odd in.
        /// </summary>
        public async void StepChapter(int stepNum, object parameter = null)
        {
            switch (stepNum)
            {
                case 0:
                    LocationProperty loc51 = LocationProperty.beginning;
                    RealPlayerParametersV2.instance.PreSelectOtherLocation(loc51, FadeType.None, "Physics.Processing");
                    PupitreSc.instance.Boot(false);
                    RealUnitUtilities.ToSupercAndBootLogin(true, false, false);
                    PupitreSc.instance.SetLogin(CharacterBase.odd);
                    // Aelita, ulrich, jeremie and taldalor use SetCostume here, while odd, yumi
                    // and william use SetCostumeFixed.
                    VarG.aelita.realGuide.SetCostume(CostumeType.Pyjamas);
                    VarG.odd.realGuide.SetCostumeFixed(CostumeType.LyokoS4);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.Fiesta);
                    VarG.yumi.realGuide.SetCostumeFixed(CostumeType.Fiesta);
                    VarG.william.realGuide.SetCostumeFixed(CostumeType.Past);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.Future);
                    VarG.taldalor.realGuide.SetCostume(CostumeType.LyokoS3);
                    // futureTV is cleared on the FutureSC television, where every other variant
                    // sets it to true.
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.FutureSC).futureTV = false;
                    SupercalculateurLocManager.instance.supercManager.SetSupercalculateurIsLocked(false); // variable de jeu
                    // The active panel is turned on in step 0 of this variant, and step 6 turns it
                    // off again.
                    SupercalculateurLocManager.instance.TurnActivPanel(true);
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.MainSC).Install(true);
                    // Only ulrich and odd are made available; aelita, william, yumi and jeremie
                    // are not.
                    VarG.aelita.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(false);
                    VarG.odd.SetGameAvailable(true);
                    VarG.jeremie.SetGameAvailable(false);
                    VarG.aelita.realGuide.DisableGuide(true);
                    VarG.william.realGuide.DisableGuide(false);
                    // Ulrich, odd and jeremie get SetActiv(true). Aelita's and yumi's guides are
                    // disabled with true and william's with false.
                    VarG.ulrich.realGuide.SetActiv(true);
                    VarG.yumi.realGuide.DisableGuide(true);
                    VarG.odd.realGuide.SetActiv(true);
                    VarG.jeremie.realGuide.SetActiv(true);
                    break;

                case 1:
                    SupercCircuitsManager.Instance.__StartPrologue();
                    // The terminal gets __MaxVolumeAtStart here in place of the
                    // UpdateEnergyDisplay call that the other variants make.
                    ProgramsF.GetA_SC<PrgTerminal>().__MaxVolumeAtStart();
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, true, false);
                    var vid = VideoDiaryFile.GetDiary("cryptoIdle");
                    if (vid == null)
                    {
                        MSG.AffCriticalInfo(" | OS=");
                        return;
                    }
                    // The null check above ensures that only a found diary reaches QueueVideo;
                    // PlayVideo is then called with no argument.
                    ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(vid);
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlayVideo();
                    break;

                case 3:
                    // Every tower in this variant gets a false flag.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, false, false);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.BeastXanatif,null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[6], false, TowerAttackType.BeastXanatif, null);
                    // Index 4 is passed a second time, now with SamuraiArmor after BeastXanatif;
                    // how the two calls combine is decided inside ActiverTourFinal.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.SamuraiArmor, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], false, TowerAttackType.BeastXanatif, null);
                    break;

                case 5:
                    // Places the elevator directly at the given stop, then sets both scanners
                    // before moving taldalor.
                    Elevator3D.Instance.SetDirectAt(3, false);
                    // scanner0 gets (false, false) and scanner1 gets (true, true), after
                    // SetDirectAt receives 3 with false.
                    VarG.scanner0.RealPlayerAquireScan(false, false);
                    VarG.scanner1.RealPlayerAquireScan(true, true);
                    // Taldalor is sent to ElevatorControl_Sc, the location whose scene step 7 then
                    // loads if it is missing.
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.ElevatorControl_Sc);
                    break;

                case 6:
                    SupercalculateurLocManager.instance.TurnActivPanel(false);
                    break;

                case 7:
                    // The loaded-list check and the config lookup both pass true. The scene is
                    // loaded in Single mode only when the check returns null.
                    if (LocManager.GetInLoadedList(LocationProperty.ElevatorControl_Sc, true) == null)
                    {
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.ElevatorControl_Sc, true).sceneLink.ToString(), LoadSceneMode.Single, null);
                    }
                    // InvAsBoleroFranchise is unloaded after the load request; the fallback
                    // variant unloads the same world at this step.
                    SceneLoadManager.UnloadSceneLink(AdditiveWorld.InvAsBoleroFranchise);
                    StoryConstantList.Get(StoryConstantType.ArcticSC_BG_MobileCryo).ShowPlayer(false, false);
                    // The CD reader item is set to null with true, and nothing runs after this
                    // await inside the method.
                    await PupitreSc.instance.lecteurCd.SetItem(null, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs one step of the fallback variant. Step 0 uses FadeType.Dark, calls Boot(true), logs
        /// Yumi in and locks the supercomputer.
        /// </summary>
        public async void StepChapterFallback(int stepNum, object parameter = null)
        {
            switch (stepNum)
            {
                case 0:
                    LocationProperty loc = LocationProperty.beginning;
                    RealPlayerParametersV2.instance.PreSelectOtherLocation(loc, FadeType.Dark, "cette fonction n'aurait pas du être appellée");
                    PupitreSc.instance.Boot(true);
                    // ToSupercAndBootLogin receives (false, false, true), the only variant whose
                    // last flag is true.
                    RealUnitUtilities.ToSupercAndBootLogin(false, false, true);
                    PupitreSc.instance.SetLogin(CharacterBase.yumi);
                    VarG.aelita.realGuide.SetCostumeFixed(CostumeType.Pyjamas);
                    VarG.odd.realGuide.SetCostume(CostumeType.LyokoS4);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.yumi.realGuide.SetCostumeFixed(CostumeType.Future);
                    VarG.william.realGuide.SetCostumeFixed(CostumeType.LyokoS3);
                    VarG.jeremie.realGuide.SetCostumeFixed(CostumeType.Pyjamas);
                    VarG.taldalor.realGuide.SetCostumeFixed(CostumeType.EarthS4);
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.FutureSC).futureTV = true;
                    // This is the only variant that passes true to SetSupercalculateurIsLocked.
                    SupercalculateurLocManager.instance.supercManager.SetSupercalculateurIsLocked(true); // variable de jeu
                    SupercalculateurLocManager.instance.TurnActivPanel(true);
                    // The prologue is started here in step 0, and step 1 calls __StartPrologue
                    // again, so running steps 0 and 1 in order calls it twice.
                    SupercCircuitsManager.Instance.__StartPrologue();
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.FutureSC).Install(true);
                    // Ulrich, yumi and jeremie are made available, and aelita, william and odd are
                    // not.
                    VarG.aelita.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(false);
                    VarG.jeremie.SetGameAvailable(true);
                    // Aelita's guide is set active and william's inactive through SetActiv, while
                    // the other four are disabled with DisableGuide(false).
                    VarG.aelita.realGuide.SetActiv(true);
                    VarG.william.realGuide.SetActiv(false);
                    VarG.ulrich.realGuide.DisableGuide(false);
                    VarG.yumi.realGuide.DisableGuide(false);
                    VarG.odd.realGuide.DisableGuide(false);
                    VarG.jeremie.realGuide.DisableGuide(false);
                    break;

                case 1:
                    SupercCircuitsManager.Instance.__StartPrologue();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    // The prologue config is spawned with the flags (false, true).
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, false, true);
                    var video = VideoDiaryFile.GetDiary("ImpoTransporteur");
                    if (video == null)
                    {
                        MSG.AffCriticalInfo("Asset for ");
                        return;
                    }
                    // PlayVideo runs twice, first with the diary and then with no argument, the
                    // same pairing that ActivTableauBleu uses.
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlayVideo(video);
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlayVideo();
                    break;

                case 3:
                    // The anti-Xana config receives (false, true) in this variant.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, false, true);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[8], true, TowerAttackType.SamuraiArmor, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], true, TowerAttackType.BeastXanatif, null);
                    // Index 4 gets two calls in a row: true with BeastXanatif, then false with
                    // SamuraiArmor.
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.SamuraiArmor, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], true, TowerAttackType.BeastXanatif, null);
                    break;

                case 5:
                    // SetDirectAt receives 6 with false. The scanner flags are (true, false) for
                    // scanner0 and (false, true) for scanner1.
                    Elevator3D.Instance.SetDirectAt(6, false);
                    VarG.scanner0.RealPlayerAquireScan(true, false);
                    VarG.scanner1.RealPlayerAquireScan(false, true);
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.ElevatorControl_Sc);
                    break;

                case 6:
                    SupercalculateurLocManager.instance.TurnActivPanel(true);
                    break;

                case 7:
                    // When the check finds no entry, the scene is loaded in Additive mode, so the
                    // scenes already open stay loaded beside it.
                    if (LocManager.GetInLoadedList(LocationProperty.ElevatorControl_Sc, false) == null)
                    {
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.ElevatorControl_Sc, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    }
                    SceneLoadManager.UnloadSceneLink(AdditiveWorld.InvAsBoleroFranchise);
                    // ShowPlayer gets (false, true) here, where StepChapter passes (false, false)
                    // for the same story constant.
                    StoryConstantList.Get(StoryConstantType.ArcticSC_BG_MobileCryo).ShowPlayer(false, true);
                    await PupitreSc.instance.lecteurCd.SetItem(null, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs one step of the ActivTableauBleu variant. Step 0 preselects BgMimiz with a dark
        /// fade, calls Boot(false) and logs Ulrich in.
        /// </summary>
        public async void ActivTableauBleu(int stepNum, object parameter = null)
        {
            switch (stepNum)
            {
                case 0:
                    LocationProperty loc = LocationProperty.BgMimiz;
                    RealPlayerParametersV2.instance.PreSelectOtherLocation(loc, FadeType.Dark, "activTableauBleu");
                    PupitreSc.instance.Boot(false);
                    RealUnitUtilities.ToSupercAndBootLogin(false, true, false);
                    PupitreSc.instance.SetLogin(CharacterBase.ulrich);
                    VarG.aelita.realGuide.SetCostume(CostumeType.Sports);
                    VarG.odd.realGuide.SetCostume(CostumeType.Future);
                    VarG.ulrich.realGuide.SetCostumeFixed(CostumeType.LyokoS3);
                    VarG.yumi.realGuide.SetCostume(CostumeType.Future);
                    VarG.william.realGuide.SetCostumeFixed(CostumeType.LyokoS3);
                    VarG.jeremie.realGuide.SetCostumeFixed(CostumeType.Future);
                    VarG.taldalor.realGuide.SetCostumeFixed(CostumeType.Past);
                    // This variant sets futureTV on the MainSC television instead of the FutureSC
                    // one.
                    ProgramsF.GetAByOS<PrgTelevision>(OSTarget.MainSC).futureTV = true;
                    SupercalculateurLocManager.instance.supercManager.SetSupercalculateurIsLocked(false); // variable de jeu
                    SupercalculateurLocManager.instance.TurnActivPanel(true);
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                    ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.FutureSC).Install(false);
                    // Aelita, ulrich, odd and jeremie are available, and william and yumi are not.
                    VarG.aelita.SetGameAvailable(true);
                    VarG.william.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(false);
                    VarG.odd.SetGameAvailable(true);
                    VarG.jeremie.SetGameAvailable(true);
                    VarG.aelita.realGuide.DisableGuide(false);
                    VarG.william.realGuide.DisableGuide(false);
                    // Ulrich's guide is set active. Yumi's and jeremie's are set inactive with
                    // SetActiv(false), and aelita, william and odd get DisableGuide(false).
                    VarG.ulrich.realGuide.SetActiv(true);
                    VarG.yumi.realGuide.SetActiv(false);
                    VarG.odd.realGuide.DisableGuide(false);
                    VarG.jeremie.realGuide.SetActiv(false);
                    break;

                case 1:
                    SupercCircuitsManager.Instance.__StartPrologue();
                    ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
                    // The prologue config is spawned with both flags true, the only variant to do
                    // so.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, true, true);
                    var video_e1 = VideoDiaryFile.GetDiary("autopilotstop");
                    if (video_e1 == null)
                    {
                        MSG.AffCriticalInfo("text/plain");
                        return;
                    }
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlayVideo(video_e1);
                    ProgramsF.GetA_SC<PrgVideoRecorder>().PlayVideo();
                    break;

                case 3:
                    // The anti-Xana config gets (true, false). Towers 8 and 7 are then activated
                    // with true, and towers 2 and 9 with false.
                    SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, false);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[2], false, TowerAttackType.BeastXanatif,null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[8], true, TowerAttackType.SamuraiArmor, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[7], true, TowerAttackType.BeastXanatif, null);
                    Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], false, TowerAttackType.BeastXanatif, null);
                    break;

                case 5:
                    // SetDirectAt receives 1 with false, and both scanners get a false second
                    // flag.
                    Elevator3D.Instance.SetDirectAt(1, false);
                    VarG.scanner0.RealPlayerAquireScan(false, false);
                    VarG.scanner1.RealPlayerAquireScan(true, false);
                    // Taldalor goes to ScanAnalysis, the location that PreSelectAndExecute
                    // preselects in its step 0.
                    VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.ScanAnalysis);
                    break;

                case 6:
                    SupercalculateurLocManager.instance.TurnActivPanel(false);
                    break;

                case 7:
                    // Additive mode keeps the scenes already open. The check looks at the location
                    // whose scene gets loaded.
                    if (LocManager.GetInLoadedList(LocationProperty.MimizScene, true) == null)
                    {
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.MimizScene, false).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    }
                    // _3DProjectorAnimation is unloaded here, not the additive worlds that the
                    // other variants unload.
                    SceneLoadManager.UnloadSceneLink(AdditiveWorld._3DProjectorAnimation);
                    StoryConstantList.Get(StoryConstantType.SectorC_BG_MasterMCT).ShowPlayer(true, true);
                    // The CD reader item is set to null with false, and this is the method's only
                    // await.
                    await PupitreSc.instance.lecteurCd.SetItem(null, false);
                    break;
                default:
                    break;
            }
        }
    }
}
