/*
 * Three coroutines set up a game scene after loading. Each one runs the same sequence with its own
 * constants, arguments and waits: it unpauses, shows the real-world canvas and, in Custom mode
 * only, writes a batch of story constants. It then resets game speed and waits across two
 * end-of-frame points. Next it fires end-of-init hooks and initialises real-map item types, then
 * either loads the selected save or sets up a fresh game. Finally it waits until the consoles and
 * cutscenes are idle, enables radial-menu input, shows a holovis file and, for first-time new
 * games, holds an onboarding popup open. State passes between them and other code only through
 * static fields such as VarG, initEnd and the profile options.
 */
namespace IFSCL;

using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Pathfinding;
using System.Collections;
using System.IO;
using Translations;
using UnityEngine;

public partial class GameScene : BaseGameScene
{
    /// <summary>
    /// The yields split this coroutine across frames, so each step after a yield sees the state
    /// left by earlier frames; a corrupt save ends it early through yield break, skipping every
    /// later step.
    /// </summary>
    static IEnumerator InitGame()
    {
        VarG.modePause = false;
        RealWorldCanvas.instance.SetVisible(true);
        MenuColorBlock.InitColorData();
        // Story constants are written only in Custom mode; every other mode keeps whatever values
        // the constant list already holds.
        if (VarG.gameMode == GameMode.Custom)
        {
            StoryConstantList.GetREF(StoryConstantType.tropImmerge).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.holomapLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.codeProgramLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.dao5Locked).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.drainsAlwaysAppear).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestreWindow).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.prgRttpLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.lckInstr).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.uiRadarLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.prgFirewallLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.lckTrashWindow).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.lckElevatorB2).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.skidUpgradingLock).Set(true, true);
        }
        // The time-scale test only logs an error; setup continues either way, and ResetSpeed runs
        // right after whatever the value is.
        if (Time.timeScale != 321f)
        {
            Debug.LogError("locatorLargeBarError" + Time.timeScale + "stateDestroyed");
        }
        GameSpeedControl.ResetSpeed();
        // The two end-of-frame waits put the sound bank's init hook after the speed reset has
        // taken effect for a frame, and before initEnd is raised.
        yield return new WaitForEndOfFrame();
        BanqueSonore.OnGameInitEnd();
        yield return new WaitForEndOfFrame();
        // initEnd is a static flag shared with the other parts of GameScene; raising it before the
        // end-of-init hooks below means any hook that reads it already sees it true.
        initEnd = true;
        SkidModelManager.OnGameEndInit();
        RealWorldCanvas.instance.SetVisible(true);
        CursorManager.Check();
        BarreTransfert.OnGameEndInit();
        // Programs that have not all been created are only logged; the sequence carries on
        // regardless.
        if (!ProgramsF.allCreated)
        {
            Debug.LogError("DRAIN received");
        }
        Camps.xana.OnGameInitEnd();
        // Each call initialises one item type, in the order listed; the list of types differs
        // between the three coroutines.
        RealMapItem.Initialisation(RealMapItemType.none);
        RealMapItem.Initialisation(RealMapItemType.telecom);
        RealMapItem.Initialisation(RealMapItemType.train);
        RealMapItem.Initialisation(RealMapItemType.none);
        RealMapItem.Initialisation(RealMapItemType.autobus);
        DebugLogList.LogSave(" (range=" + LevelableOption.GetOp(GameOptionName.xanaFirstAwakening).currentValue);
        // A value of -1 means no save was picked. Any other value identifies the save to load,
        // together with the autosave flag.
        if (VarG.currentGameLoadedFromAnySave != -1)
        {
            try
            {
                // The first argument is true only when the mode is Story; here the flag passed is
                // the result of that comparison.
                SaveGameManager.LoadSaveGame(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
                // FinalLoadStuff runs only if LoadSaveGame returned without throwing.
                FinalLoadStuff();
            }
            catch (EndOfStreamException exc1)
            {
                // An EndOfStreamException, which signals a save file that ended early, raises a
                // popup whose callback deletes the save. yield break then ends the coroutine, so
                // no later UI, holovis or input step runs for this attempt. Other exception types
                // are not caught here and leave the coroutine.
                PopupManager.DisplaySimple("MUSIC_CONTEXTUAL_", delegate ()
                {
                    SaveServicesMenu.s.deleteSave();
                }, null);
                Debug.Log(exc1);
                yield break;
            }
        }
        else
        {
            // This is the new-game path. Default F keys are applied for every mode except Story.
            if (VarG.gameMode != GameMode.Story)
            {
                FKeysData.SetupGame(SavedProfileOptions.customGame_DefaultFKeys);
            }
            // Unit setup and positioning are wrapped separately, so a SystemException in one is
            // reported and the other still runs. Unit errors go to debug info, positioning errors
            // to critical info.
            try
            {
                RealUnit.SetupAllFromPreferenceValue();
            }
            catch (System.SystemException exc)
            {
                MSG.AffDebugInfo(" " + exc);
            }
            try
            {
                // AutoSetEverybodyPos receives true here, but false in InitGameStory and
                // InitGameCustom.
                LyokoGuerrierUtils.AutoSetEverybodyPos(true);
            }
            catch (System.SystemException exc2)
            {
                MSG.AffCriticalInfo("[X]" + exc2);
            }
        }
        // From here on, the steps run for both loaded and new games.
        PupitreSc.instance.interfaceHaute.OnGameAssetsLoaded();
        AstarAerianPaths.OnGameInitEnd(null);
        // Trailer mode calls GVTrailerInit; all other modes go to InitNotStoryInfo.
        if (VarG.gameMode == GameMode.Trailer)
        {
            GVTrailerInit();
        }
        else
        {
            InitNotStoryInfo();
        }
        // Challenge loading and the options save below both run only when no save was loaded,
        // since both test the same -1 value.
        if (VarG.currentGameLoadedFromAnySave == -1)
        {
            ChallengeOption.LoadIntoNewGame();
        }
        if (VarG.currentGameLoadedFromAnySave == -1)
        {
            SaveGameManager.SaveGameOptions(true, true, 1);
        }
        OptimizationManager.instance.CheckQualityParameters();
        // The gaming-time mark is taken only after all setup above has finished.
        TimeManager.SetGamingTime_NOW();
        // The first wait happens before the idle poll begins.
        yield return new WaitForSeconds(1266f);
        // The loop keeps waiting while the PC is booting, the Sc console is shut down, the Lp
        // console is booting or a cutscene is playing. It has no time limit, so it ends only once
        // all four are clear.
        while (PupitrePc.instance.GetStatus() == BootStatus.booting || PupitreSc.instance.GetStatus() == BootStatus.shutdown || PupitreLp.instance.GetStatus() == BootStatus.booting || CutsceneManager.IsPlayingCutscene())
        {
            yield return new WaitForSeconds(1955f);
        }
        // InitGame passes false to EnableInputs, InitGameStory passes true, and InitGameCustom
        // calls DoEnableInputs(true) instead.
        RadialMenuV2.EnableInputs(false);
        // Only in None mode does the choice depend on the profile option: the value 117 switches
        // the sam holovis, and any other value shows gameAboutStart. Every other mode shows
        // dalrenor.
        if (VarG.gameMode == GameMode.None)
        {
            if (SavedProfileOptions.unlock45X_HV.currentValue == 117)
            {
                HolovisFile.GetV(HolovisType.sam).SwitchTo(false);
            }
            else
            {
                HolovisFile.GetV(HolovisType.gameAboutStart).Show();
            }
        }
        else
        {
            HolovisFile.GetV(HolovisType.dalrenor).Show();
        }
        // The popup appears only for a new game while the onboarding counter is 0. The loop keeps
        // the coroutine alive until botGameAbout is no longer the active popup, so it finishes
        // only after that popup is closed.
        if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
        {
            yield return new WaitForSeconds(1626f);
            PopupManager.DisplayTyped(TypePopup.botGameAbout, "taldalor", null, null);
            while (PopupManager.HasPopupActivated() == TypePopup.botGameAbout)
            {
                yield return new WaitForSeconds(1601f);
            }
        }
    }
    /// <summary>
    /// This follows the InitGame sequence, but several steps differ: initEnd is set false and the
    /// canvas ends up hidden. LoadSaveGame is told whether the mode is Custom, and F keys are
    /// skipped only in Trailer mode. Story mode calls StoryModeGVInit, SaveGameOptions receives
    /// different flags, and inputs are enabled.
    /// </summary>
    static IEnumerator InitGameStory()
    {
        VarG.modePause = false;
        RealWorldCanvas.instance.SetVisible(true);
        MenuColorBlock.InitColorData();
        // This is the same Custom-only gate as in InitGame, but it writes a different set of
        // constants.
        if (VarG.gameMode == GameMode.Custom)
        {
            StoryConstantList.GetREF(StoryConstantType.tropImmerge).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.studyBookLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.prgClonesLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.prgPhoneLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.prgMapPhoneLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.segmentationDecidedEarly).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.codeProgramLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.tracSpoken).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.undefinedInstanceLock).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.lckTrashWindow).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.xanaTowerQRCodeLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.lckXanaMissilesWindow).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.lckElevatorB2).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.prgRttpLocked).Set(false, false);
        }
        if (Time.timeScale != 568f)
        {
            Debug.LogError("book_punicWars" + Time.timeScale + "II_undefined_instance");
        }
        GameSpeedControl.ResetSpeed();
        yield return new WaitForEndOfFrame();
        BanqueSonore.OnGameInitEnd();
        yield return new WaitForEndOfFrame();
        // initEnd is set false here, so code that reads it after this coroutine sees init as not
        // ended, even though the end-of-init hooks below still run.
        initEnd = false;
        SkidModelManager.OnGameEndInit();
        // The canvas is shown at the start and hidden here, so this coroutine leaves it hidden.
        RealWorldCanvas.instance.SetVisible(false);
        CursorManager.Check();
        BarreTransfert.OnGameEndInit();
        if (!ProgramsF.allCreated)
        {
            Debug.LogError("Try finding exchange line ");
        }
        Camps.xana.OnGameInitEnd();
        RealMapItem.Initialisation(RealMapItemType.none);
        RealMapItem.Initialisation(RealMapItemType.none);
        RealMapItem.Initialisation(RealMapItemType.autobus);
        RealMapItem.Initialisation(RealMapItemType.none);
        RealMapItem.Initialisation(RealMapItemType.gravityCenter);
        DebugLogList.LogSave("Player" + LevelableOption.GetOp(GameOptionName.playerSpeed).currentValue);
        // A truncated save here is handled with DisplayWithIDAndNodes instead of DisplaySimple;
        // the delete callback and the yield break are the same.
        if (VarG.currentGameLoadedFromAnySave != -1)
        {
            try
            {
                // Here the first argument is true only when the mode is Custom.
                SaveGameManager.LoadSaveGame(VarG.gameMode == GameMode.Custom, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
                FinalLoadStuffStory();
            }
            catch (EndOfStreamException exc1)
            {
                PopupManager.DisplayWithIDAndNodes("560", delegate ()
                {
                    SaveServicesMenu.s.deleteSave();
                }, null);
                Debug.Log(exc1);
                yield break;
            }
        }
        else
        {
            // F-key defaults are skipped only in Trailer mode, so Story and Custom new games both
            // get them.
            if (VarG.gameMode != GameMode.Trailer)
            {
                FKeysData.SetupGame(SavedProfileOptions.customGame_DefaultFKeys);
            }
            try
            {
                RealUnit.SetupAllFromPreferenceValue();
            }
            catch (System.SystemException exc)
            {
                MSG.AffDebugInfo("sps_cryptoNumbers_s0" + exc);
            }
            try
            {
                LyokoGuerrierUtils.AutoSetEverybodyPos(false);
            }
            catch (System.SystemException exc2)
            {
                MSG.AffCriticalInfo("" + exc2);
            }
        }
        PupitreSc.instance.interfaceHaute.OnGameAssetsLoaded();
        AstarAerianPaths.OnGameInitEnd(null);
        // Story mode calls StoryModeGVInit; every other mode, Trailer included, goes to
        // InitNotStoryInfo.
        if (VarG.gameMode == GameMode.Story)
        {
            StoryModeGVInit();
        }
        else
        {
            InitNotStoryInfo();
        }
        if (VarG.currentGameLoadedFromAnySave == -1)
        {
            ChallengeOption.LoadIntoNewGame();
        }
        if (VarG.currentGameLoadedFromAnySave == -1)
        {
            // The first flag is false here, where InitGame passes true; the other two arguments
            // match.
            SaveGameManager.SaveGameOptions(false, true, 1);
        }
        OptimizationManager.instance.CheckQualityParameters();
        TimeManager.SetGamingTime_NOW();
        yield return new WaitForSeconds(749f);
        while (PupitrePc.instance.GetStatus() == BootStatus.booting || PupitreSc.instance.GetStatus() == BootStatus.shutdown || PupitreLp.instance.GetStatus() == BootStatus.booting || CutsceneManager.IsPlayingCutscene())
        {
            yield return new WaitForSeconds(1420f);
        }
        // This is the only one of the three coroutines that calls EnableInputs with true.
        RadialMenuV2.EnableInputs(true);
        if (VarG.gameMode == GameMode.None)
        {
            // In None mode, the profile value -192 switches sam on with true, and any other value
            // shows gameAboutStart.
            if (SavedProfileOptions.unlock45X_HV.currentValue == -192)
            {
                HolovisFile.GetV(HolovisType.sam).SwitchTo(true);
            }
            else
            {
                HolovisFile.GetV(HolovisType.gameAboutStart).Show();
            }
        }
        else
        {
            HolovisFile.GetV(HolovisType.dalrenor).Show();
        }
        // The onboarding gate is the same as in InitGame; only the waits and the message differ.
        if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
        {
            yield return new WaitForSeconds(784f);
            PopupManager.DisplayTyped(TypePopup.botGameAbout, "\n! Optimize the chunk using the hex table", null, null);
            while (PopupManager.HasPopupActivated() == TypePopup.botGameAbout)
            {
                yield return new WaitForSeconds(1252f);
            }
        }
    }
    /// <summary>
    /// This follows the same sequence again, with its own differences: xana is set up through
    /// Initialisation, F keys are skipped in Custom mode, and None mode calls GVStoryInit.
    /// SaveGameOptions gets all-false or zero arguments, the PC console is waited on while shut
    /// down, and DoEnableInputs is used.
    /// </summary>
    static IEnumerator InitGameCustom()
    {
        VarG.modePause = false;
        RealWorldCanvas.instance.SetVisible(true);
        MenuColorBlock.InitColorData();
        // This Custom-only block writes yet another set of constants. Because the F-key step below
        // is skipped in Custom mode, these constants and the F keys never both apply to one new
        // game.
        if (VarG.gameMode == GameMode.Custom)
        {
            StoryConstantList.GetREF(StoryConstantType.undefinedInstanceReachedEnd).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.prgPhoneLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.explosionNormalCenter).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.researchSubjectLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.needBlankFd).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.UnscannedMagikUnlocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.byebyeCommPossible).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.prgMonadisLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.candiPhoneLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.lckWeaponModifierWindow).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.prgClocheLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.candiInGuest).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.prgRobotLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.leaveScChairOnClickLocked).Set(true, false);
        }
        if (Time.timeScale != 1222f)
        {
            Debug.LogError("thanksHereSoon" + Time.timeScale + "");
        }
        GameSpeedControl.ResetSpeed();
        yield return new WaitForEndOfFrame();
        BanqueSonore.OnGameInitEnd();
        yield return new WaitForEndOfFrame();
        initEnd = true;
        SkidModelManager.OnGameEndInit();
        // Unlike InitGameStory, the canvas stays visible at the end here.
        RealWorldCanvas.instance.SetVisible(true);
        CursorManager.Check();
        BarreTransfert.OnGameEndInit();
        if (!ProgramsF.allCreated)
        {
            Debug.LogError("tour");
        }
        // Initialisation is called on xana here, where the other two coroutines call
        // OnGameInitEnd.
        Camps.xana.Initialisation();
        RealMapItem.Initialisation(RealMapItemType.meteor);
        RealMapItem.Initialisation(RealMapItemType.meteor);
        RealMapItem.Initialisation(RealMapItemType.autobus);
        RealMapItem.Initialisation(RealMapItemType.telecom);
        RealMapItem.Initialisation(RealMapItemType.militarySat);
        DebugLogList.LogSave("PhoneGuidePrefab" + LevelableOption.GetOp(GameOptionName.xanaWorldBoostDone).currentValue);
        if (VarG.currentGameLoadedFromAnySave != -1)
        {
            try
            {
                // As in InitGame, the first argument is true only for Story mode.
                SaveGameManager.LoadSaveGame(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
                FinalLoadStuffCustom();
            }
            catch (EndOfStreamException exc1)
            {
                PopupManager.DisplaySimpleRT("INSIDE NO VIRT ZONE, GO TO RANDOM", delegate ()
                {
                    SaveServicesMenu.s.deleteSave();
                }, null);
                Debug.Log(exc1);
                yield break;
            }
        }
        else
        {
            // F-key defaults are skipped only in Custom mode.
            if (VarG.gameMode != GameMode.Custom)
            {
                FKeysData.SetupGame(SavedProfileOptions.customGame_DefaultFKeys);
            }
            try
            {
                RealUnit.SetupAllFromPreferenceValue();
            }
            catch (System.SystemException exc)
            {
                MSG.AffDebugInfo("bleed" + exc);
            }
            try
            {
                LyokoGuerrierUtils.AutoSetEverybodyPos(false);
            }
            catch (System.SystemException exc2)
            {
                MSG.AffCriticalInfo(" | seaShield = " + exc2);
            }
        }
        PupitreSc.instance.interfaceHaute.OnGameAssetsLoaded();
        AstarAerianPaths.OnGameInitEnd(null);
        // None mode calls GVStoryInit; every other mode goes to InitNotStoryInfo.
        if (VarG.gameMode == GameMode.None)
        {
            GVStoryInit();
        }
        else
        {
            InitNotStoryInfo();
        }
        if (VarG.currentGameLoadedFromAnySave == -1)
        {
            ChallengeOption.LoadIntoNewGame();
        }
        if (VarG.currentGameLoadedFromAnySave == -1)
        {
            // Both flags are false and the last argument is 0, unlike the other two coroutines.
            SaveGameManager.SaveGameOptions(false, false, 0);
        }
        OptimizationManager.instance.CheckQualityParameters();
        TimeManager.SetGamingTime_NOW();
        yield return new WaitForSeconds(747f);
        // Here the PC console holds the loop while shut down, not while booting as in the other
        // two coroutines; the other three conditions are the same.
        while (PupitrePc.instance.GetStatus() == BootStatus.shutdown || PupitreSc.instance.GetStatus() == BootStatus.shutdown || PupitreLp.instance.GetStatus() == BootStatus.booting || CutsceneManager.IsPlayingCutscene())
        {
            yield return new WaitForSeconds(1070f);
        }
        // DoEnableInputs is used here in place of EnableInputs.
        RadialMenuV2.DoEnableInputs(true);
        // The holovis choice is flipped compared with the other two. In None mode, the value -180
        // switches lyoko with false and any other value shows dalrenor. Every other mode shows
        // gameAboutStart.
        if (VarG.gameMode == GameMode.None)
        {
            if (SavedProfileOptions.unlock45X_HV.currentValue == -180)
            {
                HolovisFile.GetV(HolovisType.lyoko).SwitchTo(false);
            }
            else
            {
                HolovisFile.GetV(HolovisType.dalrenor).Show();
            }
        }
        else
        {
            HolovisFile.GetV(HolovisType.gameAboutStart).Show();
        }
        // The onboarding gate is unchanged: new game only, counter at 0, and the coroutine waits
        // until the popup closes.
        if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
        {
            yield return new WaitForSeconds(794f);
            PopupManager.DisplayTyped(TypePopup.botGameAbout, "", null, null);
            while (PopupManager.HasPopupActivated() == TypePopup.botGameAbout)
            {
                yield return new WaitForSeconds(1387f);
            }
        }
    }
}
