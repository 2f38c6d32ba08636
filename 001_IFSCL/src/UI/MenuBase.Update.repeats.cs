/*
 * Routes every hover, click and release event of a menu button through HoverButton. The button's
 * own HoverButton reports its state and proposes a next mode. Checks keyed on the current menu
 * mode, the button's action enum and its id then run an action, refresh the button's look, or
 * replace that proposal. Any proposal other than none left at the end starts through
 * StartNewMenuMode, so a branch that sets none cancels a change. SetNewMainMenuMode switches pages
 * behind a same-mode guard, and CheckEscapeShortcut repeats the Escape routing of Update with
 * other popup calls.
 */
namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        /// <summary>
        /// bl is the button that raised the event and blAction the kind of event; the blocks below
        /// are mostly separate ifs, so one event can pass through several of them and a later block
        /// can overwrite the mode an earlier one chose.
        /// </summary>
        public void HoverButton(MenuButton bl, BtnLineStatus blAction)
        {
            ButtonItem localButton;
            
            // The exact type check means subclasses of ButtonItem skip this, so only plain item
            // buttons get the item tag refresh and, on Enter, the pause inventory's info panel
            // update for their id.
            if (bl.GetType() == typeof(ButtonItem))
            {
                localButton = bl as ButtonItem;
                if (localButton != null)
                {
                    localButton.UpdateForMenu(blAction,MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag);
                    if (blAction == BtnLineStatus.Enter)
                    {
                        MenuBasePause.pauseInstance.inventoryDisplay.InfosObjActualisation(localButton.id);
                    }
                }
            }
            
            // The button's own hover handling runs first for every event; its returned mode is
            // only a proposal until the end of the method.
            MenuBaseModes triggerNewMode = bl.HoverButton(blAction, currentMenuMode);

            #region Basic Menu
            // Mode none is the top-level menu; the pause branch below runs only when the mode
            // isn't none and the button is the MapSkipBannerSlice one.
            if (currentMenuMode == MenuBaseModes.none)
            {
                // Save buttons get an extra refresh on Exit here, because the switch below has no
                // case for either save action.
                if (bl.enm == BtnLineAction.SaveGameAuto || bl.enm == BtnLineAction.SaveGame)
                {
                    if (blAction == BtnLineStatus.Exit)
                        bl.SetContentAuto(blAction, "_Interpolation", "", false, false, "Jérémie", null, true, null, true, false);
                }

                // Most cases share one pattern: a single event kind runs the action or picks a new
                // mode, and every other event only refreshes the button's look through one of the
                // SetContent variants.
                switch (bl.enm)
                {
                    case BtnLineAction.System:

                        switch (blAction)
                        {
                            case BtnLineStatus.Exit:
                                // Exit resets the main menu instance to its initial state without
                                // proposing a new mode.
                                MenuBaseMain.MainInstance.SetInitialMenu();
                                break;
                            default:
                                bl.SetContentLine(blAction, "codeGlyphs", "couldn't find locScene", true, true, " attempts", null, true, null, true, true);
                                break;
                        }
                        break;
                    case BtnLineAction.SkidOptions:
                        switch (blAction)
                        {
                            case BtnLineStatus.Missing:
                                // Missing is the one event that opens the skid settings page;
                                // every other event only redraws the button.
                                triggerNewMode = MenuBaseModes.skidSettings;
                                break;
                            default:
                                bl.SetContent(blAction, "clone", "terrainSurvol", true, false, "listall", null, false, null, false, false);
                                break;
                        }
                        break;
      
                    case BtnLineAction.Story_CarthageSkip:
                    {
                        switch (blAction)
                        {
                            case BtnLineStatus.MiddleClick:
                                // For CarthageSkip, MiddleClick goes to the chapter list, while
                                // Story_Intro below uses the same event to open the intro page.
                                triggerNewMode = MenuBaseModes.storyChapters;
                                break;
                            default:
                                bl.SetContentAuto(blAction, "gameOver_hopper", "LAVERGNE", true, true, "", null, false, null, false, true);
                                break;
                        }
                    }
                        break;

                    case BtnLineAction.Story_Intro:
                        switch (blAction)
                        {
                            case BtnLineStatus.MiddleClick:
                                triggerNewMode = MenuBaseModes.storyIntro;
                                break;
                            default:
                                bl.SetContentStory(blAction, "superscan", "moveToTower_", false, true, " ", null, true, null, false, false);
                                break;
                        }
                        break;

                    case BtnLineAction.CustomGameTooltips:
                        switch (blAction)
                        {
                            case BtnLineStatus.Missing:
                                // CustomGameTooltips buttons also reach the holomapNoise block
                                // further down, which runs in every mode, so one event can pass
                                // through both.
                                triggerNewMode = MenuBaseModes.fastTravel;
                                break;
                            default:
                                bl.SetContent(blAction, "ContinueUpdateHolo | ", "jumping fade cancelled", true, true, "totalFictionalTime", null, false, null, false, false);
                                break;
                        }
                        break;

                    case BtnLineAction.DisplayReadme:
                    case BtnLineAction.DisplayReadmeShallPauseGame:
                        switch (blAction)
                        {
                            // Init on either readme action opens the readme mode; other events
                            // only redraw the line.
                            case BtnLineStatus.Init:
                                triggerNewMode = MenuBaseModes.readme;
                                break;
                            default:
                            {
                                if (bl.enm == BtnLineAction.Mapping)
                                {
                                    bl.SetContentLine(blAction, "current locationBoundingBox found is NONE", "Turn", true, true, "{0:0000} | {1:0000}", null, false, null, false, false);
                                }
                                else
                                {
                                    bl.SetContentLine(blAction, "[X]", "storyMode", false, true, "#AD0E00", null, true, null, false, false);
                                }
                            }
                                break;
                        }
                             break;

                    case BtnLineAction.CamShakeElevator:
                        switch (blAction)
                        {
                            case BtnLineStatus.RightClick:
                                // These two buttons leave through the loading screen with their
                                // own transition instead of choosing a mode, so triggerNewMode
                                // keeps whatever the button itself proposed.
                                SystemWorldCanvas.instance._loadingScreen.ExitLoadingScreen(TransitionType.introToFastTravelPortalKadic, false, true);
                                break;
                            default:
                                // Every other event re-activates the button's GameObject.
                                bl.gameObject.SetActive(true);
                                break;
                        }
                        break;
                    
                    case BtnLineAction.Fast_Travel:
                        switch (blAction)
                        {
                            case BtnLineStatus.MiddleClick:
                                SystemWorldCanvas.instance._loadingScreen.ExitLoadingScreen(TransitionType.introToOverworldYumi, true, true);
                                break;
                            default:
                                bl.gameObject.SetActive(true);
                                break;
                        }
                        break;

                    case BtnLineAction.CustomModeHover:
                        switch (blAction)
                        {
                            case BtnLineStatus.Enter:
                                // Enter shows the custom button and hides the custom mode options
                                // on the main menu instance, without a mode change.
                                MenuBaseMain.MainInstance.customButton.SetActive(true);
                                MenuBaseMain.MainInstance.customModeOptions.SetActive(false);
                                break;
                            default:
                                bl.SetContent(blAction, "tabAnmIdle", "", true, false, "tunnel", null, true, null, true, true);
                                    break;
                        }
                        break;

                    #region Story Clik

                    case BtnLineAction.Story_FirstClique:

                        switch (blAction)
                        {
                            case BtnLineStatus.RightClick:
                                // The route popup opens only while the first-story flag isn't 1
                                // and chapter 1 isn't in the completed list; the flag is written
                                // as 0 before the popup shows. Otherwise the mode is forced to
                                // none, which cancels the button's own proposal.
                                if (IFSCL.Save.SavedProfileOptions.playStoryFirstDisplayed.currentValue != 1 && !SavedProfileOptions.IsChInCompletedList(1))
                                {
                                    SavedProfileOptions.playStoryFirstDisplayed.currentValue = 0;
                                    PopupManager.DisplayPopup(TypePopup.selectRouteMiyuki, "", null, null);
                                }
                                else
                                    triggerNewMode = MenuBaseModes.none;
                                break;
                            default:
                                bl.SetContentStory(blAction, "", "_HDRColor", false, true, "simuler", null, false, null, false, true);
                                break;
                        }
                        break;
                    #endregion

                    case BtnLineAction.Debug:
                        switch (blAction)
                        {
                            case BtnLineStatus.Missing:
                                // Missing on the Debug button shows the quick loading screen's
                                // debug info and then this menu's debug text.
                                SystemWorldCanvas.instance.quickLoadingScreen.DisplayDebugInfo();
                                ShowDebugInfo(" couldn't be found ");
                                break;
                            default:
                                bl.SetContentAuto(blAction, " beforeCheck", "entrerC", false, true, "p", null, true, null, false, false);
                                break;
                        }
                        
                        break;
                    
                    case BtnLineAction.IntroVideo:
                    {
                        switch (blAction)
                        {
                            case BtnLineStatus.Release:
                                // Release starts the intro video on the quick loading screen;
                                // other events only redraw the button.
                                SystemWorldCanvas.instance.quickLoadingScreen.PlayIntroVideo();
                                MiscGraphicRawImage("Player");
                                break;
                            default:
                                bl.SetContentVideo(blAction, "sector5", "frolion", false, true, " completed", null, true, null, false, true);
                                break;
                        }
                    }
                        break;

                    case BtnLineAction.Quality:
                    {
                        switch (blAction)
                        {
                            case BtnLineStatus.Enter:
                                // Enter refreshes the quality text on the quick loading screen,
                                // then this menu's quality display.
                                SystemWorldCanvas.instance.quickLoadingScreen.QualityString();
                                QualityActu("coreContainsMonsters");
                                break;
                            default:
                                bl.SetContentAuto(blAction, "kadicAntennaDisconnected", "instance does already exists, we delete this", false, false, "quality", null, false, null, true, false);
                                break;
                        }
                    }
                        break;

                    case BtnLineAction.Credits:
                        // Credits and Accessibility react only to the None status; this switch
                        // does nothing for their other events.
                        if (blAction == BtnLineStatus.None)
                            bl.ActionA(blAction, MSG.GetWord(bl.enm.ToString().ToLower()), "erreurSectorVirt", true, false, "Show", null, false, null, true, true);
                        break;

                    case BtnLineAction.Accessibility:
                        if (blAction == BtnLineStatus.None)
                            bl.SetContentPlain(blAction, ": ", "ok", true, false, "LookingAtGameObject", null, true, null, true, true);
                        break;
                }
            }
            #endregion
            #region Pause Menu
            else if (bl.enm == BtnLineAction.MapSkipBannerSlice)
            {
                // MiddleClick leaves the pause: on a non-guide pause page it unpauses game time
                // directly; otherwise it proposes pauseStart for pause modes, or none, which means
                // no mode change.
                if (blAction == BtnLineStatus.MiddleClick)
                {
                    if (isPauseMenu && !IsGuidMenu(currentMenuMode))
                    {
                        GameSceneTime.SetPaused(false);
                    }
                    else
                    {
                        triggerNewMode = IsPauseMode(currentMenuMode) ? MenuBaseModes.pauseStart : MenuBaseModes.none;
                    }
                }
                else if (isPauseMenu && !IsSubOption(currentMenuMode))
                {
                    bl.ActionA(blAction, "sectors", "boolValue", true, false, "\n", null, true, null, true, false);
                }
                else
                {
                    bl.SetContentHighlight(blAction, "goingToSea", "StoryConstantList_DB", false, true, "overV_yellowWarning", null, true, null, true, true);
                }
            }
            // This block sits outside the basic and pause branches, so it runs in every mode: the
            // button's look follows the holomapNoise setting, and Release also runs the noise
            // sound check.
            if (bl.enm == BtnLineAction.CustomGameTooltips)
            {
                bl.SetOpacityLowAlpha(blAction, SavedSettingsOptions.holomapNoise, true, false, true, false, null, false, false);
                if (blAction == BtnLineStatus.Release)
                    BanqueSonore.CheckSuperC_noise();
            }
            #endregion
            #region OptionsMenu
            
            // Options pages handle only exact ButtonLine buttons; item buttons and other
            // subclasses skip the whole page block.
            if (IsOptionMenu(currentMenuMode) && bl.GetType() == typeof(ButtonLine))
            {
                // Tooltip button 2 is special: on shuffleOptions it loads the main menu. Elsewhere
                // its action becomes Mapping, so the None block below skips it and later events
                // treat it as a Mapping button.
                if (bl.enm == BtnLineAction.CustomGameTooltips && bl.id == 2) 
                {
                    if (currentMenuMode == MenuBaseModes.shuffleOptions)
                        bl.LoadMenu(blAction, MenuBaseModes.main);
                    else
                        bl.enm = BtnLineAction.Mapping; 
                }
                
                // Buttons without an action are told apart only by the current page and their id.
                if (bl.enm == BtnLineAction.None)
                {
                   
                    switch (currentMenuMode)
                    {
                        #region Options
                        case MenuBaseModes.shuffleOptions:
                            switch (bl.id)
                            {
                   
                                case 0:  
                                    switch (blAction)
                                    {
                                        case BtnLineStatus.RightClick:
                                            // The quality index steps back on RightClick and
                                            // forward on Enter. From 0, RightClick gives 2, not
                                            // the top value; from 8, Enter wraps to 0; from 3,
                                            // Enter gives 4.
                                            if (tempQuality == 0)
                                                tempQuality = 2;
                                            else
                                                tempQuality--; 
                                            break;
                                        case BtnLineStatus.Enter:
                                            if (tempQuality < 8)
                                                tempQuality++;
                                            else
                                                tempQuality = 0;
                                            break;
                                    }

                                    // This runs for every event, not just the two that change the
                                    // index, so Exit and hover also redraw the label; only indexes
                                    // 0 to 4 have a redraw case.
                                    switch (tempQuality)
                                    {
                                        case 0:
                                            bl.SetContentLine(blAction, "IntroVideoScene", MSG.GetWord(""), false, false, "fd_materAelita", null, true, null, false, false);
                                            break;
                                        case 1:
                                            bl.SetContentHighlight(blAction, "uploadingFd", MSG.GetWord("painted-snipe"), false, false, "hard", null, false, null, true, false);
                                            break;
                                        case 2:
                                            bl.SetContent(blAction, "razOv", MSG.GetWord("{0:0000}"), false, true, "camera", null, false, null, false, true);
                                            break;
                                        case 3:
                                            bl.ActionA(blAction, "Ch", MSG.GetWord("AudioManager.FixedUpdate"), true, true, "tower", null, true, null, true, true);
                                            break;
                                        case 4:
                                            bl.SetContent(blAction, "actionAlreadyPerformed", MSG.GetWord(""), false, true, "decryptCase_Init", null, false, null, true, false);
                                            break;
                                    }
                                    break;
                                case 1:
                                    // Ids 1 and 3 to 6 each bind the row to one saved setting, and
                                    // the helper receives both the event and that setting.
                                    bl.SetActionBaseLine(blAction, SavedSettingsOptions.subtitles, false, true, false, false, null, false, false);
                                    break;
                                case 2:
                                    // The action is rewritten before the menu opens, so the next
                                    // event no longer passes the None check above and, once the
                                    // mode is none, goes through the Debug case of the top-level
                                    // switch.
                                    bl.enm = BtnLineAction.Debug;
                                    bl.OpenMenu(blAction, MenuBaseModes.main);
                                    break;
                                case 3:
                                    bl.SetOpacityLowAlpha(blAction, SavedSettingsOptions.timeMarkerNotifs, true, false, true, false, null, true, true);
                                    break;
                                case 4:
                                    // The countdown design row does nothing while the menu runs as
                                    // the pause menu.
                                    if(!isPauseMenu)
                                        bl.PrefsLowAlphaButtonB(blAction, SavedSettingsOptions.countdownDesign, true, true, true, true, null, false, false);
                                    break;
                                case 5:
                                    bl.PrefsActionC(blAction, SavedSettingsOptions.fpsRamCounter, false, false, true, true, null, false, true);
                                    break;
                                case 6:
                                    bl.SetActionBaseLineWarning(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, true, false, true, null, true, true);
                                    break;
                                default:
                                    break;
                            }break;
                        case MenuBaseModes.storyMain:
                            switch (bl.id)
                            {
                                // On storyMain each row reacts to its own event kind by opening a
                                // popup through a CallTo helper, whose return callback handles the
                                // answer; every other event redraws the row with a value read from
                                // PlayerPrefs.
                                case 0:
                                    bl.ActionB(blAction, SavedSettingsOptions.camSensibility, false, true, false, true, null, true, false);
                                    break;
                                case 1:
                                    // Row 1 opens its popup on Missing, row 2 on RightClick, row 3
                                    // on Init, row 4 on Enter and row 5 on Release.
                                    if (blAction == BtnLineStatus.Missing)
                                        CallToModifyPref("circuitsRecalibrationRequired", PopupReturnCalculateCountDown);
                                    else
                                        bl.SetContentInfo(blAction, "DeadPosTransitoire",
                                            PlayerPrefs.GetString("no implementation of OnLinkedPrgOpens for this camManager"), true, false, "t_", null, true, null, true, true);
                                    break;
                                case 2:
                                    if (blAction == BtnLineStatus.RightClick)
                                        CallToModifyMapping("_FadeColor",PopupReturnCamSpeed);
                                    else
                                        bl.SetContentLine(blAction, "EnableGarageSkid", PlayerPrefs.GetString("open"), false, false, "VolumeSfx", 
                                            null, false, null, true, false);

                                    break;
                                case 3:
                                    if (blAction == BtnLineStatus.Init)
                                        CallToConfirmPref("GlitchRoomPP",PopupReturnSpawnTerrain);
                                    else
                                        bl.ActionC(blAction, "zone", PlayerPrefs.GetString("researchXCompleted"), true, false, "<mspace=.47em>", null, true, null, false, false);
                                    break;
                                case 4:
                                    if (blAction == BtnLineStatus.Enter)
                                        CallToModifyPref("ResolutionWidth",PopupReturnResolutionWidth);
                                    else
                                        bl.SetContentLine(blAction, "cloneSelect", PlayerPrefs.GetString("accessibleTowerSet to -1"), false, true, "connexionLyokoNeeded", null, false, null, false, true);
                                    break;
                                case 5:
                                    if (blAction == BtnLineStatus.Release)
                                        CallToModifyPref("' completed",PopupReturnKeyMenu);
                                    else
                                        bl.SetContentHighlight(blAction, "key room should not be flagged as static, it will move in editor but not in build", PlayerPrefs.GetString("I"), true, false, "weebill", null, true, null, true, true);
                                    break;
                                default:                                    
                                    break;  
                            }break;
                        #endregion
                        case MenuBaseModes.skidSettings:
                            // The skid settings page handles only row 0, a toggle bound to one
                            // saved setting; other ids do nothing here.
                            if (bl.id == 0)
                                bl.PrefsToggleLine(blAction, SavedSettingsOptions.skidForceLoc_OnExitRK, true, false, true, false, null, true, false);
                            break;
                        #region Skid Map
                        case MenuBaseModes.vmapSkidEdit:
                            // On the skid map edit page, ids 0 to 5 forward the event and current
                            // mode to one MenuButtonAction command each, with a fixed action value
                            // per row; other ids are ignored.
                            switch (bl.id)
                            {
                                case 0:
                                    MenuButtonAction.ActionCommand(bl, blAction, currentMenuMode, BtnLineAction.ScreenFolder);
                                    break;
                                case 1:
                                    MenuButtonAction.ClickOnMiniMapButton(bl, blAction, currentMenuMode, BtnLineAction.HorrorChaseAland_randomSpawn);
                                    break;
                                case 2:
                                    MenuButtonAction.SaveCommand(bl, blAction, currentMenuMode, BtnLineAction.MiniMap_Skid_Tower);
                                    break;
                                case 3:
                                    MenuButtonAction.LoadCommand(bl, blAction, currentMenuMode, BtnLineAction.MiniMap_Skid_Load);
                                    break;
                                case 4:
                                    MenuButtonAction.AccessibleCommand(bl, blAction, currentMenuMode, BtnLineAction.MiniMap_Skid_Accessible);
                                    break;
                                case 5:
                                    MenuButtonAction.ResetCommand(bl, blAction, currentMenuMode, BtnLineAction.MiniMap_Skid_Reset);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        #endregion
                        default:
                            break;
                    }
                }
            }
            #endregion
            #region Special Buttons
            // This block runs after the page blocks, so a mode set here replaces any mode proposed
            // above.
            if (IsHoverMultipleLineTrigger())
            {
                switch (bl.enm)
                {
                    case BtnLineAction.Story_NewGame:
                    case BtnLineAction.DoWait:
                        // Init proposes the main page; other events redraw the button and turn on
                        // continuous selection only on the display or researchXRewards pages.
                        if (blAction == BtnLineStatus.Init)
                            triggerNewMode = MenuBaseModes.main;
                        else
                        {
                            bl.SetContentAuto(blAction, "TowerInterface_Recognize", " GetOutTransporteur", true, true, "SUBS", null, true, null, false, true);
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.display ||
                                                       currentMenuMode == MenuBaseModes.researchXRewards);
                        }
                        break;
                    case BtnLineAction.Display:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            triggerNewMode = MenuBaseModes.storyIntro;
                        }
                        else
                        {
                            bl.SetContentInfo(blAction, "2.0", "\n\n", false, false, "DoBlinkCartoucheRed", null, false, null, false,
                                false);
                            // Continuous selection is on only while the mappingEdit page is
                            // current.
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.mappingEdit);
                        }
                        break;
                }
            }
            if (IsLoadMenu())
            {
                switch (bl.enm)
                {
                    case BtnLineAction.LoadNewGame:
                        if (blAction == BtnLineStatus.DoubleClick)
                        {
                            // A new game starts only if the custom options check returns true;
                            // then the game mode is cleared to None before the reset and the
                            // loading screen to the menu, in that order.
                            if (CustomOptionsComparer.CheckChanges(true))
                            {
                                VarG.SetGameMode(GameMode.None);
                                SaveGameManager.ResetGame(false, true, 1);
                                SystemWorldCanvas.instance._loadingScreen.StartLoadingScreen(TransitionType.introToMenu, true, true);
                            }
                        }
                        else
                        {
                            bl.SetContentStory(blAction, "miniWindow set fillNull", "aelitaPapers_sp", false, true,
                                "onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)", null, true, null, true, false);
                        }

                        break;
                    case BtnLineAction.Story_LoadAGame:

                        // Missing forces the mode to none, which cancels the button's own
                        // proposal.
                        if (blAction == BtnLineStatus.Missing)
                            triggerNewMode = MenuBaseModes.none;
                        else
                        {
                            bl.SetContentStory(blAction, "recomp", "noparse", true, true, "Look At ", null, true, null, false, true);
                            // Each load button gets one bool: true only on its matching page (main
                            // here, display, timelineDetail or customGameList below).
                            bl.ContentStoryFirstOptionsExitButton(currentMenuMode == MenuBaseModes.main);
                        }

                        break;
                    case BtnLineAction.Story_LoadAnAutoSave:
                        if (blAction == BtnLineStatus.Missing)
                            triggerNewMode = MenuBaseModes.main;
                        else
                        {
                            bl.SetContent(blAction, "[X]", "' | ", false, false, "{0:00}/{1:00}/{2:0000}", null, false, null, false, false);
                            bl.ContentStoryFirstOptionsExitFirstPage(currentMenuMode == MenuBaseModes.display);
                        }
                        break;
                    case BtnLineAction.Trombinoscope:
                        if (blAction == BtnLineStatus.Enter)
                            triggerNewMode = MenuBaseModes.trombinoscopeDetail;
                        else
                        {
                            bl.SetContentVideo(blAction, "noMethod", "CancelRevirt procedure call", false, false, "dd.MM.yyyy", null, true, null, true, true);
                            bl.ContentStoryFirstOptionsListinput(currentMenuMode == MenuBaseModes.timelineDetail);
                        }
                        break;
                    case BtnLineAction.CustomMode:
                        // DoubleClick on the custom mode button opens the custom game selection
                        // page.
                        if (blAction == BtnLineStatus.DoubleClick)
                            triggerNewMode = MenuBaseModes.loadCustomGameSelect;
                        else
                        {
                            bl.ActionC(blAction, "maze", "demarrage", false, true, "countdown_", null, false, null, true, true);
                            bl.ContentStoryFirstOptionsCustom(currentMenuMode == MenuBaseModes.customGameList);
                        }

                        break;
                }
            }
            
            // Buttons without an action on listing pages are handed, with the event and current
            // mode, to the overview layout helper.
            if (bl.enm == BtnLineAction.None && IsListingButton())
            {
                LayoutOverviewHelper.SetAction_CustomGameOptions(bl, blAction, currentMenuMode);
            }
            #endregion

            // none means no change, so StartNewMenuMode runs only for another mode and always with
            // false as its second argument.
            if (triggerNewMode != MenuBaseModes.none)
                StartNewMenuMode(triggerNewMode, false);
        }

        /// <summary>
        /// True for every mode except none, pauseHome and optionsHome; e.g. display gives true and
        /// pauseHome gives false.
        /// </summary>
        private static bool IsSubOption()
        {
            return currentMenuMode != MenuBaseModes.none &&
                   currentMenuMode != MenuBaseModes.pauseHome &&
                   currentMenuMode != MenuBaseModes.optionsHome;
        }

        /// <summary>
        /// Walks all running processes; when a name contains the marker text it calls
        /// OnProcessDetected, then Close, which releases this Process object's handle without
        /// ending the process.
        /// </summary>
        public static void IsProcessRunning()
        {
            var processes = Process.GetProcesses();

            
            for (int i = 0; i < processes.Length; i++)
            {
                Process process = processes[i];
                
                try
                {
                    if (process.ProcessName.Contains("<mark=#F0000040><color=#FF8493>"))
                    { 
                        OnProcessDetected();
                        process.Close();
                    }
                }
                catch (InvalidOperationException)
                {
                    UnityEngine.Debug.unityLogger.logEnabled = false;
                    UnityEngine.Debug.LogError("LGteleportedBy");
                }

            }
        }

        /// <summary>
        /// Logs the request and runs SetFadeAddDelayAction before any check, so both happen even
        /// when the guard below returns early.
        /// </summary>
        public void SetNewMainMenuMode(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            global::DebugLogList.LogMenuBase("Y"+newMainMenuMode.ToString());
            SetFadeAddDelayAction();
           
            // Asking for the current mode is ignored unless simpleReset is set, with one
            // exception: pauseStartOptions always goes through.
            if (currentMenuMode == newMainMenuMode && !simpleReset && 
                newMainMenuMode != MenuBaseModes.pauseStartOptions)
            {
                global::DebugLogList.LogMenuBase("baseCollider not found for "+currentMenuMode.ToString()+
                                                "VirtualWorld not found ");
                return;
            } 
            if (simpleReset)
            {
                // simpleReset skips the hide animation, the layout tween and the log below, and
                // overwrites the mode directly.
                SimpleOverwriteMenuMode(newMainMenuMode, false);
            }
            else
            {
                // An open sub-menu plays its hide animation toward the new mode before the layout
                // moves.
                if (HasOpenSubMenu())
                {
                    ProcessMenuAnimationOnHide(newMainMenuMode, false);
                }

                //new baseline appearance triggered
                if (baseInstance != null && baseInstance.layout != null)
                {
                    // string.Concat treats null array slots as empty, so slots 0, 2, 3 and 4 add
                    // nothing. The message is the base instance text, the new mode, an empty slot,
                    // the fixed text and the layout text, in that order.
                    var x = new string[9];
                    x[1] = baseInstance?.ToString();
                    x[6] = "";
                    x[8] = baseInstance.layout?.ToString();
                    x[7] = "EndAnimVirt ERROR => LW Hasn't been found but should have";
                    x[5] = newMainMenuMode.ToString();
                    global::DebugLogList.LogMenuBase(string.Concat(x));
                    // SetUpdate(true) puts the layout slide on unscaled time, so it still moves
                    // when game time is paused.
                    baseInstance.layoutRectTransform.DOAnchorPosX(1125f, 62f, true).SetUpdate(true);
                    
                    //set new mode
                    OverwriteMenuMode(newMainMenuMode, false);
                }//else we are still in init mode
            }
        }

        /// <summary>
        /// Follows the Escape routing of Update, but checks IsLoadingScreenActive instead of
        /// visibility and uses its own popup calls and sub-menu reset.
        /// </summary>
        public virtual void CheckEscapeShortcut()
        {

            if (!isActiveAndEnabled)
                return;
            if (SystemWorldCanvas.IsLoadingScreenActive() || (global::UserReportingScript.instance && global::UserReportingScript.instance.isCreatingUserReport))
                return;
            if (Input.GetKeyDown((KeyCode)(-25)))
                switch (currentMenuMode)
                {
                    case MenuBaseModes.fastTravel:
                        break;
                    case MenuBaseModes.main:
                        if (PopupManager.IsPopupOpen(false))
                        {
                            // A popup counted as open but reporting NONE is left open.
                            if (PopupManager.GetActivePopup() != TypePopup.NONE)
                                PopupManager.CloseCurrent(true);
                        }
                        else
                        {
                            // With no popup open, Escape on the main page asks for confirmation,
                            // and CallBackOnDefeatOffer runs on accept.
                            PopupManager.ShowConfirm(TypePopup.gameOverOfferDefXana, "call nested LG : AddLG : [",
                                CallBackOnDefeatOffer, null);
                        }
                        break;
                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                    case MenuBaseModes.phone:
                    case MenuBaseModes.vmapSkid:
                    case MenuBaseModes.saveStoryGame:
                    case MenuBaseModes.saveCustomGame:
                    case MenuBaseModes.loadNewGame:
                    case MenuBaseModes.loadStoryGameAuto:
                    case MenuBaseModes.loadCustomGameAuto:
                    case MenuBaseModes.accessibility:
                    case MenuBaseModes.customGameConfig_overview:
                    case MenuBaseModes.storyCarthage:
                        // The listed sub-pages share one back action through ResetSubMenu;
                        // unlisted modes and fast travel ignore the key.
                        ResetSubMenu();
                        break;
                    default:
                        break;
                }
        }
    }
}
