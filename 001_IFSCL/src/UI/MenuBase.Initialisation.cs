/*
 * Sets up and switches the menu between its modes, and provides static helpers that classify modes
 * and pick which menu is active. RegisterBaseInstance makes the calling menu the static
 * baseInstance and caches its layout components and button lines. Initialisation drops redundant
 * requests and hands off to InitialisationContinued. That method deals with the mode being left
 * first (closing the inventory, committing display quality, saving options). Only then does it
 * store the new mode in the static currentMenuMode, apply per-mode button actions and visuals,
 * re-initialise the button lines and set the title.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        /// <summary>
        /// Must run before Initialisation, because InitialisationContinued reads baseInstance, its
        /// layout and listButtonLines. The current quality level is captured here so that leaving
        /// the display menu can commit it later.
        /// </summary>
        public virtual void RegisterBaseInstance()
        {
            Debug.Log("HasCollided with " + name);
            baseInstance = this;
            tempQuality = QualitySettings.GetQualityLevel();
            if (layout)
            {
                layoutRectTransform = layout.GetComponent<RectTransform>();
                layoutCanvasGroup = layout.GetComponent<CanvasGroup>();
            }
            // The true argument also collects inactive ButtonLine children, so lines hidden at
            // registration are still re-initialised later.
            if (layoutLines)
                listButtonLines.AddMany(layoutLines.GetComponentsInChildren<ButtonLine>(true));
        }


        /// <summary>
        /// Overview and shuffleOptions count as custom only while excludeOverview is false. For
        /// example, shuffleOptions with excludeOverview true returns false, while
        /// customGameConfig_general returns true either way.
        /// </summary>
        public static bool IsCustomMode(MenuBaseModes _mode, bool excludeOverview = false)
        {
            if (excludeOverview == false)
            {
                if (_mode == MenuBaseModes.customGameConfig_overview || _mode == MenuBaseModes.shuffleOptions)
                    return true;
            }

            return _mode == MenuBaseModes.customGameConfig_startup || _mode == MenuBaseModes.customGameConfig_general || _mode == MenuBaseModes.customGameConfig_xanaLyoko || _mode == MenuBaseModes.customGameConfig_xanaEarth;
        }



        /// <summary>
        /// Does a linear scan with an exact, case-sensitive name match. Null or unknown text falls
        /// through to GameOptionName.none.
        /// </summary>
        public static GameOptionName TransformStringIntoGameOptionName(string _nom)
        {
            foreach (GameOptionName _mode in System.Enum.GetValues(typeof(GameOptionName)))
            {
                if (_mode.ToString() == _nom)
                    return _mode;
            }

            return GameOptionName.none;
        }

        /// <summary>
        /// The game mode and chapter are set before the loading screen is called, so the transition
        /// starts with them already chosen. fromVideoEnds only selects between the introVideoToGame
        /// and menuToGame transitions.
        /// </summary>
        public static void ReadyToStartChapter(bool fromVideoEnds = false)
        {
            ChapterManager.SetGameMode_AndChapter(1);
            SystemWorldCanvas.instance._loadingScreen.Call((fromVideoEnds ? TransitionType.introVideoToGame : TransitionType.menuToGame), false, true);
        }

        public void Initialisation(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("//////////////////////////////////////////////////InitialisationSTART " + newMainMenuMode.ToString());

            UpdateVoiceTextLanguageTxt();

            // Reopening the current mode is ignored unless simpleReset is set. Inventory is
            // exempt, so it always re-runs initialisation.
            if (currentMenuMode == newMainMenuMode && simpleReset == false && newMainMenuMode != MenuBaseModes.inventory)
            {
                DebugLogList.LogMenuBase("menu " + currentMenuMode.ToString() + " already displayed & not reset - init stopped");
                return;
            }

            // A simple reset skips the layout slide. InitialisationContinued then leaves out the
            // mode switch and only re-initialises button lines and titles.
            if (simpleReset)
            {
                InitialisationContinued(newMainMenuMode, true);
                return;
            }

            // No return follows, so the layout branch below is still evaluated after this call.
            if (IsResults())
                InitialisationContinued(newMainMenuMode);

            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase("//////////////////////////////////////////////////Initialisation " + baseInstance + "  " + baseInstance.layout + " " + newMainMenuMode.ToString());
                // Slides the layout to x = 50 over 0.1 s. SetUpdate(true) lets the tween run while
                // Time.timeScale is zero, as in a paused game.
                baseInstance.layoutRectTransform.DOAnchorPosX(50, 0.1f).SetUpdate(true);
                InitialisationContinued(newMainMenuMode);
            }
        }


        /// <summary>
        /// Unless excludeOverview is set, overview and options return true first. Otherwise
        /// options, customGameConfig_general and inventory are false, and only saveStoryGame is
        /// true. For example, options gives true by default and false with excludeOverview.
        /// </summary>
        public static bool IsSubOptionMode(MenuBaseModes _mode, bool excludeOverview = false)
        {
            if (excludeOverview == false)
            {
                if (_mode == MenuBaseModes.customGameConfig_overview || _mode == MenuBaseModes.options)
                    return true;
            }

            switch (_mode)
            {
                case MenuBaseModes.options:
                case MenuBaseModes.customGameConfig_general:
                case MenuBaseModes.inventory:
                    return false;
            }

            return _mode == MenuBaseModes.saveStoryGame;
        }


        void SetTitle()
        {
            // When IsSubOption holds, the title becomes a path such as "options/<name>", using the
            // mode's enum name as the lookup key.
            if (IsSubOption(currentMenuMode))
            {
                title.text = MSG.GetOptionNames("options") + "/" + MSG.GetOptionNames(currentMenuMode.ToString());
                return;
            }

            // Modes without a case here leave the previous title text unchanged.
            switch (currentMenuMode)
            {
                case MenuBaseModes.options:
                    title.text = MSG.GetOptionNames("options");
                    return;
                case MenuBaseModes.inventory:
                    title.text = MSG.GetOptionNames("inventory");
                    return;
                case MenuBaseModes.agenda:
                    title.text = MSG.GetOptionNames("agenda");
                    break;
                case MenuBaseModes.phone:
                    title.text = MSG.GetWord("phone");
                    break;
                case MenuBaseModes.loadStoryGame:
                case MenuBaseModes.loadCustomGame:
                    title.text = MSG.GetOptionNames("loadSave");
                    break;
                case MenuBaseModes.loadStoryGameAuto:
                case MenuBaseModes.loadCustomGameAuto:
                    title.text = MSG.GetOptionNames("loadAutosave");
                    break;
                case MenuBaseModes.saveStoryGame:
                case MenuBaseModes.saveCustomGame:
                    title.text = MSG.GetWord("save");
                    break;
                case MenuBaseModes.trombinoscope:
                    title.text = MSG.GetWord("trombinoscope");
                    break;
                case MenuBaseModes.timeline:
                    title.text = MSG.GetWord("timeline");
                    break;
                case MenuBaseModes.main:
                    // The main menu shows the program name followed by the version text rather
                    // than a localised label.
                    title.text = "IFSCL " + VarG.followTxtVersionWithDots;
                    break;
                case MenuBaseModes.loadNewGame:
                    title.text = MSG.GetOptionNames("newGame");
                    break;
                case MenuBaseModes.storyMain:
                case MenuBaseModes.storyCarthage:
                    title.text = MSG.GetOptionNames("storyMode"); 
                    break;
                case MenuBaseModes.shuffleOptions:
                    // shuffleOptions reuses the overview label instead of looking up its own name.
                    title.text = MSG.GetOptionNames("customGameConfig_overview");
                    return;
                case MenuBaseModes.customGameConfig_startup:
                case MenuBaseModes.customGameConfig_general:
                case MenuBaseModes.customGameConfig_xanaLyoko:
                case MenuBaseModes.customGameConfig_xanaEarth:
                case MenuBaseModes.customGameConfig_overview:
                    title.text = MSG.GetOptionNames(currentMenuMode.ToString());
                    break;
            }
        }


        /// <summary>
        /// Priority order is the Results instance, then baseInstance, then the pause menu, and null
        /// when none exists.
        /// </summary>
        public static MenuBase GetLastMenuMode()
        {
            if (Results.Instance != null)
                return Results.Instance;

            if (baseInstance != null)
                return baseInstance;

            if (MenuBasePause.pauseInstance != null)
                return MenuBasePause.pauseInstance;

            return null;
        }

        public static void OpenDPUrl(string url)
        {
            Debug.Log("FULL SCREEN TO FALSE");
            // Fullscreen is turned off before the URL opens so the external page is not hidden
            // behind the game window.
            Screen.fullScreen = false;
            Application.OpenURL(url);

            // If the display menu is open, the fullscreen line labels are rewritten to read "no"
            // so they match the new window state.
            if (currentMenuMode == MenuBaseModes.display)
            {
                foreach (var line in baseInstance.listButtonLines.Where(bl => bl.enm == BtnLineAction.Fullscreen))
                    line.texte.text = MSG.GetWord("fullscreen") + VarG.twoPoints + MSG.GetWord("no") + "_";
            }
        }

        /// <summary>
        /// Checks the same sources in the same priority order as GetLastMenuMode.
        /// </summary>
        public static MenuBase GetLastMenuModeNew()
        {
            if (Results.Instance != null)
                return Results.Instance;

            if (baseInstance != null)
                return baseInstance;

            if (MenuBasePause.pauseInstance != null)
                return MenuBasePause.pauseInstance;

            return null;
        }


        static bool IsAelitaScene()
        {
            // Matches any active scene whose name contains the lowercase text "aelita"; the
            // comparison is case-sensitive.
            return SceneManager.GetActiveScene().name.Contains("aelita");
        }

        protected virtual void InitialisationContinued(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("///////////////// InitialisationContinued " + baseInstance + "  " + baseInstance.layout + " " + newMainMenuMode.ToString() + " // simpleReset: " + simpleReset + " // isPAUSEMENU: " + isPauseMenu);
            //BEFORE MENU INIT
            if (newMainMenuMode != currentMenuMode
                && currentMenuMode == MenuBaseModes.inventory)
            {
                InventoryRendering.instance.OnCloseInventoryMenu_OrQuickDisplay();
            }

            //POSTMENU INIT
            if (simpleReset == false)
            {
                var j = 0;
                if (newMainMenuMode == MenuBaseModes.options)
                {
                    // Leaving the display menu for options outside the pause menu commits the
                    // quality captured in tempQuality. It then applies the saved quality and vSync
                    // values.
                    if (currentMenuMode == MenuBaseModes.display && isPauseMenu == false)
                    {
                        Debug.Log("DISPLAY CONFIRM SET TO " + tempQuality);
                        SavedSettingsOptions.wantedQualityIndex.SetValue(tempQuality);
                        QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
                        QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                    }

                    foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(true))
                    {
                        main.enm = j < optionLines.Length ? optionLines[j] : BtnLineAction.IdBased;
                        j++;
                    }
                }
                else
                {
                    // Every other mode makes all lines IdBased and numbers them 0, 1, 2 in child
                    // order. The options branch above does not reassign ids.
                    if (layoutLines)
                    {
                        foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(true))
                        {
                            main.enm = BtnLineAction.IdBased;
                            main.id = j;
                            j++;
                        }
                    }
                }

                if (baseInstance != null && baseInstance.audioLayout)
                {
                    if (newMainMenuMode == MenuBaseModes.audio)
                        baseInstance.audioLayout.Display();
                    else
                        baseInstance.audioLayout.Hide(false);
                }

                DoLayoutIntroAnim(layoutRectTransform, layoutCanvasGroup);

                // This tests the mode being left, not the new one. Leaving any custom config or
                // options screen saves game options and settings, so it must stay before
                // currentMenuMode is reassigned.
                switch (currentMenuMode)
                {
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.customGameConfig_overview:
                    case MenuBaseModes.options: //SAVE OPTIONS TO C/S
                        SaveGameManager.SaveGameOptions(false, false, 0);
                        SaveGameManager.SaveSettingsAndProfile(true, false);
                        break;
                }

                DebugLogList.LogMenuBase("initP1");
                // The first-launch flag is always set to 1 in memory, but it is only written to
                // disk outside the pause menu.
                if (SavedProfileOptions.firstlaunchCompleted.currentValue != 1)
                {
                    SavedProfileOptions.firstlaunchCompleted.currentValue = 1;
                    if (isPauseMenu == false)
                    {
                        SaveGameManager.SaveSettingsAndProfile(true, false);
                        SaveGameManager.SaveGameOptions(false, false, 0);
                    }
                }

                DebugLogList.LogMenuBase("initP2");
                // From here on, currentMenuMode refers to the new mode.
                currentMenuMode = newMainMenuMode;

                if (isPauseMenu)
                {
                    if (currentMenuMode == MenuBaseModes.inventory)
                    {
                        InventoryRendering.instance.OnOpenInventoryMenu_OrQuickInventory();
                    }

                    MenuBasePause.pauseInstance.flagsContainer.SetActive(false);
                }
                else
                {
                    if (RAWimg)
                    {
                        if (hasRawImageFade)
                            RAWimg.DOFade(1, 1).SetUpdate(true);
                        else
                            RAWimg.DOFade(0, 1).SetUpdate(true);
                    }

                    // Killing running tweens first stops an earlier fade from overriding the
                    // instant reset to alpha 0.
                    descr.background.DOKill();
                    descr.background.DOFade(0, 0).SetUpdate(true);
                    descr.background.gameObject.SetActive(true);
                }

                if (RAWimg)
                    RAWimg.gameObject.SetActive(true);
            }

            // Runs for simple resets too, so every registered line refreshes even when the mode
            // does not change.
            foreach (var l in baseInstance.listButtonLines)
                l.Initialiser(false);

            DebugLogList.LogMenuBase("initP3");
            // Results screens stop here and never get a title or under-title.
            if (IsResults())
            {
                return;
            }

            SetTitle();
            SetUnderTitle();
        }

        static bool IsMenuStory()
        {
            // Returns false for options, customGameConfig_xanaEarth and customGameConfig_overview,
            // and true for every other mode.
            switch (currentMenuMode)
            {
                case MenuBaseModes.options:
                case MenuBaseModes.customGameConfig_xanaEarth:
                    return false;
            }

            return currentMenuMode != MenuBaseModes.customGameConfig_overview;
        }


        protected void UpdateVoiceTextLanguageTxt()
        {
            // Skipped while a Results instance exists, which leaves the language labels untouched
            // on that screen.
            if (Results.Instance != null)
                return;

            voiceLangageTXT.text = MSG.GetOptionNames("voiceLangage").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("textLangage").UppercaseFirst();
        }





    }
}
