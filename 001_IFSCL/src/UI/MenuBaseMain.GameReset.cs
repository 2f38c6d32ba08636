using UnityEngine;
using System.Collections;
using IFSCL.UI;
using IFSCL.Save;
using UnityEngine.Video;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        /// <summary>
        /// Coroutine: every step after the wait assumes startup loading has finished, so nothing
        /// here may move above the wait loop.
        /// </summary>
        IEnumerator GameReset()
        {
            //Wait for everything to be load
            while (!GamePreInit.fullyLoaded)
                yield return new WaitForFixedUpdate();

            // -1 means no save slot; this and the two lines below must all be reset together so
            // the menu never shows a stale save.
            VarG.currentGameLoadedFromAnySave = -1; //No save is loaded
            VarG.currentGameLoadedIsAutoSave = false; //No save is loaded either
            ChapterManager.loadWithPreLoadedStep = -1; //No Step / classic load rather

            Debug.Log("LoadWithPreLoadedStep set to -1");
            KeyboardInputs.Initialiser();

            UpdateVoiceTextLanguageTxt();

            MenuBaseMain main = this;
            // A failure in the plugin loader or event lock is only reported, so the rest of the
            // menu reset still runs.
            try
            {
                VarG.InitPluginLoader();
                LyokoAPI.Events.Events.LockAll();

            }
            catch
            {
                MSG.AffCriticalInfo("Lyoko API got an issue accessing files");
            }
            SaveGameManager.LoadSettingsAndProfile();
            // Options are loaded first and the defaults are created afterwards; keep this order.
            SaveGameManager.LoadGameOptions(false, false, false, -1); //Load the game options that were specified
            SaveGameManager.CreateDefaultOptions(); //Create the default options again

            //Fullscreen progress;
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.initMenu);
            MenuColorBlock.InitBlocksAnims();
            BanqueSonore.StartAUDIO();

            graphCreditsLoad.gameObject.SetActive(false);

            cerclePicture_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenu");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures");
            BanqueSonore.PlaySafeMusic(MusicTrack.menuscene, true, BanqueSonore.MusicStartOption.zero);

            // Runs before the button blocks and layouts are initialised below. The story panel's
            // back step: no file writes Save_Process_STORY_BACK, Story_OnBack (MenuBaseMain.EditionAndStoryButtons.cs) is it.
            Story_OnBack();

            ButtonBloc.ResetIDB();
            foreach (ButtonBloc b in listeButtonBlocsCustom)
            {
                // Null entries in the list are skipped.
                if (b != null)
                    b.InitFirst();
            }

            layoutOverviewHelper.OnStart();

            foreach (ButtonLine b in listeButtonMainTiles)
            {
                b.InitFirst();
            }
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitButtonsTabs();
            // The capsules are set up with InitFirst before Initialiser is called on them.
            main.Initialisation(MenuBaseModes.main, simpleReset: false);
            startCapsule.GetComponent<ButtonLine>().InitFirst();
            backCapsule.GetComponent<ButtonLine>().InitFirst();

            Debug.Log("MenuBase.GetCurrent() = " + MenuBase.GetCurrent());
            startCapsule.GetComponent<ButtonLine>().Initialiser(false);
            backCapsule.GetComponent<ButtonLine>().Initialiser(false);
        }
    }
}
