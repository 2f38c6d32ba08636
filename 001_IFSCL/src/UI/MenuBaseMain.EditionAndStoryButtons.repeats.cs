/*
 * ChangeMainTile is the central mode switch. On a full reset it pans the camera, toggles each
 * layout for the new mode and runs per-mode setup of the save list, chapter list, option panels
 * and start/back capsules. It then always calls the base implementation, refreshes the preset
 * buttons, chapter buttons and save display, and reinitialises the custom and story layouts. Awake
 * caches child button arrays and sets the initial visibility before base.Awake. Enabling and
 * disabling is deferred by a coroutine for the menu transition time. UpdateDisplay colours the
 * startup line by whether the custom options are valid.
 */
using NEKKETSU;
using ScreenSpaceReflection;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        
        protected override void ChangeMainTile(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {

            //SETUP ALL LAYOUT
            if(simpleReset == false)
            {

                #region CAMERAPANNING

                // The switch has only a default case, so every mode reaches LayoutCameraPanning
                // and pans by its none/other split.
                switch (newMainMenuMode)
                {
                    default:

                        LayoutCameraPanning(newMainMenuMode);

                        break;
                }


                #endregion





                //ACTIVATE ALL LAYOUTS

                layoutOverview_container.SetActive(newMainMenuMode == MenuBaseModes.loadedStoryMain);

                // The overview helper is shown only in play mode, and the main tiles only in the
                // none mode.
                layoutOverviewHelper.Display(newMainMenuMode == MenuBaseModes.play);
                
                layoutCustomGame.Display(IsModeCustomGame(newMainMenuMode), newMainMenuMode);

                layoutBlocsCustom.SetActive(IsKindOfBlocsCustom(newMainMenuMode));
                layoutMainTiles.SetActive(newMainMenuMode == MenuBaseModes.none);

                // Outside holidayMode the holiday icon is left untouched; when it is on, the icon
                // shows only on the main mode.
                if (holidayMode)
                {
                    holidayIconContainer.gameObject.SetActive(newMainMenuMode == MenuBaseModes.main);
                }

                //SET SPECIFIC CHANGES

                switch (newMainMenuMode)
                {
                    //SELECT SAVE
                    case MenuBaseModes.loadStoryGame:
                    // Save-selection modes build the save list, show both option panels, reset the
                    // custom options to base, hide the start button and show the back button.
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.loadChallenge:
                    case MenuBaseModes.loadCustomLink:

                        layoutGamesaves.SetupSaveList();

                        layoutStoryGame.SetupChapterList(true, MenuBaseModes.none);

                        layoutLines.SetActive(false);

                        customButton.SetActive(false);
                        storyButton.SetActive(true);
                        storyModeOptions.SetActive(true);
                        customModeOptions.SetActive(true);

                        ResetToBaseCustomOptions();


                        startCapsule.SetStartButton(false);
                        backCapsule.SetBackButton();

                        break;


                    //DIFF CHAP 8
                    case MenuBaseModes.storyMain:
                    // These story modes hide the save list, show the lines and the custom button,
                    // hide the story panels and reset the description to its base text.
                    case MenuBaseModes.chapter8:
                    case MenuBaseModes.chapter8Diff:


                        layoutGamesaves.Hide();

                        layoutStoryGame.SetupChapterList(true, MenuBaseModes.main);

                        layoutLines.SetActive(true);

                        customButton.SetActive(true);
                        storyButton.SetActive(false);

                        storyModeOptions.SetActive(false);
                        customModeOptions.SetActive(true);

                        BackOnBaseDESCR();



                        startCapsule.SetStartButton(false);
                        backCapsule.Show();

                        break;


                    //CUSTOM MODE
                    case MenuBaseModes.customGameConfig_startup:
                    // These custom configuration modes hide the chapter list's first flag and the
                    // lines, and show the start capsule. Other custom modes, such as
                    // absoluteCustom, fall through to the default case.
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:


                        layoutGamesaves.Hide();
                        
                        layoutStoryGame.SetupChapterList(false, MenuBaseModes.none);

                        layoutLines.SetActive(false);
                        customButton.SetActive(false);

                        customModeOptions.SetActive(true);


                        startCapsule.Show();
                        backCapsule.SetBackButton();

                        break;


                    // The challenge mode hides both the start and the back buttons.
                    case MenuBaseModes.chapter8Challenge:


                        layoutGamesaves.Hide();

                        layoutStoryGame.SetupChapterList(false, MenuBaseModes.main);

                        layoutLines.SetActive(false);

                        customButton.SetActive(true);

                        customModeOptions.SetActive(true);


                        startCapsule.HideStartButton();
                        backCapsule.HideBackButton();

                        
                        break;

                    //BASE STORY MAIN
                    case MenuBaseModes.main:

                        layoutGamesaves.Hide();

                        // The main mode hides the save list and lines and rebuilds the chapter
                        // list with the none mode.
                        layoutStoryGame.SetupChapterList(true, MenuBaseModes.none);

                        layoutLines.SetActive(false);

                        startCapsule.SetBackButton(false);
                        backCapsule.HideBackButton(false);

                        break;


                    // Any mode not listed uses Display instead of SetupChapterList, shows the
                    // lines, hides start and shows back.
                    default:


                        layoutGamesaves.Hide();

                        layoutStoryGame.Display(true, MenuBaseModes.none);

                        layoutLines.SetActive(true);

                        startCapsule.HideStartButton();
                        backCapsule.SetBackButton();


                        break;
                }
            }

            // Everything above is skipped when simpleReset is true, but this base call and the
            // refresh steps below run on both kinds of reset.
            base.ChangeMainTile(newMainMenuMode, simpleReset);


            //SET CUSTOM BUTTONS
            if (newMainMenuMode == MenuBaseModes.play)
            {
                // Play mode refreshes the overview buttons; every other mode resets each custom
                // bloc's preset buttons.
                layoutOverviewHelper.UpdateButtons();
            }
            else
            {
                // The static ButtonBloc.idb is held at 0 while the blocs refresh and is set back
                // to 1 afterwards.
                ButtonBloc.idb = 0;
                foreach (ButtonBloc b in listeButtonBlocsCustom)
                {
                    b.ChangePresetButtons(false);
                }
            }

            if (IsKindOfBlocsCustom(newMainMenuMode))
            {
                // Only custom bloc modes rebuild the bloc list, restricted unless the mode is
                // absoluteCustom, and then update the challenge display from the checkmark preset.
                layoutCustomGame.SetupBlocList_Restricted(newMainMenuMode == MenuBaseModes.customGameConfig_absoluteCustom);
                layoutCustomGame.layoutChallenges.UpdateDisplay_ChallengesFromCheckmarkPreset();
            }

            ButtonBloc.idb = 1;

            //SET SAVELIGNE (not good)
            if (newMainMenuMode == MenuBaseModes.saveStoryGame_continue || newMainMenuMode == MenuBaseModes.mapping || newMainMenuMode == MenuBaseModes.saveStoryGame)
            {
                // The chapter buttons are updated only for the two save modes and mapping.
                layoutStoryGame.UpdateButtonChapterList(newMainMenuMode);
            }
            //SET SAVELIGNE (very not good)
            else if (newMainMenuMode == MenuBaseModes.loadedStoryMain || newMainMenuMode == MenuBaseModes.customGameConfig_general || newMainMenuMode == MenuBaseModes.accessibility || newMainMenuMode == MenuBaseModes.trombinoscope)
            {
                if (newMainMenuMode == MenuBaseModes.saveStoryGame)
                {
                    selectedSaveType = SaveType.SAVE_M2_IMPORT_M1;
                }
                if(newMainMenuMode == MenuBaseModes.storyMain)
                {
                    selectedSaveType = SaveType.SAVE_M3_IMPORT_M1M2;
                }
                if(newMainMenuMode == MenuBaseModes.selectLastStoryGame)
                {
                    selectedSaveType = SaveType.SAVE_M4_IMPORT_M1M2M3;
                }
                if(newMainMenuMode == MenuBaseModes.agenda)
                    selectedSaveType = SaveType.SAVE_M2_IMPORT_M1;

                // For these four modes the save list shows whatever selectedSaveType currently
                // holds.
                layoutGamesaves.UpdateDisplay(selectedSaveType);
            }


            if (simpleReset == false)
            {
                // The flags show only on the main mode, and the description is updated only on a
                // full reset.
                flagsContainer.SetActive(newMainMenuMode == MenuBaseModes.main);
                UpdateDESCRDisplay(newMainMenuMode);
            }


            ButtonBloc.idb = 1;
            // Every cached main-tile line is reset on each mode change, whatever the mode.
            foreach (ButtonLine line in listeButtonMainTiles)
            {
                line.SetButtonMainTile(false);
            }

            // Both layouts are reinitialised last, after the base call and every refresh above,
            // even on a simple reset.
            layoutCustomGame.InitDisplay();
            layoutStoryGame.InitTabs();
        }

        public static void Story_YouCanPlayThisDemoForFree()
        {
            // This uses the same once-only flag as the other warning popups, so it shows only if
            // neither of them has shown before.
            if (SavedProfileOptions.crashWarning2_DisplayedOnce.ToBool() == false)
            {
                PopupManager
                    .DisplayWarning(TypePopup.youCanPlayThisDemoForFree, MSG.GetSentence("playThisDemoForFree"), null, null);

                // The flag is written as 1 after the popup, so the ToBool check above keeps
                // the popup from showing again next time.
                SavedProfileOptions.crashWarning2_DisplayedOnce.SetValue(1);
            }
        }

        public void UpdateGraphLoad(MenuBaseModes newMainMenuMode)
        {
            // activeSelf reads back the state set just above, so the texts are filled only when
            // the mode is graphCreditsLoad.
            graphCreditsLoad.gameObject.SetActive(newMainMenuMode == MenuBaseModes.graphCreditsLoad);

            if (graphCreditsLoad.gameObject.activeSelf == true)
            {
                graphCreditsLoad.pressKeyToSkip.text = MSG.GetSentence("pressKeyToSkip");

                // The two localized words are joined with no separator.
                graphCreditsLoad.thanksSpecialContent.text = $"{MSG.GetWord("thanksSpecial")}{MSG.GetWord("scan")}";
            }
        }







        public override void Awake()
        {
            // Both static instance references point at this menu, MainInstance first and
            // baseInstance after base.Awake.
            MainInstance = this;
            isPauseMenu = false;
            // Applies the edition that is serialized on the component before any layout wakes.
            UpdateStyle(this.gameEdition);


            // includeInactive is false, so only the blocs that are active at Awake are cached and
            // reset later in ChangeMainTile.
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(false);

            layoutOverviewHelper.OnAwake();

            // The same applies here: main-tile lines that are inactive at Awake are left out of
            // the reset loop.
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(false);

            layoutCustomGame.OnAwake();
            layoutStoryGame.OnAwake();


            layoutLines.SetActive(false);

            // The starting state shows the story button and options and hides the custom ones, the
            // description and both capsules.
            storyModeOptions.SetActive(true);
            storyButton.SetActive(true);
            customModeOptions.SetActive(false);
            customButton.SetActive(false);

            descr.content.SetActive(false);

            startCapsule.Hide(false);
            backCapsule.Hide(false);

            base.Awake();
            baseInstance = this;

            // Pause mode is switched on whenever the main menu wakes.
            VarG.modePause = true;
            
            // The estimator is optional and is initialised only when assigned.
            if (customGameEstimator != null)
            {
                customGameEstimator.Initialisation();
            }
        }

        public override void OnDisable()
        {
            testSceneDBG.SetActive(false);
            // The debug object follows the menu's state at once, while the menu's own activation
            // waits for the transition time in the coroutine.
            StartCoroutine(IEn_CO_WaitForDisableComplete());
        }

        public override void OnEnable()
        {
            testSceneDBG.SetActive(true);
            StartCoroutine(IEn_CO_WaitForEnableComplete());
        }

        public IEnumerator IEn_CO_WaitForDisableComplete()
        {
            // The wait is the menu transition time plus the frame delta sampled when the wait is
            // created; with a transition time of 0.5 and a 0.016 s frame it waits 0.516 s.
            yield return new WaitForSeconds(StringValue.timeInAndOutMenu + Time.deltaTime);
            gameObject.SetActive(false);
        }

        public IEnumerator IEn_CO_WaitForEnableComplete()
        {
            yield return new WaitForSeconds(StringValue.timeInAndOutMenu + Time.deltaTime);
            gameObject.SetActive(true);

        }

        public override void UpdateDisplay()
        {
            // Nothing is refreshed while the component is inactive or disabled.
            if (!isActiveAndEnabled)
            {
                return;
            }

            // The edition label is enabled only on the main mode.
            gameEditionTXT.enabled = currentMenuMode == MenuBaseModes.main;

            // With blockMemory set and a matching custom type, this returns early and skips the
            // colour, estimator and base refresh.
            if (blockMemory == true && layoutCustomGame.CheckCustomType())
            {
                return;
            }

            if (IsKindOfBlocsCustom(currentMenuMode))
            {
                // In custom bloc modes the startup line turns menuBlocRed when the options are
                // invalid; in all other modes it stays white.
                if (CustomOptionsComparer.CheckValidityCustomOptions(false))
                {
                    startupLineTXT.color = Color.white;
                }
                else
                {
                    startupLineTXT.color = ColorParameterList.instance.menuBlocRed;
                }
            }
            else
            {
                startupLineTXT.color = Color.white;

            }

            if (customGameEstimator != null)
            {
                // A static refresh runs first, then this instance's estimator is shown.
                CustomGameEstimator.OnUpdateCustomGameOptions();

                customGameEstimator.gameObject.SetActive(true);
            }

            base.UpdateDisplay();

        }

        public static void Build_YouCantBuildThis()
        {
            // This shares the once-only flag with the story popups.
            if (SavedProfileOptions.crashWarning2_DisplayedOnce.ToBool() == false)
            {
                PopupManager
                    .DisplayWarning(TypePopup.YouCanNotBuildThis, "asia", null, null);

                SavedProfileOptions.crashWarning2_DisplayedOnce.SetValue(1);
            }
        }

        public void RefreshCurrentMainTile()
        {
            // Forces a full reset of the current mode so every layout step runs again.
            ChangeMainTile(currentMenuMode, false);
        }

        public void ResetDescr()
        {
            // Clears the title to a transparent colour before the content is set from a localized
            // sentence.
            descr.SetTitle(false, Color.clear, "0000.00");
            descr.SetContent(MSG.GetSentence("'"), false, true, null, true, false);
        }
    }
}
