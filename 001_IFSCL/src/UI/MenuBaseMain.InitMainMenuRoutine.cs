using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

namespace IFSCL.UI {
    public partial class MenuBaseMain : MenuBase {
    

        public enum GameEdition {
            classic = 0,
            cartoonFair = 1,
        }

        IEnumerator InitMainMenuRoutine() {
            // = Changes the 3DScene and music for the main menu
       

            yield return new WaitForFixedUpdate();


            while (!GamePreInit.fullyLoaded) yield return new WaitForFixedUpdate();
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;

        #if UNITY_EDITOR
            Debug.Log(_firstMenuBaseObj);
        #endif
            KeyboardInputs.GenericChange();

            Change3DScene();
            try { VarG.InitPluginLoader(); } 
            catch { MSG.AffCriticalInfo("MenuBaseMain_noPluginHandler"); }
            
            SaveGameManager.RemoveAllAutosaves();
            SaveGameManager.LoadGameOptions(forceRelLang: true, forceExitNoQuestion: false, forceHideHeader: false, forceCasualGame: -1);
            SaveGameManager.CreateDefaultOptions();
            
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.resultToGame);
            MenuColorBlock.InitMenu(true, false);
            BanqueSonore.InitBanqueSonore();
            graphCreditsLoad.gameObject.SetActive(false);
            cerclePicture_sp = Resources.LoadAll<Sprite>("Cercles/Sprites/cercle_BaseMap");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("Cercles/Sprites/Cercle_presentation");

            BanqueSonore.PlaySafeMusic(MusicTrack.none, randomPlayMusicStartTime: BanqueSonore.MusicStartOption.zero);

            OpenPanel(MenuBasePanels.OverviewScreen);

        // = UIBUTTON
        // = Initializes every buttons into the menu legend
            ButtonBloc.InitUIButton();

        // Initializes every button in the custom menu.
            foreach (ButtonBloc b in listeButtonBlocsCustom) {
                if (b != null)
                    b.InitButton();
            }
                
            layoutOverviewHelper.InitButton();
            for (int i = 1; i < listeButtonMainTiles.Length; i++) {
                listeButtonMainTiles[i].InitButton();
            }
        // = layout STORYGAME
        // = Initializes every button and panel in Story Game
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitButton();
        // = LEGEND
            LaunchWithOrbit(MenuBaseModes.main, butLangue: true);
            startCapsule.GetComponent<ButtonLine>().SelectLineForced();
                       
            
            backCapsule.GetComponent<ButtonLine>().GoFullCapsule();
                
            
        // = BUGFIX : mise a jours des log pour les bugs
        #if UNITY_EDITOR
            Debug.Log("Shrink" + currentMenuMode);
        #endif
            startCapsule.GetComponent<ButtonLine>().FluxShrinkStart(true);
            backCapsule.GetComponent<ButtonLine>().FluxShrinkStart();
        }

        IEnumerator LaunchWithoutOrbitRoutine() {
            
            yield return new WaitForFixedUpdate();
            while (!GamePreInit.fullyLoaded) yield return new WaitForFixedUpdate();
        
            VarG.currentGameLoadedFromAnySave = -1;
            VarG.currentGameLoadedIsAutoSave = false;
            ChapterManager.loadWithPreLoadedStep = -1;

        #if UNITY_EDITOR
            Debug.Log(" LaunchWithoutOrbit");
        #endif
            KeyboardInputs.GenericChange();

            LaunchWithOrbit(MenuBaseModes.methodMenu);
            
            try {
                VarG.InitPluginLoader();

                LyokoAPI.Events.Events.LockAll();
            } catch { MSG.AffCriticalInfo("NoEvents"); }
            
            SaveGameManager.RemoveAllAutosaves();
            SaveGameManager.LoadGameOptions(forceRelLang: true, forceExitNoQuestion: false, forceHideHeader: false, forceCasualGame: -1);
            SaveGameManager.CreateDefaultOptions();
            SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.initMenu);
            MenuColorBlock.InitMenu(true, false);
            BanqueSonore.InitBanqueSonore();
            graphCreditsLoad.gameObject.SetActive(false);
            cerclePicture_sp = Resources.LoadAll<Sprite>("Cercles/Sprites/cercle_BaseMap");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("Cercles/Sprites/Cercle_presentation");

            BanqueSonore.PlaySafeMusic(MusicTrack.none, false, BanqueSonore.MusicStartOption.randomTime);

            OpenPanel(MenuBasePanels.OverviewScreen);

        // = UIBUTTON
        // = Initializes every buttons into the menu legend
            ButtonBloc.InitUIButton();

        // Initializes every button in the custom menu.
            foreach (ButtonBloc b in listeButtonBlocsCustom) {
                if (b != null)
                    b.InitButton();
            }
                
            layoutOverviewHelper.InitButton();
            for (int i = 1; i < listeButtonMainTiles.Length; i++) {
                listeButtonMainTiles[i].InitButton();
            }
            
        // = layout STORYGAME
        // = Initializes every button and panel in Story Game
            layoutCustomGame.InitButtons();
            layoutStoryGame.InitButton();
        // = LEGEND
            LaunchWithOrbit(MenuBaseModes.Start, butLangue: true);
            startCapsule.GetComponent<ButtonLine>().SelectLineForced();  
            backCapsule.GetComponent<ButtonLine>().GoFullCapsule(); 
                     
        // = BUGFIX : mise a jours des log pour les bugs
        #if UNITY_EDITOR
            Debug.Log("incorrectValue" + InputButton.currentMode);
        #endif
            startCapsule.GetComponent<ButtonLine>().FluxShrinkStart();
            backCapsule.GetComponent<ButtonLine>().FluxShrinkStart(false);
            
        }
    }
}
