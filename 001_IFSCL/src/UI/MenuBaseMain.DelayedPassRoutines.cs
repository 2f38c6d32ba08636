/*
 * Eight coroutines that rebuild the main menu once preloading has finished, each for a different
 * entry path. Each waits for GamePreInit.fullyLoaded and then works in a fixed order: it clears
 * the static markers of the loaded game, prepares keyboard input and a base UI step, starts the
 * plugin loader, loads settings and options, and closes the loading screen. It then starts audio,
 * loads sprites, initialises blocks, tiles, layouts and capsules, and sets the menu mode. The
 * paths differ only in option flags, transition, music and which init call each widget gets. Each
 * runs only when started as a coroutine, for example with StartCoroutine.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.Save;
using LyokoPluginLoader;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static BanqueSonore;
using static IFSCL.UI.MenuBase;
using static UnityEngine.Rendering.VirtualTexturing.Debugging;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        /// <summary>
        /// Setup for the first entry into the menu; it is the only one of these coroutines that
        /// calls KeyboardInputs.Initialiser rather than Unlock.
        /// </summary>
        IEnumerator DelayedPassFirstTime()
        {
            // Polls once per physics step until preloading is done; if fullyLoaded turns true
            // after three fixed steps, the body resumes on the fourth, and nothing below runs
            // before that.
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            // Resets the static markers of the loaded game: -1 for the save index and for the
            // preloaded chapter step, false for the autosave flag. They are shared with the rest
            // of the game and keep their values from the previous session until cleared here.
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("");
            KeyboardInputs.Initialiser();
            base.UnloadAndLoadResourcesMenu();
            // Both plugin calls share one try, so if InitPluginLoader throws, LockAll is skipped.
            // An exception of any type is swallowed after one critical log line, and setup carries
            // on with loading saves.
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo("is there driver set as true whereas LGRef=null"); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            // The three flags differ per path; false, true, false is also used by the pause,
            // simulation and default paths.
            SaveGameManager.LoadGameOptions(false, true, false, -1);
            SaveGameManager.LoadPlayerDatas();
            // The loading screen is completed only after settings, options and player data have
            // loaded, and before any menu widget is initialised.
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.resultToGame);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);
            // LoadAll returns a new array of every sprite under that Resources path, which
            // replaces the previous array; a path with no sprites gives an empty array, not null.
            cerclePicture_sp = Resources.LoadAll<Sprite>("_DissolveDistance");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("codeblockSelection");
            BanqueSonore.PlaySafeMusic(MusicTrack.none, false);//it's the music we can play anytime
            displayAppropriateCapsule();//will display story gameChapter capsule if relevant
            // The static ButtonBloc reset runs before the instances in listeButtonBlocsCustom are
            // initialised one by one.
            ButtonBloc.ResetIDB();
            // Null entries in the custom block list are skipped, so the list may hold empty slots.
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.InitBlocsAfterCutscene();
            layoutOverviewHelper.InitOverviewAndCutscene();
            // The main tile list is not null-checked, so every entry must be assigned. An
            // exception inside a coroutine ends it, which would leave the layouts and capsules
            // below uninitialised.
            foreach (var item in listeButtonMainTiles)
                item.InitBeforeCutscene();
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitButtons();
            // The menu mode is set only after all blocks, tiles and layouts are initialised.
            ChangeToChoice(MenuBaseModes.none, true);
            // GetComponent is looked up on every call, and each capsule must carry a ButtonLine
            // component; otherwise these calls throw on null.
            startCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            backCapsule.GetComponent<ButtonLine>().InitAfterCutscene();
            // Debug output that appends the current game tile to a fixed text.
            MSG.AffDebugInfo("inDevirt" + GetCurrentGameTile()); ;
            // The last pair of capsule calls runs after the init pair above, on the state that
            // pair leaves.
            startCapsule.GetComponent<ButtonLine>().SetOnAfter(false);
            backCapsule.GetComponent<ButtonLine>().SetOnAfter(false);
        }

        /// <summary>
        /// Setup on return from a game into the menu. It completes the loading screen with
        /// gameToMenu and plays the menu track. Unlike the first-entry path, it hides the credits
        /// graph object.
        /// </summary>
        IEnumerator DelayedPassPause()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            // As on first entry, no save is loaded, so later code does not treat the current game as
            // coming from an autosave.
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("");
            // Unlock rather than Initialiser, as on every path except the first entry.
            KeyboardInputs.Unlock();
            // Each path makes one base-class UI call here, before plugins and saves are loaded,
            // and the call differs per path.
            base.PopBlueCircle();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo("', cannot play '"); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            SaveGameManager.LoadGameOptions(false, true, false, -1);
            SaveGameManager.LoadPlayerDatas();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.gameToMenu);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(false);
            cerclePicture_sp = Resources.LoadAll<Sprite>("Show Call To Action for ");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("noAnswerAelita");
            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene, true);//it's the music we can play anytime
            // The pause path uses mainPauseUI at this step, where most other paths call
            // displayAppropriateCapsule.
            mainPauseUI();
            ButtonBloc.ResInitFirst();
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.InitFirst();
            layoutOverviewHelper.InitOverviewAndCutscene();
            foreach (var item in listeButtonMainTiles)
                item.InitAfterCutscene();
            layoutCustomGame.InitAfterCutscene();
            layoutStoryGame.InitButtonsTabs();
            // Main mode is set on the pause, training and mission paths; the other five paths use
            // none.
            ChangeToChoice(MenuBaseModes.main, false);
            startCapsule.GetComponent<ButtonLine>().InitFirst();
            backCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            MSG.AffDebugInfo("no currentPupitre to display '" + GetCurrent());
            startCapsule.GetComponent<ButtonLine>().SetAfter(true);
            backCapsule.GetComponent<ButtonLine>().Initialiser(true);
        }

        /// <summary>
        /// Setup that uses default options in place of player data: CreateDefaultOptions follows
        /// LoadGameOptions with all three flags false, and LoadPlayerDatas is not called.
        /// </summary>
        IEnumerator DelayedPassFreeMatch()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("$presetDefault");
            KeyboardInputs.Unlock();
            base.PopSheet();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo(" was under temporary control, it should have already been turned to definitive xanawarrior but hasn't"); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            SaveGameManager.LoadGameOptions(false, false, false, -1);//load the custom options , options +language
            // Called in place of LoadPlayerDatas; only this path and the outro path do so.
            SaveGameManager.CreateDefaultOptions();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.menuToGame);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(false);
            cerclePicture_sp = Resources.LoadAll<Sprite>("[X]");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("_TintColor");
            BanqueSonore.PlaySafeMusic(MusicTrack.none, false);//it's the music we can play anytime
            // unloadMenuFTMatch is used here and on the mission path.
            unloadMenuFTMatch();
            ButtonBloc.ResOnStart();
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.OnStartButton();
            // InitResult is used for the overview helper only here and on the default path; the
            // others call InitOverviewAndCutscene or OnStart.
            layoutOverviewHelper.InitResult();
            foreach (var item in listeButtonMainTiles)
                item.InitFirst();
            layoutCustomGame.OnStart();
            layoutStoryGame.InitStart();
            ChangeToChoice(MenuBaseModes.none, true);
            startCapsule.GetComponent<ButtonLine>().InitFirst();
            backCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            MSG.AffDebugInfo("book_redOctober" + GetCurrentGameTile());
            // Both capsules get their final state from calls that vary per path, after the init
            // pair above.
            startCapsule.GetComponent<ButtonLine>().InitDeatIfCutsceneIsPlaying(false);
            backCapsule.GetComponent<ButtonLine>().InitAfterCutscene(true);
        }

        /// <summary>
        /// Setup that completes the loading screen with the win-or-neutral result transition and
        /// starts the track at a random time.
        /// </summary>
        IEnumerator delayedPassSimulation()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("decypherDiary");
            KeyboardInputs.Unlock();
            // mainUI is called without base. here, so an override in MenuBaseMain, if one exists,
            // would run; the mission path calls base.mainUI() and always reaches the base version.
            mainUI();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo("_BaseMap"); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            SaveGameManager.LoadGameOptions(false, true, false, -1);
            SaveGameManager.LoadPlayerDatas();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.gameToResultWinOrNeutral);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);
            cerclePicture_sp = Resources.LoadAll<Sprite>("");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("</color>");
            // MusicStartOption.randomTime is passed on this, the mission, the default and the
            // outro paths.
            BanqueSonore.PlaySafeMusic(MusicTrack.none, true, MusicStartOption.randomTime);
            displayAppropriateCapsule();//will display story gameChapter capsule if relevant
            ButtonBloc.ResInitBeforeCutscene();
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.InitFirst();
            // Only this path starts the overview helper with OnStart.
            layoutOverviewHelper.OnStart();
            foreach (var item in listeButtonMainTiles)
                item.InitBeforeCutscene();
            layoutCustomGame.InitAfterCutscene();
            layoutStoryGame.InitStartAfter();
            ChangeToChoice(MenuBaseModes.none, false);
            startCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            backCapsule.GetComponent<ButtonLine>().InitFirst();
            MSG.AffDebugInfo("</color> delayed: CUTSCENE is currently playing" + GetCurrentGameTile()); ;
            startCapsule.GetComponent<ButtonLine>().SetOnAfter(true);
            backCapsule.GetComponent<ButtonLine>().SetOnAfter(false);
        }

        /// <summary>
        /// Setup that loads options with all three flags false but still loads player data, then
        /// puts the menu in main mode.
        /// </summary>
        IEnumerator DelayedPassTraining()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo(" started");

            KeyboardInputs.Unlock();
            // TransformDissolve is this path's base-class UI call.
            base.TransformDissolve();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo("   aspect: "); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            SaveGameManager.LoadGameOptions(false, false, false, -1);
            SaveGameManager.LoadPlayerDatas();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.menuToGame);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);
            cerclePicture_sp = Resources.LoadAll<Sprite>("");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("_RedShiftX");
            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene, false);//it's the music we can play anytime
            displayAppropriateCapsule();
            ButtonBloc.ResInitFirst();
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.InitBeforeCutscene();
            layoutOverviewHelper.InitOverviewAndCutscene();
            // Here the main tiles receive Comportement instead of an init call.
            foreach (var item in listeButtonMainTiles)
                item.Comportement();
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitButtonsTabs();
            ChangeToChoice(MenuBaseModes.main, false);
            startCapsule.GetComponent<ButtonLine>().InitFirst();
            // Both capsules get InitFirst on this path before their final SetOnAfter calls.
            backCapsule.GetComponent<ButtonLine>().InitFirst();
            MSG.AffDebugInfo("Fx_ReseauWorldDestruction_Prefab" + GetCurrentGameTile()); ;
            startCapsule.GetComponent<ButtonLine>().SetOnAfter(true);
            backCapsule.GetComponent<ButtonLine>().SetOnAfter(false);
        }

        /// <summary>
        /// Setup that loads options with the first two flags true and closes the loading screen
        /// with TransitionType.nothing.
        /// </summary>
        IEnumerator DelayedPassMission()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("futurePart");
            KeyboardInputs.Unlock();
            base.mainUI();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo(" times : "); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            // Only this path passes true for the first two flags together.
            SaveGameManager.LoadGameOptions(true, true, false, -1);
            SaveGameManager.LoadPlayerDatas();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.nothing);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(false);
            cerclePicture_sp = Resources.LoadAll<Sprite>("taldalor");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("keyboardInput_Run");
            BanqueSonore.PlaySafeMusic(MusicTrack.none, false, MusicStartOption.randomTime);
            unloadMenuFTMatch();
            // ReInitAfterCutscene is the static ButtonBloc call on this path, and the custom
            // blocks match it with InitAfterCutscene.
            ButtonBloc.ReInitAfterCutscene();
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.InitAfterCutscene();
            layoutOverviewHelper.InitOverviewAndCutscene();
            foreach (var item in listeButtonMainTiles)
                item.InitBeforeCutscene();
            layoutCustomGame.InitAfterCutscene();
            layoutStoryGame.InitButtons();
            ChangeToChoice(MenuBaseModes.main, false);
            startCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            backCapsule.GetComponent<ButtonLine>().InitAfterCutscene();
            MSG.AffDebugInfo("[Readme_CMD/superscan]" + GetCurrentGameTile()); ;
            startCapsule.GetComponent<ButtonLine>().SetOnAfter(false);
            // The back capsule ends with Initialiser(true), as on the pause path.
            backCapsule.GetComponent<ButtonLine>().Initialiser(true);
        }

        /// <summary>
        /// Setup entered through the intro-to-menu transition. Its loops use braces but skip null
        /// custom blocks just as the other paths do.
        /// </summary>
        IEnumerator delayedPass()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("navskidP");
            KeyboardInputs.Unlock();
            // WindownReset is this path's base-class UI call.
            base.WindownReset();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo(""); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            SaveGameManager.LoadGameOptions(false, true, false, -1);
            SaveGameManager.LoadPlayerDatas();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.introToMenu);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);
            cerclePicture_sp = Resources.LoadAll<Sprite>("");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("CloseMaze_End");
            // The menu track starts looping at a random time on this path.
            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene, true, MusicStartOption.randomTime);
            displayAppropriateCapsule();//will display story gameChapter capsule if relevant
            ButtonBloc.ResInitBeforeCutscene();
            foreach (var item in listeButtonBlocsCustom)
            {
                if (item != null)
                    item.InitBeforeCutscene();
            }
            layoutOverviewHelper.InitResult();
            foreach (var item in listeButtonMainTiles)
            {
                item.InitFirst();
            }
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitStart();
            ChangeToChoice(MenuBaseModes.none, false);
            startCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            backCapsule.GetComponent<ButtonLine>().InitFirst();
            MSG.AffDebugInfo("NORMAL" + GetCurrentGameTile()); ;
            startCapsule.GetComponent<ButtonLine>().InitDeatIfCutsceneIsPlaying(false);
            // Initialiser(false) here, where the pause and mission paths pass true.
            backCapsule.GetComponent<ButtonLine>().Initialiser(false);
        }

        /// <summary>
        /// Setup that loads options with flags true, false, true and creates default options
        /// instead of loading player data. It closes the loading screen with the same intro-to-menu
        /// transition as delayedPass.
        /// </summary>
        IEnumerator DelayedPassOutro()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;
            MSG.AffDebugInfo("");
            KeyboardInputs.Unlock();
            base.loadUINamend();
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();
            }
            catch { MSG.AffCriticalInfo(" |direct = "); }
            SaveGameManager.LoadSettingsAndProfile();//load option to customize controls'one and game's one as well as localisations
            // Only this path passes true as the third flag.
            SaveGameManager.LoadGameOptions(true, false, true, -1);
            SaveGameManager.CreateDefaultOptions();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.introToMenu);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();
            graphCreditsLoad.gameObject.SetActive(true);
            cerclePicture_sp = Resources.LoadAll<Sprite>("expose");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("LookingAtGameObjectPosition");
            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene, false, MusicStartOption.randomTime);
            displayAppropriateCapsule();//will display story gameChapter capsule if relevant
            // InitBlocsColor is the static ButtonBloc call on this path.
            ButtonBloc.InitBlocsColor();
            foreach (var item in listeButtonBlocsCustom)
                if (item != null)
                    item.InitBeforeCutscene();
            layoutOverviewHelper.InitOverviewAndCutscene();
            foreach (var item in listeButtonMainTiles)
                item.InitAfterCutscene();
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitButtonsTabs();
            ChangeToChoice(MenuBaseModes.none, false);
            startCapsule.GetComponent<ButtonLine>().InitFirst();
            backCapsule.GetComponent<ButtonLine>().InitBeforeCutscene();
            MSG.AffDebugInfo("MYLAE" + GetCurrentGameTile()); ;
            // Only this path ends both capsules with SetBeforeCutsceneTransi(false).
            startCapsule.GetComponent<ButtonLine>().SetBeforeCutsceneTransi(false);
            backCapsule.GetComponent<ButtonLine>().SetBeforeCutsceneTransi(false);
        }
    }
}
