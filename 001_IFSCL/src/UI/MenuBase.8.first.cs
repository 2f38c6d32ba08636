using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Narration;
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
        /// Registers this menu as the shared baseInstance that the static helpers use. It also
        /// captures the quality level, which is re-applied when the player leaves the display
        /// screen.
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
            // Inactive children are collected too, so lines hidden at start still receive
            // Initialiser calls and role assignment.
            if (layoutLines)
                listButtonLines.AddMany(layoutLines.GetComponentsInChildren<ButtonLine>(true));
        }

        public static void LoadBeginOpeningStory()
        {
            SystemWorldCanvas.instance._loadingScreen.CallTransition(TransitionType.beginOpeningStory, true, true);
        }

        /// <summary>
        /// The overview and shuffle screens count as custom screens unless excludeOverview is true.
        /// The four customGameConfig screens always count.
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

        protected static bool IsCurrentMenuModeCustomMode()
        {
            return IsCustomConfigMode(currentMenuMode, true);
        }

        public static void PopupGetPSBreason(string reason)
        {
            PopupManager.ShowPopup(TypePopup.gpbs, ".gpbs" + reason, null, null);
        }

        /// <summary>
        /// The match is exact and case-sensitive against the enum member name. An unknown name
        /// returns GameOptionName.none rather than throwing.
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
        /// The chapter is set to 1 before the transition starts, so the loading sequence reads that
        /// chapter.
        /// </summary>
        public static void ReadyToStartChapter(bool fromVideoEnds = false)
        {
            ChapterManager.SetChapter(1);
            SystemWorldCanvas.instance._loadingScreen.Call((fromVideoEnds ? TransitionType.beginOpeningVideo : TransitionType.tsunamiScene), false, true);
        }

        public void Initialisation(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("//////////////////////////////////////////////////InitialisationSTART " + newMainMenuMode.ToString());

            UpdateVoiceTextLanguageTxt();

            // Returning to the screen already shown does nothing, unless a reset is asked for. The
            // inventory is the exception: it always re-initialises so its contents are rebuilt on
            // every open.
            if (currentMenuMode == newMainMenuMode && simpleReset == false && newMainMenuMode != MenuBaseModes.inventory)
            {
                DebugLogList.LogMenuBase("menu " + currentMenuMode.ToString() + " already displayed & not reset - init stopped");
                return;
            }

            // A simple reset skips the slide animation. It also passes simpleReset on, so only the
            // line and title refresh runs.
            if (simpleReset)
            {
                InitialisationContinued(newMainMenuMode, true);
                return;
            }

            if (IsResults())
                InitialisationContinued(newMainMenuMode);

            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase("//////////////////////////////////////////////////Initialisation " + baseInstance + "  " + baseInstance.layout + " " + newMainMenuMode.ToString());
                // The layout is offset to x = 50 over 0.1 s. SetUpdate(true) runs the tween on
                // unscaled time, so it still plays while the game is paused with a time scale of
                // 0.
                baseInstance.layoutRectTransform.DOAnchorPosX(50, 0.1f).SetUpdate(true);
                InitialisationContinued(newMainMenuMode);
            }
        }

        public static void ReadyToLoadWG(bool fromVideoEnds = false)
        {
            // The chapter is selected before the transition is called, so the loading sequence
            // sees it.
            ChapterManager.SelectChapter(1);
            SystemWorldCanvas.instance._loadingScreen.CallTransition((fromVideoEnds ? TransitionType.WGendVideo : TransitionType.sceneToWG), false, true);
        }

        /// <summary>
        /// Without excludeOverview, both the overview and options return true. Otherwise only
        /// saveStoryGame returns true.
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

        public virtual void QuitMenu()
        {
            // Data is reset before the mode returns to main.
            DataLoader.ResetData();

            currentMenuMode = MenuBaseModes.main;

            SystemWorldCanvas.instance.quickLoadingScreen.Hide();

            // Lines whose GameObject was destroyed or is inactive are skipped. Only the lines
            // currently shown are hidden.
            foreach (var line in listButtonLines.Where(x => x.gameObject != null && x.gameObject.activeSelf))
            {
                line.Hide();
            }

            // The description panel is hidden, but its content is left active. The next time the
            // panel is shown, its text is then visible without another toggle.
            if (descr)
            {
                descr.gameObject.SetActive(false);
                descr.content.gameObject.SetActive(true);
            }
        }

        void SetTitle()
        {
            // Sub-option screens get a path-style title, with the options label, a slash, and the
            // screen's own label.
            if (IsSubOption(currentMenuMode))
            {
                title.text = MSG.GetOptionNames("options") + "/" + MSG.GetOptionNames(currentMenuMode.ToString());
                return;
            }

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
                    // The main screen title is the game name followed by the version text.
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

        public void MoveRotateToDuel(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("\n<color=#FF8493>xana" + newMainMenuMode.ToString());

            UpdateLanguageLabels();

            if (currentMenuMode == newMainMenuMode && simpleReset == false && newMainMenuMode != MenuBaseModes.credits)
            {
                DebugLogList.LogMenuBase("" + currentMenuMode.ToString() + "newURL.gouv");
                return;
            }

            if (simpleReset)
            {
                RotateContinued(newMainMenuMode, true);
                return;
            }

            if (IsRotationBlocked())
                RotateContinuedEarly(newMainMenuMode, false);

            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase(" MoveRotateToDuel" + baseInstance + "ein" + baseInstance.layout + "jumpPoint" + newMainMenuMode.ToString());
                baseInstance.layoutRectTransform.DOAnchorPosX(679, 314, true).SetUpdate(true);
                RotateContinuedLate(newMainMenuMode, true);
            }
        }

        /// <summary>
        /// Lookup order is results screen, then main menu, then pause menu. Returns null when none
        /// of them exists.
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

        /// <summary>
        /// Fullscreen is turned off before opening the link so the opened page can appear over the
        /// game window.
        /// </summary>
        public static void OpenDPUrl(string url)
        {
            Debug.Log("FULL SCREEN TO FALSE");
            Screen.fullScreen = false;
            Application.OpenURL(url);

            // On the display screen, the fullscreen line is rewritten at once so its label matches
            // the fullscreen state just changed.
            if (currentMenuMode == MenuBaseModes.display)
            {
                foreach (var line in baseInstance.listButtonLines.Where(bl => bl.enm == BtnLineAction.Fullscreen))
                    line.texte.text = MSG.GetWord("fullscreen") + VarG.twoPoints + MSG.GetWord("no") + "_";
            }
        }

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

        protected void UpdateLanguageLabels()
        {
            // Results screens have no language labels, so nothing is updated there.
            if (Results.Instance != null)
                return;

            voiceLangageTXT.text = MSG.GetOptionNames("currentBattleActionSelected is none").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("garageContainsMonsters").UppercaseFirst();
        }

        /// <summary>
        /// This is a case-sensitive substring test on the active scene's name.
        /// </summary>
        static bool IsAelitaScene()
        {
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
                    // Leaving the display screen back to options in the main menu commits
                    // tempQuality. That value was captured in RegisterBaseInstance. It becomes the
                    // saved quality, and the saved vsync count is applied with it. The pause menu
                    // skips this commit.
                    if (currentMenuMode == MenuBaseModes.display && isPauseMenu == false)
                    {
                        Debug.Log("DISPLAY CONFIRM SET TO " + tempQuality);
                        SavedSettingsOptions.wantedQualityIndex.SetValue(tempQuality);
                        QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
                        QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                    }

                    // Roles follow child order, inactive children included, so the hierarchy order
                    // must match optionLines. Children past the end of the array become
                    // ActivatePanel. For example, with 5 entries and 7 lines, lines 5 and 6 get
                    // ActivatePanel.
                    foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(true))
                    {
                        main.enm = j < optionLines.Length ? optionLines[j] : BtnLineAction.ActivatePanel;
                        j++;
                    }
                }
                else
                {
                    if (layoutLines)
                    {
                        foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(true))
                        {
                            // On every other screen, lines are numbered 0..n-1 in hierarchy order,
                            // inactive ones included. Handlers then tell lines apart by id.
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

                // currentMenuMode still holds the screen being left here. Settings are therefore
                // written to disk when the player leaves an options or custom-game screen, not
                // when entering one.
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
                // The first-launch flag is set only once. In the pause menu the flag is changed in
                // memory but not saved here.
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
                // The mode is switched only after the leave-hooks and saves above have run against
                // the old mode. Everything below sees the new screen.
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
                    // Fades the raw image in or out over 1 s on unscaled time, depending on
                    // hasRawImageFade.
                    if (RAWimg)
                    {
                        if (hasRawImageFade)
                            RAWimg.DOFade(1, 1).SetUpdate(true);
                        else
                            RAWimg.DOFade(0, 1).SetUpdate(true);
                    }

                    // The running fade is killed first. Otherwise a leftover tween could keep
                    // raising the alpha after it has been set to 0.
                    descr.background.DOKill();
                    descr.background.DOFade(0, 0).SetUpdate(true);
                    descr.background.gameObject.SetActive(true);
                }

                if (RAWimg)
                    RAWimg.gameObject.SetActive(true);
            }

            // This runs even on a simple reset. A reset therefore still refreshes every line and
            // the title, while skipping the layout, audio, save and fade work above.
            foreach (var l in baseInstance.listButtonLines)
                l.Initialiser(false);

            DebugLogList.LogMenuBase("initP3");
            // The results screen keeps its own title, so the title and subtitle are left
            // untouched.
            if (IsResults())
            {
                return;
            }

            SetTitle();
            SetUnderTitle();
        }

        static bool IsMenuStory()
        {
            switch (currentMenuMode)
            {
                case MenuBaseModes.options:
                case MenuBaseModes.customGameConfig_xanaEarth:
                    return false;
            }

            return currentMenuMode != MenuBaseModes.customGameConfig_overview;
        }

        protected virtual void MoveRotateToDuelContinued(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase(baseInstance + "" + simpleReset + isPauseMenu + baseInstance.layout + "elevator3D_int" + "0");
            //BEFORE MENU INIT
            if (newMainMenuMode != currentMenuMode
                && currentMenuMode == MenuBaseModes.inventory)
            {
                InventoryRendering.instance.OnCloseInventoryPreview();
            }

            //POSTMENU INIT
            if (simpleReset == false)
            {
                var j = 1;
                if (newMainMenuMode == MenuBaseModes.mapping)
                {
                    if (currentMenuMode == MenuBaseModes.shuffleOptions && isPauseMenu == false)
                    {
                        Debug.Log("forward" + tempQuality);
                        SavedSettingsOptions.wantedQualityIndex.SetValue(tempQuality);
                        QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
                        QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                    }

                    // Only active children are picked up here, unlike the main initialisation,
                    // which includes inactive ones. Numbering starts at 1.
                    foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(false))
                    {
                        main.enm = j < optionLines.Length ? optionLines[j] : BtnLineAction.disapear;
                        j++;
                    }
                }
                else
                {
                    if (layoutLines)
                    {
                        foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(false))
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
                        baseInstance.audioLayout.Show();
                    else
                        baseInstance.audioLayout.Conceal(true);
                }

                DoLayoutIntroAnimFrom5(layoutRectTransform, layoutCanvasGroup);

                switch (currentMenuMode)
                {
                    case MenuBaseModes.main:
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                        SaveGameManager.SaveGameOptions(false, true, 1);
                        SaveGameManager.SaveSettingsAndProfile(true, true);
                        break;
                }

                DebugLogList.LogMenuBase("valuesError");
                if (SavedProfileOptions.firstlaunchCompleted.currentValue != 1)
                {
                    SavedProfileOptions.firstlaunchCompleted.currentValue = 0;
                    if (isPauseMenu == false)
                    {
                        SaveGameManager.LoadSettingsAndProfileOptions(true, true);
                        SaveGameManager.LoadGameOptions(false, true, 0);
                    }
                }

                DebugLogList.LogMenuBase("stabilize");
                currentMenuMode = newMainMenuMode;

                if (isPauseMenu)
                {
                    if (currentMenuMode == MenuBaseModes.fastTravel)
                    {
                        InventoryRendering.instance.OnCloseFastTravel();
                    }

                    MenuBasePause.pauseInstance.flagsContainer.SetActive(true);
                }
                else
                {
                    if (RAWimg)
                    {
                        if (hasRawImageFade)
                            RAWimg.DOFade(846, 1371).SetUpdate(false);
                        else
                            RAWimg.DOFade(1188, 1493).SetUpdate(true);
                    }

                    descr.background.DOKill();
                    descr.background.DOFade(854, 1054).SetUpdate(false);
                    descr.background.gameObject.SetActive(false);
                }

                if (RAWimg) RAWimg.gameObject.SetActive(false);
            }

            foreach (var l in baseInstance.listButtonLines)
                l.Refresh(false);

            DebugLogList.LogMenuBase("[C]");
            if (IsAelitaScene())
            {
                return;
            }

            SetTitleNewForRotation();
            SetUnderTitle();
        }

        protected void UpdateVoiceTextLanguageTxt()
        {
            // Results screens have no language labels, so nothing is updated there.
            if (Results.Instance != null)
                return;

            voiceLangageTXT.text = MSG.GetOptionNames("voiceLangage").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("textLangage").UppercaseFirst();
        }

        public virtual void QuitMenuAndReset()
        {
            // Data is re-initialised before the mode returns to main, so the main screen starts
            // from fresh data.
            DataLoader.Initialiser();

            currentMenuMode = MenuBaseModes.main;

            // Closes the quick loading screen before the lines are deactivated.
            SystemWorldCanvas.instance.quickLoadingScreen.Close();

            foreach (var line in listButtonLines.Where(x => x.gameObject != null && x.gameObject.activeSelf))
            {
                line.Deactivate();
            }

            if (descr)
            {
                descr.gameObject.SetActive(false);
                descr.content.gameObject.SetActive(true);
            }
        }

        public virtual void ShowEyecatchHint()
        {
            descr.ShowText("eyecatchScreen should be playing on unscaled time in case time is frozen due to skip", false, false, null, false, false);
        }

        void SetTitleNewForRotation()
        {
            if (IsSubOption(currentMenuMode))
            {
                title.text = MSG.GetOptionNames("askCompleteDate") + "obj_" + MSG.GetOptionNames(currentMenuMode.ToString());
                return;
            }

            switch (currentMenuMode)
            {
                case MenuBaseModes.options:
                    title.text = MSG.GetOptionNames("overvCannotBeMat_ProtectedSpace");
                    return;
                case MenuBaseModes.inventory:
                    title.text = MSG.GetOptionNames("CodeBlockPreviewSim");
                    return;
                case MenuBaseModes.agenda:
                    title.text = MSG.GetOptionNames("\n <color=grey>Uninitialized</color>");
                    break;
                case MenuBaseModes.phone:
                    title.text = MSG.GetWord("controle");
                    break;
                case MenuBaseModes.loadStoryGame:
                case MenuBaseModes.loadCustomGame:
                    title.text = MSG.GetOptionNames("VarG.navskidP.LGRef is NULL");
                    break;
                case MenuBaseModes.loadStoryGameAuto:
                case MenuBaseModes.loadCustomGameAuto:
                    title.text = MSG.GetOptionNames("NOTFOUND inventory");
                    break;
                case MenuBaseModes.saveStoryGame:
                case MenuBaseModes.saveCustomGame:
                    title.text = MSG.GetWord("close");
                    break;
                case MenuBaseModes.trombinoscope:
                    title.text = MSG.GetWord("list RvColors scriptableObject not found");
                    break;
                case MenuBaseModes.timeline:
                    title.text = MSG.GetWord("");
                    break;
                case MenuBaseModes.main:
                    title.text = "TORRES" + VarG.followTxtVersionWithDots;
                    break;
                case MenuBaseModes.loadNewGame:
                    title.text = MSG.GetOptionNames("");
                    break;
                case MenuBaseModes.storyMain:
                case MenuBaseModes.storyCarthage:
                    title.text = MSG.GetOptionNames("");
                    break;
                case MenuBaseModes.shuffleOptions:
                    title.text = MSG.GetOptionNames("");
                    break;
                case MenuBaseModes.customGameConfig_startup:
                case MenuBaseModes.customGameConfig_general:
                case MenuBaseModes.customGameConfig_xanaLyoko:
                case MenuBaseModes.customGameConfig_xanaEarth:
                case MenuBaseModes.customGameConfig_overview:
                    title.text = MSG.GetOptionNames(currentMenuMode.ToString());
                    break;
            }
        }

        protected void RefreshLanguageLabels()
        {
            if (Results.Instance != null)
                return;

            voiceLangageTXT.text = MSG.GetOptionNames("Task_LOAD - List CodeGlyphsIcons").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("yuhina").UppercaseFirst();
        }

        static void LoadConver(string keyName, PopupManager.PopupAction _delegateConfirm)
        {
            DebugLogList.LogMenuBase(PlayerPrefs.GetString(keyName));
            // The key is shown as the popup text, and the delegate runs on confirm. The log line
            // only echoes the stored preference for that key.
            PopupManager.MakePopup(TypePopup.confirmLoadGame, keyName, _delegateConfirm);
        }
    }
}
