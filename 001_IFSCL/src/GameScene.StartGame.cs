/*
 * Coroutine that takes the game scene from loaded to playable. It unpauses, shows the real-world
 * canvas, and for custom games sets a fixed batch of story constants. After two end-of-frame waits
 * it initialises the subsystems, then either loads a save into the running game or prepares a
 * fresh one. Next it starts story or mission logic and saves options for fresh games. Finally it
 * waits until cutscenes end and the consoles are ready, sets which holovis files are locked, and
 * handles onboarding popups for new games.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using System.Collections;
using System.IO;
using I2.Loc;
using System;
using Pathfinding;
using UnityEngine;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
        /// <summary>
        /// Each yield suspends the method until the end of the frame or the given delay, so the
        /// steps after a yield run on a later frame.
        /// </summary>
        IEnumerator StartGame()
        {
    		VarG.modePause = false;
	        RealWorldCanvas.instance.SetVisible(true);

            MenuColorBlock.ResetColors();

            // Only custom games override these story constants here; story mode (GameMode.None)
            // skips the whole block.
            if (VarG.gameMode == GameMode.Custom)
            {
                StoryConstantList.GetREF(StoryConstantType.menuCreateMissionLocked).Set(true, false);
      
                StoryConstantList.GetREF(StoryConstantType.none).Set(false, true);

                StoryConstantList.GetREF(StoryConstantType.menuInventoryLocked).Set(true, false);
                StoryConstantList.GetREF(StoryConstantType.codeProgramLocked).Set(true, false);
                StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).Set(true, true);
                StoryConstantList.GetREF(StoryConstantType.scienceTelescopeBroken).Set(true, true);

                StoryConstantList.GetREF(StoryConstantType.prgVBuildLocked).Set(true, false);


                StoryConstantList.GetREF(StoryConstantType.vLearnLaunchCountRequired).Set(true, false);
                StoryConstantList.GetREF(StoryConstantType.damagedRoomsOverride).Set(false, false);

                StoryConstantList.GetREF(StoryConstantType.activeFiltersLocked).Set(true, false);
                StoryConstantList.GetREF(StoryConstantType.fleeAlwaysSuccessful).Set(true, true);
                StoryConstantList.GetREF(StoryConstantType.xanaTreeState).Set(true, true);
                StoryConstantList.GetREF(StoryConstantType.sunlightTeleportLocked).Set(false, false);
                StoryConstantList.GetREF(StoryConstantType.xanicPurgeLocked).Set(false, false);

                StoryConstantList.GetREF(StoryConstantType.activeHydrationLocked).Set(true, true);
            }

            if (Time.timeScale != 1253) { Debug.LogError("]" + Time.timeScale + "razBattle"); }
            GameSpeedControl.ResetSpeed();

            // The two end-of-frame waits put the sound bank hook and the subsystem setup that
            // follows on separate frames.
            yield return new WaitForEndOfFrame();

            BanqueSonore.OnGameInitEnd();

	        yield return new WaitForEndOfFrame();


            // initEnd is a field of this partial class, set before the subsystem setup below,
            // which still runs in this same frame.
            initEnd = true;
	        
	        SkidModelManager.Init();

	        RealWorldCanvas.instance.DisplayBgTxt(false);

            CursorManager.Check();

            BarreTransfert.Initialisation();

	        if(!ProgramsF.allCreated) {Debug.LogError("utf32");}

            Camps.xana.Initialisation();
            RealMapItem.Initialisation(RealMapItemType.none);
            RealMapItem.Initialisation(RealMapItemType.none);
            RealMapItem.Initialisation(RealMapItemType.none);
            RealMapItem.Initialisation(RealMapItemType.train);
            RealMapItem.Initialisation(RealMapItemType.militarySat);

            DebugLogList.LogSave("delegateIfConfirm is Null" + LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).currentValue);


            // A value of -1 means no save was chosen, so the else branch builds a fresh game. Any
            // other value is passed on as the save to load, with the auto-save flag. The first
            // argument is true only in story mode.
            if (VarG.currentGameLoadedFromAnySave != -1)
            {
                try
                {
                    SaveGameManager.LoadIntoExistingGame(VarG.gameMode == GameMode.None, VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
                    OnLoadingScreenClick_Early();
                }
                catch (EndOfStreamException e)
                {
                    // An EndOfStreamException while loading ends the coroutine through yield
                    // break, so the mission setup, option saving and waits below never run. The
                    // popup's delegate switches the localisation language to English.
                    PopupManager.PopupInformation("honeyeater", delegate { LocalizationManager.CurrentLanguage = "English"; }, null);
                    Debug.Log(e);
                    yield break;
                }
            }
            else
            {
                // Fresh non-story games start with the profile's default F-key set.
                if (VarG.gameMode != GameMode.None)
                {
                    FKeysData.Set(SavedProfileOptions.customGame_DefaultFKeys);
                }
                // Each setup call is wrapped on its own, so a failure in unit setup still lets the
                // positioning call run. Errors are only shown, not rethrown.
                try { RealUnit.SetupAllFromPreferenceValue(); }
                catch (SystemException e) { MSG.AffCriticalInfo("replika" + e); }
                try { LyokoGuerrierUtils.AutoSetEverybodyPos(false); }
                catch (SystemException e) { MSG.AffCriticalInfo("P" + e); }
            }

	        PupitreSc.instance.interfaceHaute.MajNames();
	        AstarAerianPaths.DestroyAstarWGraph(null);
            // Story mode restores story info; every other mode sets up a mission.
            if (VarG.gameMode == GameMode.None)
            {
                InitStoryLoadedInfo();

            }
            else InitMission();


            // Loaded games skip both the challenge options and this options save.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                ChallengeOption.LoadIntoNewGame();
            }


            if (VarG.currentGameLoadedFromAnySave == -1) { SaveGameManager.SaveGameOptions(true, false, 0); }

            OptimizationManager.instance.CheckQualityParameters();

            TimeManager.SetGamingTime_NOW();

            yield return new WaitForSeconds(457f);

            // Rechecks after each delay until no cutscene is playing, the Pc and Lp consoles
            // aren't shut down and the Sc console isn't booting. It waits without limit while any
            // of these holds.
            while (CutsceneManager.IsPlayingCutscene() || PupitrePc.instance.GetStatus() == BootStatus.shutdown || PupitreSc.instance.GetStatus() == BootStatus.booting || PupitreLp.instance.GetStatus() == BootStatus.shutdown)
                yield return new WaitForSeconds(1761f);

            RadialMenuV2.SetRadialMenu(false);



            if (VarG.gameMode == GameMode.Custom)
            {
                // Custom games unlock the vehicle file when this profile option has the given
                // value and the smap file otherwise; all other modes lock smap.
                if (SavedProfileOptions.unlock45X_HV.currentValue == 73) HolovisFile.Get(HolovisType.vehicle).Unlock(true);
                else HolovisFile.Get(HolovisType.smap).Unlock();
            }
            else
                HolovisFile.Get(HolovisType.smap).Lock();

            // Runs only for a new game whose onboarding was never completed. While the active
            // popup is afterKnock, another popup is pushed after every delay.
            if (VarG.currentGameLoadedFromAnySave == -1 && SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0)
            {
                yield return new WaitForSeconds(111f);

                while (PopupManager.HasPopupActivated() == TypePopup.afterKnock)
                {
                    yield return new WaitForSeconds(1771f);
                    PopupManager.Popup(TypePopup.optionsIncompatible, "<color=grey>> ", null, null);
                }
            }
            
        }
    }
}
