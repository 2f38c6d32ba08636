/*
 * Partial MenuBase members that move the menu between modes, start loading transitions and popups,
 * and leave the menu. MoveRotateToDuel is the entry point for a mode change: it returns early when
 * the mode is unchanged, and otherwise hands off to the rotation methods.
 * MoveRotateToDuelContinued then rewires the visible button lines for the new mode, saves or
 * reloads options, commits the static currentMenuMode and refreshes the title. Several checks
 * there compare against the mode being left, so they must run before currentMenuMode is
 * reassigned. QuitMenu and QuitMenuAndReset both send the mode back to main and clear the visible
 * lines and the description panel.
 */
using IFSCL.Narration;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        public static void LoadBeginOpeningStory()
        {
            SystemWorldCanvas.instance._loadingScreen.CallTransition(TransitionType.beginOpeningStory, true, true);
        }

        protected static bool IsCurrentMenuModeCustomMode()
        {
            return IsCustomConfigMode(currentMenuMode, true);
        }

        public static void PopupGetPSBreason(string reason)
        {
            // The reason is appended to a fixed prefix to form the popup key; in C# a null reason
            // concatenates as empty, so only the prefix is passed.
            PopupManager.ShowPopup(TypePopup.gpbs, ".gpbs" + reason, null, null);
        }

        public static void ReadyToLoadWG(bool fromVideoEnds = false)
        {
            // The chapter is selected before the transition is called, so the loading sequence
            // sees it.
            ChapterManager.SelectChapter(1);
            // fromVideoEnds picks the transition: WGendVideo when called after a video ends,
            // sceneToWG otherwise.
            SystemWorldCanvas.instance._loadingScreen.CallTransition((fromVideoEnds ? TransitionType.WGendVideo : TransitionType.sceneToWG), false, true);
        }

        public virtual void QuitMenu()
        {
            // Data is reset before the mode returns to main.
            DataLoader.ResetData();

            currentMenuMode = MenuBaseModes.main;

            // QuitMenu only hides the quick loading screen, whereas QuitMenuAndReset closes it.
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

        public void MoveRotateToDuel(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("\n<color=#FF8493>xana" + newMainMenuMode.ToString());

            // Labels are refreshed before the early return, so even a repeated request for the
            // current mode updates the language texts.
            UpdateLanguageLabels();

            // A request for the mode already shown does nothing unless simpleReset is set; credits
            // is exempt, so it can be reopened while active. Example: current main, new main,
            // simpleReset false, so the method logs and returns.
            if (currentMenuMode == newMainMenuMode && simpleReset == false && newMainMenuMode != MenuBaseModes.credits)
            {
                DebugLogList.LogMenuBase("" + currentMenuMode.ToString() + "newURL.gouv");
                return;
            }

            if (simpleReset)
            {
                // A simple reset skips the blocked-rotation check and the layout tween and goes
                // straight to RotateContinued.
                RotateContinued(newMainMenuMode, true);
                return;
            }

            // There is no return after RotateContinuedEarly, so the layout block below can still
            // run when rotation is blocked.
            if (IsRotationBlocked())
                RotateContinuedEarly(newMainMenuMode, false);

            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase(" MoveRotateToDuel" + baseInstance + "ein" + baseInstance.layout + "jumpPoint" + newMainMenuMode.ToString());
                // SetUpdate(true) runs the tween on unscaled time, so it plays even when
                // Time.timeScale is zero.
                baseInstance.layoutRectTransform.DOAnchorPosX(679, 314, true).SetUpdate(true);
                // The tween and RotateContinuedLate run only when both baseInstance and its layout
                // exist. Otherwise nothing more happens here.
                RotateContinuedLate(newMainMenuMode, true);
            }
        }

        protected void UpdateLanguageLabels()
        {
            // Results screens have no language labels, so nothing is updated there.
            if (Results.Instance != null)
                return;

            // UppercaseFirst capitalises only the first letter of the looked-up name.
            voiceLangageTXT.text = MSG.GetOptionNames("currentBattleActionSelected is none").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("garageContainsMonsters").UppercaseFirst();
        }

        protected virtual void MoveRotateToDuelContinued(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase(baseInstance + "" + simpleReset + isPauseMenu + baseInstance.layout + "elevator3D_int" + "0");
            //BEFORE MENU INIT
            if (newMainMenuMode != currentMenuMode
                && currentMenuMode == MenuBaseModes.inventory)
            {
                // Leaving the inventory for any other mode closes its preview. The check reads the
                // old mode, so it must stay before the reassignment of currentMenuMode below.
                InventoryRendering.instance.OnCloseInventoryPreview();
            }

            //POSTMENU INIT
            if (simpleReset == false)
            {
                // j numbers the active button lines in child order, starting at 1.
                var j = 1;
                if (newMainMenuMode == MenuBaseModes.mapping)
                {
                    // Going from shuffleOptions to mapping outside the pause menu stores
                    // tempQuality as the wanted quality, then pushes the quality level and vsync
                    // count to Unity's QualitySettings.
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
                        // Each line takes optionLines[j], and lines past the array's end get
                        // disapear. Example: with optionLines of length 3 and four active lines,
                        // the lines get optionLines[1], optionLines[2], disapear and disapear.
                        // Index 0 is never assigned.
                        main.enm = j < optionLines.Length ? optionLines[j] : BtnLineAction.disapear;
                        j++;
                    }
                }
                else
                {
                    if (layoutLines)
                    {
                        // Outside mapping, every active line becomes IdBased with ids 1, 2, 3 and
                        // so on in child order. When layoutLines is missing, no line is touched.
                        foreach (var main in layoutLines.GetComponentsInChildren<ButtonLine>(false))
                        {
                            main.enm = BtnLineAction.IdBased;
                            main.id = j;
                            j++;
                        }
                    }
                }

                // The audio layout is shown only for the audio mode and concealed for every other
                // mode.
                if (baseInstance != null && baseInstance.audioLayout)
                {
                    if (newMainMenuMode == MenuBaseModes.audio)
                        baseInstance.audioLayout.Show();
                    else
                        baseInstance.audioLayout.Conceal(true);
                }

                DoLayoutIntroAnimFrom5(layoutRectTransform, layoutCanvasGroup);

                // The switch reads the mode being left, not the new one. Options and profile are
                // therefore saved when leaving main, story main, mapping or one of the listed
                // custom config screens.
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
                // Unless the first-launch flag equals 1, it is forced to 0. Outside the pause
                // menu, settings, profile and game options are then reloaded from save.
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
                // From here on currentMenuMode holds the new mode, so the fast-travel check and
                // the title refresh below see the new mode.
                currentMenuMode = newMainMenuMode;

                if (isPauseMenu)
                {
                    // Entering fast travel from the pause menu calls OnCloseFastTravel on the
                    // inventory renderer before the flags container is shown.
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
                        // hasRawImageFade chooses between two fades. The first one follows scaled
                        // time, and the second one uses unscaled time through SetUpdate(true).
                        if (hasRawImageFade)
                            RAWimg.DOFade(846, 1371).SetUpdate(false);
                        else
                            RAWimg.DOFade(1188, 1493).SetUpdate(true);
                    }

                    // DOKill stops any running tween on the background before the new fade starts,
                    // so two fades do not drive its alpha at once. The object is then deactivated
                    // at once.
                    descr.background.DOKill();
                    descr.background.DOFade(854, 1054).SetUpdate(false);
                    descr.background.gameObject.SetActive(false);
                }

                // RAWimg is deactivated in both pause and non-pause menus, right after any fade on
                // it has started.
                if (RAWimg) RAWimg.gameObject.SetActive(false);
            }

            // Every line of baseInstance is refreshed whether or not simpleReset was set.
            foreach (var l in baseInstance.listButtonLines)
                l.Refresh(false);

            DebugLogList.LogMenuBase("[C]");
            // In an Aelita scene the title and subtitle keep their previous text.
            if (IsAelitaScene())
            {
                return;
            }

            SetTitleNewForRotation();
            SetUnderTitle();
        }

        public virtual void QuitMenuAndReset()
        {
            // Data is re-initialised before the mode returns to main, so the main screen starts
            // from fresh data.
            DataLoader.Initialiser();

            currentMenuMode = MenuBaseModes.main;

            // Closes the quick loading screen before the lines are deactivated.
            SystemWorldCanvas.instance.quickLoadingScreen.Close();

            // This uses the same filter as QuitMenu, but the lines are deactivated instead of
            // hidden.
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
            // Sub-option modes get a composed title, made of a looked-up prefix, a literal and the
            // localised name of the mode, and they skip the switch.
            if (IsSubOption(currentMenuMode))
            {
                title.text = MSG.GetOptionNames("askCompleteDate") + "obj_" + MSG.GetOptionNames(currentMenuMode.ToString());
                return;
            }

            // Modes with no case here keep whatever title text was set before.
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
                    // The main title appends the version text from VarG to a fixed label.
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
                    // Custom config modes look up their title by the mode's own name.
                    title.text = MSG.GetOptionNames(currentMenuMode.ToString());
                    break;
            }
        }

        protected void RefreshLanguageLabels()
        {
            // Like UpdateLanguageLabels, this does nothing while a results screen exists, but it
            // looks up different option keys.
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
