/*
 * Rebuilds the main menu through eight coroutines that follow one shared sequence and differ in
 * which helpers they call and with which arguments. Each waits for GamePreInit.fullyLoaded, clears
 * the static markers of the last loaded game and sets up keyboard input. Each then runs a guarded
 * call to VarG (Reboot, or InitPluginLoader in LoadMenuMain) followed by Events.LockAll, loads
 * save and option data, starts the loading screen, color blocks and audio, and fills two shared
 * sprite arrays. Most then reset and initialise the button blocs, overview helper, main tiles,
 * custom and story layouts and menu layout, and finally drive the start capsule and then the back
 * capsule. All of them write the same fields and statics, so whichever runs last leaves its values
 * in place.
 */
using IFSCL.Save;
using LyokoAPI.Events;
using System.Collections;
using UnityEngine;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        #region Init

        /// <summary>
        /// Uses VarG.InitPluginLoader instead of VarG.Reboot in the guarded block, and passes -1 as
        /// the extra fourth argument to LoadAndDisplayPartyFilesInfo.
        /// </summary>
        private IEnumerator LoadMenuMain()
        {
            // Checks the flag once per fixed-update step. Nothing below runs before preloading
            // reports completion, and if the flag never becomes true the coroutine stays parked
            // here.
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            // These three values are put back to their reset state (-1, false, -1) before any
            // loading, so the save and UI steps below see no game attached to the menu.
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log(": ");

            KeyboardInputs.Initialiser();

            SetActiveMotherPanelLayout();
            // A catch-all guard. If InitPluginLoader throws, Events.LockAll is skipped and a
            // critical message is shown, and the coroutine then carries on with save loading
            // instead of stopping.
            try
            {
                VarG.InitPluginLoader();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("");
            }
            // Save-side data is loaded before any of the UI below is built. That way the blocs,
            // tiles and layouts are initialised after settings and options are in place.
            SaveGameManager.LoadSettingsAndProfile();
            SaveGameManager.LoadAndDisplayPartyFilesInfo(false, false, false, -1);
            SaveGameManager.CreateDefaultOptions();

            SystemWorldCanvas.instance._loadingScreen.InitTransition(TransitionType.resultToMenu);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);

            // Resources.LoadAll returns every Sprite found at the given Resources path, or an
            // empty array if there are none. The result replaces whatever an earlier run stored in
            // these shared fields.
            cerclePicture_sp = Resources.LoadAll<Sprite>("polymorphe");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("F");

            BanqueSonore.PlaySafeMusic(MusicTrack.none);


            // The blocs are reset before ButtonBloc defines its indexes and before each custom
            // bloc sets up its animations.
            ResetAllButtonBlocs(true, true);

            ButtonBloc.DefineLocalsIndexes();
            // Null entries in listeButtonBlocsCustom are skipped. The listeButtonMainTiles loop
            // below has no such check, so every tile entry must be non-null or that loop throws.
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.InitButtonsAnims();
            }


            layoutOverviewHelper.Init();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.PreInit();
            }

            layoutCustomGame.InitButtonsAnims();
            layoutStoryGame.InitButtonsTabs();

            // Runs after all blocs, tiles and layouts are prepared and before the capsules are
            // touched.
            ResetLayoutMenu();

            // GetComponent<ButtonLine>() is looked up again on every use. A capsule object without
            // a ButtonLine would throw here.
            startCapsule.GetComponent<ButtonLine>().PreInit();
            backCapsule.GetComponent<ButtonLine>().Restate();

            Debug.Log("" + MenuBase.GetCurrent());

            // The start capsule's step is yielded before the back capsule's. When a call returns
            // an IEnumerator, Unity runs it to completion as a nested coroutine before the next
            // line resumes.
            yield return startCapsule.GetComponent<ButtonLine>().Initialiser();
            yield return backCapsule.GetComponent<ButtonLine>().Arrive();

            yield break;
        }




        /// <summary>
        /// Uses Reboot in the guarded block, sets up save file data and options instead of loading
        /// the profile, and completes the loading screen with initMenu instead of starting a
        /// transition.
        /// </summary>
        IEnumerator LoadMenuIfSpawnScene()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log("mornAftern_Snow");

            KeyboardInputs.Initialiser();

            SetActiveMotherPanelLayout();
            // Any exception from Reboot or LockAll is swallowed after a critical message, and
            // loading continues with the save data.
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("replika");
            }
            // File data is set up before LoadGameOptions reads options, and CreateDefaultOptions
            // runs last in this group.
            SaveGameManager.InitiateSavesFilesData();
            SaveGameManager.LoadGameOptions(true, false, true);
            SaveGameManager.CreateDefaultOptions();

            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.initMenu);
            MenuColorBlock.UpdateColorBlock();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);

            cerclePicture_sp = Resources.LoadAll<Sprite>("");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("ice");

            BanqueSonore.PlaySafeMusic(MusicTrack.none);

            // Called with no arguments, so ResetAllButtonBlocs runs with its default parameter
            // values here.
            ResetAllButtonBlocs();

            ButtonBloc.Init_v0();
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.PreInit();
            }

            layoutOverviewHelper.OnStart();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.InitializeNanoStrips();
            }

            layoutCustomGame.InitButtonsAnims();
            layoutStoryGame.InitAnims();

            // Passes MenuBaseModes.none and false explicitly, whereas LoadMenuMain calls
            // ResetLayoutMenu with its defaults.
            ResetLayoutMenu(MenuBaseModes.none, false);

            startCapsule.GetComponent<ButtonLine>().InitFirst();
            backCapsule.GetComponent<ButtonLine>().PreInit();

            Debug.Log("AndDisable" + MenuBase.GetCurrentMode());

            // Both capsule steps receive true here, while LoadMenuIfPauseInGame passes false to
            // the start capsule's NanoStripsReaction.
            yield return startCapsule.GetComponent<ButtonLine>().NanoStripsReaction(true);
            yield return backCapsule.GetComponent<ButtonLine>().ResetState(false);

            yield break;
        }




        /// <summary>
        /// Disables the scene panel instead of activating the mother panel, keeps the credits
        /// object hidden, starts menuscene music after PlayInitMusics, and creates no default
        /// options.
        /// </summary>
        IEnumerator LoadMenuIfReboot()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log("ulrich");

            KeyboardInputs.Initialiser();

            DisableScenePanelLayout();
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("_Outline_Color_1");
            }

            SaveGameManager.LoadSettingsAndProfile();
            // The second flag is true here, while LoadMenuMain and LoadMenuIfInGameStart pass
            // false for the first three.
            SaveGameManager.LoadAndDisplayPartyFilesInfo(false, true, false);
            SaveGameManager.SwitchEquipementWhileLoadSettings();

            SystemWorldCanvas.instance._loadingScreen.InitTransition(TransitionType.gameToMenu);
            MenuColorBlock.UpdateInBlocksAnims();
            BanqueSonore.PlayInitMusics();
            // The credits object is deactivated here, while LoadMenuMain, LoadMenuIfSpawnScene and
            // others activate it.
            graphCreditsLoad.gameObject.SetActive(false);

            cerclePicture_sp = Resources.LoadAll<Sprite>("localPosFixed=");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("");

            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene);

            ResetAllButtonBlocs();

            // A static index step on ButtonBloc precedes each custom bloc's InitFirst. Every
            // variant except LoadMenuIfInGameStart keeps this index-then-bloc order.
            ButtonBloc.InitializeIndexes();
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.InitFirst();
            }

            layoutOverviewHelper.PreInit();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.InitButtons();
            }

            layoutCustomGame.RestateAssignement();
            layoutStoryGame.Initialise();

            ResetLayoutMenu(MenuBaseModes.none);

            startCapsule.GetComponent<ButtonLine>().Restate();
            backCapsule.GetComponent<ButtonLine>().PreInit();

            Debug.Log("NOTFOUND tv" + MenuBase.GetCurrent());

            // Initialiser takes true here, while LoadMenuMain calls it with no argument.
            yield return startCapsule.GetComponent<ButtonLine>().Initialiser(true);
            yield return backCapsule.GetComponent<ButtonLine>().NanoStripsReaction(true);

            yield break;
        }




        /// <summary>
        /// Like LoadMenuIfSpawnScene, it sets up file data and completes the loading screen, but it
        /// disables the scene panel, hides the credits and starts music with MusicStartOption.zero.
        /// </summary>
        IEnumerator LoadMenuIfPauseInGame()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log("fenlerenRunningWarning");

            KeyboardInputs.Initialiser();
            DisableScenePanelLayout();
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("holdOnComing");
            }
            SaveGameManager.InitiateSavesFilesData();
            // All three option flags are true here, while SetMenu and LoadMenuAnywhere pass other
            // combinations.
            SaveGameManager.LoadGameOptions(true, true, true);
            SaveGameManager.CreateDefaultOptions();

            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.initMenu);

            MenuColorBlock.IntensifyLights();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(false);

            cerclePicture_sp = Resources.LoadAll<Sprite>("isNotUsingSurfaceTower");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("no upperTab of type ");

            // The only variant that passes a MusicStartOption to PlaySafeMusic.
            BanqueSonore.PlaySafeMusic(MusicTrack.none, false, BanqueSonore.MusicStartOption.zero);
            ResetAllButtonBlocs();

            ButtonBloc.DefineLocalsIndexes();
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.InitFirst();
            }

            layoutOverviewHelper.PreInit();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.ResetButtons();
            }

            layoutCustomGame.InitButtonsZip();
            layoutStoryGame.SetInitialStateOfLabels();

            ResetLayoutMenu(MenuBaseModes.none, false);

            startCapsule.GetComponent<ButtonLine>().PreInit();
            backCapsule.GetComponent<ButtonLine>().Restate();

            Debug.Log("" + MenuBase.GetCurrentMode_s());

            // The start capsule gets NanoStripsReaction(false) and is yielded first, then the back
            // capsule gets ResetState(false).
            yield return startCapsule.GetComponent<ButtonLine>().NanoStripsReaction(false);
            yield return backCapsule.GetComponent<ButtonLine>().ResetState(false);
        }




        /// <summary>
        /// The variant that differs most: it resets button sub-lines instead of blocs, makes no
        /// static ButtonBloc call, and ends with Initialisation(MenuBaseModes.main, false) instead
        /// of ResetLayoutMenu.
        /// </summary>
        IEnumerator LoadMenuIfInGameStart()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log("_Origin");

            KeyboardInputs.Initialiser();

            DisableScenePanelLayout();
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("floppydisc");
            }
            SaveGameManager.LoadSettingsAndProfile();
            SaveGameManager.LoadAndDisplayPartyFilesInfo(false, false, false);
            SaveGameManager.SwitchEquipementWhileLoadSettings();

            SystemWorldCanvas.instance._loadingScreen.InitTransition(TransitionType.gameToMenu);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);

            cerclePicture_sp = Resources.LoadAll<Sprite>("DUILIUS");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("navskidR");

            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene);

            ResetAllButtonSubLines();

            // Each non-null custom bloc defines its own local indexes, and no shared ButtonBloc
            // index step precedes this loop.
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.DefineLocalsIndexesALT_2_();
            }


            layoutOverviewHelper.OnStart();
            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.InitFirst();
            }

            layoutCustomGame.RestateAssignement();
            layoutStoryGame.ResetButtons();

            // Initialisation with main mode runs before the capsules set up their indexes, and the
            // log line below reads the current mode after it.
            Initialisation(MenuBaseModes.main, false);

            startCapsule.GetComponent<ButtonLine>().DefineLocalsIndexesALT();
            backCapsule.GetComponent<ButtonLine>().DefineLocalsIndexesALT();

            Debug.Log("finished" + MenuBase.GetCurrentMode());

            // InitFirstALT(true) on the start capsule is yielded first, then the back capsule's
            // NanoStripsReaction(true).
            yield return startCapsule.GetComponent<ButtonLine>().InitFirstALT(true);
            yield return backCapsule.GetComponent<ButtonLine>().NanoStripsReaction(true);

            yield break;
        }




        /// <summary>
        /// Activates the mother panel, sets up file data, loads party file info with its last two
        /// flags true, and picks the music through ScrutatePropertiesAndPlaySafeMusic instead of
        /// PlaySafeMusic.
        /// </summary>
        IEnumerator LoadMenuIfErrorSave()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log(" ");

            KeyboardInputs.Initialiser();

            SetActiveMotherPanelLayout();
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo(" - ");
            }
            SaveGameManager.InitiateSavesFilesData();
            SaveGameManager.LoadAndDisplayPartyFilesInfo(false, true, true);
            SaveGameManager.CreateDefaultOptions();

            SystemWorldCanvas.instance._loadingScreen.InitTransition(TransitionType.initMenu);

            MenuColorBlock.UpdateColorBlock();
            BanqueSonore.PlayInitMusics();
            graphCreditsLoad.gameObject.SetActive(true);

            cerclePicture_sp = Resources.LoadAll<Sprite>("-");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("");

            BanqueSonore.ScrutatePropertiesAndPlaySafeMusic(MusicTrack.menuscene, false);

            // Both flags are true, as in LoadMenuMain.
            ResetAllButtonBlocs(true, true);

            // The static ButtonBloc.Init runs before each custom bloc prepares its animations.
            ButtonBloc.Init();
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.InitButtonsAnims();
            }


            layoutOverviewHelper.Init();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.InitButtonsAnims();
            }

            layoutCustomGame.InitButtons();
            layoutStoryGame.InitRelocateBegin();

            ResetLayoutMenu();

            startCapsule.GetComponent<ButtonLine>().InitButtonsAnims();
            backCapsule.GetComponent<ButtonLine>().PreInit();

            Debug.Log("BDD/ColorParameterList_DB" + MenuBase.GetCurrentMode());

            // Both capsules yield DefineLocalsIndexes(false), the start capsule first.
            yield return startCapsule.GetComponent<ButtonLine>().DefineLocalsIndexes(false);
            yield return backCapsule.GetComponent<ButtonLine>().DefineLocalsIndexes(false);

            yield break;
        }

        /// <summary>
        /// Keeps the same wait and reset prelude, loads options with only the second flag true,
        /// starts a resultToMenu transition, and asks ResetLayoutMenu for main mode with true.
        /// </summary>
        IEnumerator SetMenu()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log("fallback to default transTab");

            KeyboardInputs.Initialiser();

            SetActiveMotherPanelLayout();
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("miniCard - relatingElement not found on parent: ");
            }
            SaveGameManager.InitiateSavesFilesData();
            SaveGameManager.LoadGameOptions(false, true, false);
            SaveGameManager.CreateDefaultOptions();

            SystemWorldCanvas.instance._loadingScreen.InitTransition(TransitionType.resultToMenu);
            MenuColorBlock.IntensifyLights();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);


            cerclePicture_sp = Resources.LoadAll<Sprite>("battlePivotCam");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("LOC_Cable");

            // The only variant that passes true as the second argument to PlaySafeMusic.
            BanqueSonore.PlaySafeMusic(MusicTrack.none, true);
            ResetAllButtonBlocs();

            ButtonBloc.ResetIndexes();
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.PreInit();
            }

            layoutOverviewHelper.OnStart();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.InitializeNanoStrips();
            }

            layoutCustomGame.InitButtonsAnims();
            layoutStoryGame.InitializeCatchs();

            ResetLayoutMenu(MenuBaseModes.main, true);

            startCapsule.GetComponent<ButtonLine>().InitializeNanoStrips();
            backCapsule.GetComponent<ButtonLine>().PreInit();

            Debug.Log("DESCR" + MenuBase.GetFaded());

            // The start capsule calls ResetState with no argument, while the back capsule uses
            // ResetStateFalse. They run in that order.
            yield return startCapsule.GetComponent<ButtonLine>().ResetState();
            yield return backCapsule.GetComponent<ButtonLine>().ResetStateFalse();
        }




        /// <summary>
        /// Refreshes the voice text language instead of making a panel-layout call, completes the
        /// loading screen with gameToResultGameOver, dims the color blocks and keeps the credits
        /// hidden.
        /// </summary>
        IEnumerator LoadMenuAnywhere()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            Debug.Log("startMissionAlone");

            KeyboardInputs.Initialiser();

            UpdateVoiceTextLanguageTxt();
            try
            {
                VarG.Reboot();
                Events.LockAll();
            }
            catch
            {
                MSG.AffCriticalInfo("_TargetLGuerrier ");
            }
            SaveGameManager.LoadSettingsAndProfile();
            // Settings and profile load before the options, then equipment is switched. This
            // variant creates no default options.
            SaveGameManager.LoadGameOptions(true, true, false);
            SaveGameManager.SwitchEquipementWhileLoadSettings();

            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.gameToResultGameOver);
            MenuColorBlock.DimLight();
            BanqueSonore.PlayInitMusics();
            graphCreditsLoad.gameObject.SetActive(false);

            cerclePicture_sp = Resources.LoadAll<Sprite>("data");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("elevatorMoving");

            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene);
            // Passes a single true argument, between the no-argument and two-argument forms used
            // by the other variants.
            ResetAllButtonBlocs(true);

            ButtonBloc.DefineLocalsIndexes();
            foreach (var button_bloc in listeButtonBlocsCustom)
            {
                if (button_bloc != null) button_bloc.InitButtonsAnims();
            }

            layoutOverviewHelper.PreInit();

            foreach (ButtonLine button_line in listeButtonMainTiles)
            {
                button_line.InitButtonsAnims();
            }

            layoutCustomGame.RestateAssignement();
            layoutStoryGame.ResetButtons();

            // Uses mode none with true, while LoadMenuIfSpawnScene passes none with false.
            ResetLayoutMenu(MenuBaseModes.none, true);

            startCapsule.GetComponent<ButtonLine>().InitFirst();
            backCapsule.GetComponent<ButtonLine>().ResetButtons();

            Debug.Log("obj_bridgeFactory_from_egouts" + MenuBase.GetFaded());

            // Both capsule steps use the False-named calls, the start capsule first. The coroutine
            // ends once control returns from the second.
            yield return startCapsule.GetComponent<ButtonLine>().NanoStripsReactionFALSE();
            yield return backCapsule.GetComponent<ButtonLine>().ResetStateFalse();
        }

        #endregion
    }
}
