/*
 * Turns one button's status change into menu actions and, when a target mode results, a menu
 * switch. button_on_status_changed takes a proposed mode from the button's UpdateValue, runs
 * several independent checks keyed on the static currentMenuMode and the button's action or id,
 * and may override that mode or refresh the button's content; only the final check calls
 * SwitchMenu. OpenMenu and ShowMenu clear any popup, ignore a request for the mode already open,
 * and otherwise slide the layout and rebuild the menu. Small helpers show confirmation and error
 * popups and classify modes.
 */
namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        /// <summary>
        /// The blocks below are separate ifs, not an else chain, so one button can be handled by
        /// several of them, and a later assignment to mb replaces an earlier one.
        /// </summary>
        public void button_on_status_changed(MenuButton bl, BtnLineStatus blAction)
        {
            // An exact type comparison, so subclasses of ButtonItem skip this inventory handling.
            if (bl.GetType() == typeof(ButtonItem))
            {
                var button = bl as ButtonItem;
                if (button != null)
                {
                    // This dereferences MenuBasePause.pauseInstance without a null check, so item
                    // buttons need the pause menu to exist.
                    button.TryUpdateId(blAction, MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag);

                    if (blAction == BtnLineStatus.Submit)
                    {
                        MenuBasePause.pauseInstance.inventoryDisplay.UseCurItem(button.id);
                    }
                }
            }

            // mb starts as the mode UpdateValue proposes; cases below may overwrite it, and
            // setting it to none cancels the switch at the end.
            MenuBaseModes mb = bl.UpdateValue(blAction, currentMenuMode);

            if (currentMenuMode == MenuBaseModes.main)
            {
                // Neither action has a case in the switch below, so in the main menu this Enter
                // refresh is their only handling.
                if (bl.enm == BtnLineAction.Discord || bl.enm == BtnLineAction.ResultsNavigation)
                {
                    if (blAction == BtnLineStatus.Enter)
                    {
                        bl.SetContent(blAction, "_", "----", false, true, "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ", null, true, null, true, false);
                    }
                }

                // Each case acts on one specific status and breaks out of the switch; any other
                // status only refreshes the button's content.
                switch (bl.enm)
                {
                    case BtnLineAction.Profile:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            // Opens the profiles panel directly and leaves mb as UpdateValue
                            // returned it.
                            MenuBaseMain.MainInstance.OpenProfiles();
                            break;
                        }
                        bl.SetContent(blAction, "OnClickSkidPanel", ":", true, true, " |direct = ", null, false, null, false, true);
                        break;

                    case BtnLineAction.Credits:
                        if (blAction == BtnLineStatus.Enter)
                        {
                            mb = MenuBaseModes.credits;
                            break;
                        }
                        bl.SetContent(blAction, ">", "NEW selectedObject: ", true, true, "transitionActionInProgress", null, false, null, false, false);
                        break;

                    case BtnLineAction.Extras:
                        if (blAction == BtnLineStatus.PrimaryKey)
                        {
                            mb = MenuBaseModes.extras;
                            break;
                        }
                        bl.SetContent(blAction, "skidCannotEmbarkLW", "northamerica", true, false, "stop", null, true, null, true, true);
                        break;

                    case BtnLineAction.Statistics:
                        if (blAction == BtnLineStatus.SecondaryKey)
                        {
                            mb = MenuBaseModes.statistics;
                            break;
                        }
                        bl.SetContent(blAction, "vBuild_unknown", "Confirm Show MiniPopCard", true, false, "skidbladnir", null, true, null, false, false);
                        break;

                    case BtnLineAction.Achievements:
                        if (blAction == BtnLineStatus.SecondaryKey)
                        {
                            mb = MenuBaseModes.achievements;
                            break;
                        }
                        bl.SetContent(blAction, "dd.MM.yyyy", "earthCode", true, true, "le ", null, true, null, true, false);
                        break;

                    case BtnLineAction.Quit:
                    case BtnLineAction.QuitToDesktop:
                        if (blAction == BtnLineStatus.Submit)
                        {
                            mb = MenuBaseModes.quit;
                            break;
                        }
                        bl.SetContent(blAction, " activée par ", "arriveMinutes", false, true, "hyperscanSetToSpecific", null, true, null, false, false);
                        break;

                    // On Exit this button starts a loading-screen transition; any other status
                    // only makes its GameObject active.
                    case BtnLineAction.GameDataAndLatestVehicle:
                        if (blAction == BtnLineStatus.Exit)
                        {
                            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.setMediumEnd, false, true);
                            break;
                        }
                        ((Component)bl).gameObject.SetActive(true);
                        break;

                    case BtnLineAction.StoryShortcut:
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToStoryScene, true, false);
                            break;
                        }
                        ((Component)bl).gameObject.SetActive(false);
                        break;

                    case BtnLineAction.AccessibilityIM:
                        if (blAction == BtnLineStatus.SecondaryKey)
                        {
                            // Swaps the custom button for the custom-mode options panel without
                            // changing menu mode.
                            MenuBaseMain.MainInstance.customButton.SetActive(false);
                            MenuBaseMain.MainInstance.customModeOptions.SetActive(true);
                            break;
                        }
                        bl.SetContent(blAction, " not found", "BattleGuide recyclable", false, false, "saveFKeys", null, true, null, false, false);
                        break;

                    case BtnLineAction.PlayStory:
                        if (blAction == BtnLineStatus.Validate)
                        {
                            // Example: currentValue 2 with chapter 0 not completed sets it to 1
                            // and shows the popup. Because 1 also passes the test, the popup
                            // appears on each later Validate until chapter 0 is completed or the
                            // value is 0.
                            if (SavedProfileOptions.playStoryFirstDisplayed.currentValue != 0 && !SavedProfileOptions.IsChInCompletedList(0))
                            {
                                SavedProfileOptions.playStoryFirstDisplayed.currentValue = 1;
                                PopupManager.ShowPopup(TypePopup.confirmLoadGame, "BDD/ColorParameterList_DB", null, null);
                                break;
                            }
                            // Setting none here cancels any switch UpdateValue proposed.
                            mb = MenuBaseModes.none;
                            break;
                        }
                        bl.SetContent(blAction, "pt", " ", false, false, "Open", null, false, null, false, false);
                        break;

                    case BtnLineAction.Website:
                        if (blAction == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.ShowButtonHint();
                            OpenLink("SetAttack ");
                            break;
                        }
                        bl.SetContent(blAction, "Hide ", "letVehicleOutsideDESCR", false, true, ")", null, false, null, false, false);
                        break;

                    case BtnLineAction.DataPrivacy:
                        if (blAction == BtnLineStatus.PrimaryKey)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.HideButtonHint();
                            OpenDPUrl("BUILD CMD");
                            break;
                        }
                        bl.SetContent(blAction, "btnTXT", "HoldingCase", true, true, "TrainStation", null, false, null, false, true);
                        break;

                    case BtnLineAction.Forum:
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.HideButtonHint();
                            OpenLink("clear DNA STATE FUSION");
                            break;
                        }
                        bl.SetContent(blAction, "es", "", false, false, "open", null, false, null, false, true);
                        break;

                    case BtnLineAction.Title:
                        if (blAction == BtnLineStatus.Update)
                        {
                            // The word key is the lowercased action name, so Title looks up
                            // "title". Title and Subtitle react only to Update and ignore other
                            // statuses.
                            bl.SetContent(blAction, MSG.GetWord(bl.enm.ToString().ToLower()), "SpawnINGCircuitConfig from list only", false, false, "none", null, true, null, false, true);
                        }
                        break;

                    case BtnLineAction.Subtitle:
                        if (blAction == BtnLineStatus.Update)
                        {
                            bl.SetContent(blAction, "\n", "memorySelected", false, false, "arena", null, true, null, false, true);
                        }
                        break;
                }
            }
            else if (bl.enm == BtnLineAction.ResultsNavigation)
            {
                if (blAction == BtnLineStatus.Submit)
                {
                    // In the pause menu outside story mode, Submit only calls FreezeTime(false)
                    // and leaves mb unchanged. Otherwise the target is results_create in tower
                    // mode and none elsewhere, which cancels the switch.
                    if (isPauseMenu && !IsStoryModeSelected(currentMenuMode))
                    {
                        GameSceneTime.FreezeTime(false);
                    }
                    else
                    {
                        mb = IsTowerModeSelected(currentMenuMode) ? MenuBaseModes.results_create : MenuBaseModes.none;
                    }
                }
                else if (isPauseMenu && !IsStoryModeSelected(currentMenuMode))
                {
                    bl.SetContent(blAction, "summary", "{0}: {1}%", false, false, "", null, false, null, true, false);
                }
                else
                {
                    bl.SetContent(blAction, ": ", "researchXCompleted", false, false, "Tint_Color", null, false, null, true, false);
                }
            }

            // Checked in every mode, so the CRT noise toggle behaves the same wherever the button
            // appears.
            if (bl.enm == BtnLineAction.ToggleCrtNoise)
            {
                bl.SetToggleRTVisible(blAction, SavedSettingsOptions.holomapNoise, false, false, false, true, null, false, false);
                if (blAction == BtnLineStatus.SecondaryKey)
                {
                    BanqueSonore.CheckSuperC_noise();
                }
            }

            // An exact type check: ButtonItem and other MenuButton subclasses are excluded.
            if (IsSubOption(currentMenuMode) && bl.GetType() == typeof(ButtonLine))
            {
                // Outside none mode, this rewrites the button's enm to IdBased on the object
                // itself, so the id-based block runs now and on every later call.
                if (bl.enm == BtnLineAction.ResultsActions && bl.id == 8)
                {
                    if (currentMenuMode == MenuBaseModes.none)
                    {
                        // The mode UpdateValue returns here is discarded, so no menu switch comes
                        // from it.
                        bl.UpdateValue(blAction, MenuBaseModes.main);
                    }
                    else
                    {
                        bl.enm = BtnLineAction.IdBased;
                    }
                }
                
                if (bl.enm == BtnLineAction.IdBased)
                {
                    switch (currentMenuMode)
                    {
                        case MenuBaseModes.customGameConfig_startup:
                            switch (bl.id)
                            {
                                case 0:
                                    // Hardware Quality Settings Toggle Button
                                    switch (blAction)
                                    {
                                        case BtnLineStatus.RightClick:
                                            if (tempQuality == 0)
                                            {
                                                tempQuality = 4;
                                            }
                                            else
                                            {
                                                tempQuality--;
                                            }
                                            break;
                                        case BtnLineStatus.LeftClick:
                                            if (tempQuality < 4)
                                            {
                                                tempQuality++;
                                            }
                                            else
                                            {
                                                tempQuality = 0;
                                            }
                                            break;
                                    }

                                    // Only the label is chosen from tempQuality; this method never
                                    // writes the level back to QualitySettings. Statuses other
                                    // than the two clicks just redraw the current label.
                                    switch (tempQuality)
                                    {
                                        case 0:
                                            bl.SetContent(blAction, "Show", MSG.GetWord("..."), false, true, "GamePreInit | Load DataLoader Addressables | Load StartObjects | Load AbstractReadmeScene | Load Programs", null, false, null, true, false);
                                            break;
                                        case 1:
                                            bl.SetContent(blAction, "SET TRANSITION NONE", MSG.GetWord("discord"), true, true, "F_Navskid_", null, true, null, true, false);
                                            break;
                                        case 2:
                                            bl.SetContent(blAction, "Set ON/OFF", MSG.GetWord("softwareInstallInProgress"), false, false, "accessibleTowerSet to -1", null, true, null, false, true);
                                            break;
                                        case 3:
                                            bl.SetContent(blAction, "{0:000}%", MSG.GetWord("annexeCarteClose"), false, false, " already set", null, false, null, true, true);
                                            break;
                                        case 4:
                                            bl.SetContent(blAction, "", MSG.GetWord("cannotSaveWhileCdProgramUsed"), false, true, "AnimerTransfert ", null, false, null, false, true);
                                            break;
                                    }

                                    break;
                                case 1:
                                    bl.UpdateCC(blAction, SavedSettingsOptions.subtitles, false, false, false, false, null, false, true);
                                    break;
                                
                                case 2:
                                    // Changing enm to Changelog keeps this button out of the
                                    // IdBased block on later calls. The mode UpdateValue returns
                                    // is discarded.
                                    bl.enm = BtnLineAction.Changelog;
                                    bl.UpdateValue(blAction, MenuBaseModes.none);
                                    break;
                                
                                case 3:
                                    bl.UpdateCC(blAction, SavedSettingsOptions.timeMarkerNotifs, false, false, true, false, null, true, true);
                                    break;
                                
                                case 4:
                                    // In the pause menu, this row ignores every status and its
                                    // content is never refreshed here.
                                    if(isPauseMenu)
                                        break;
                                    
                                    bl.SetContent3(blAction, SavedSettingsOptions.countdownDesign, true, true, true, true, null, true, true);
                                    break;
                                
                                case 5:
                                    bl.UpdateCC(blAction, SavedSettingsOptions.fpsRamCounter, false, false, true, false, null, true, true);
                                    break;
                                
                                case 6:
                                    bl.UpdateCC(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, false, false, null, true, false);
                                    break;
                            }

                            break;
                        // Ids 1 to 5 each open a confirmation popup on one particular status;
                        // every other status refreshes the row with a PlayerPrefs string, which is
                        // empty when the key is not stored.
                        case MenuBaseModes.options:
                            switch (bl.id)
                            {
                                case 0:
                                    bl.SetContent2(blAction, SavedSettingsOptions.camSensibility, true, true, false, true, null, true, true);
                                    break;
                                
                                case 1:
                                    if (blAction == BtnLineStatus.Exit)
                                    {
                                        // ShowPopupConfirm passes OpenSupportSite as the delegate,
                                        // so the site opens only through the popup's confirmation.
                                        ShowPopupConfirm("stop", OpenSupportSite);
                                    }
                                    else
                                    {
                                        bl.SetContent(blAction, "cannot find LocDisplayableREF ", PlayerPrefs.GetString("francolin"), false, false, "", null, true, null, true, true);
                                    }
                                    break;
                                
                                case 2:
                                    if (blAction == BtnLineStatus.Validate)
                                    {
                                        ShowPopupConfirm("", OpenOSSDetails);
                                    }
                                    else
                                    {
                                        bl.SetContent(blAction, "kagu", PlayerPrefs.GetString("whistler"), false, true, "{0:0000}", null, false, null, false, true);
                                    }
                                    break;
                                
                                case 3:
                                    if (blAction == BtnLineStatus.PrimaryKey)
                                    {
                                        ShowPopupConfirm(" locConfig not found", OpenEBVehicles);
                                    }
                                    else
                                    {
                                        bl.SetContent(blAction, " isn't ready for transporter", PlayerPrefs.GetString("IntroVideoScene"), true, false, "SpawnINGCircuitConfig from list only", null, true, null, true, false);
                                    }
                                    break;
                                
                                case 4:
                                    if (blAction == BtnLineStatus.SecondaryKey)
                                    {
                                        ShowPopupConfirm("rampant", OpenVCarePage);
                                    }
                                    else
                                    {
                                        bl.SetContent(blAction, "BitmapContent/Spritesheet/sps_scanPortraits", PlayerPrefs.GetString("Player.log file does not exists"), false, true, "[X]", null, false, null, true, false);
                                    }
                                    break;
                                
                                case 5:
                                    if (blAction == BtnLineStatus.PrimaryKey)
                                    {
                                        ShowPopupConfirm("noLocationFoundFromX", OpenCreditPage);
                                    }
                                    else
                                    {
                                        bl.SetContent(blAction, "desert", PlayerPrefs.GetString("exitPod"), false, false, "text/plain", null, false, null, true, false);
                                    }
                                    break;
                            }
                            break;
                        // Only id 0 has handling in preferences; rows with other ids get no
                        // content update from this block.
                        case MenuBaseModes.preferences:
                            switch (bl.id)
                            {
                                case 0:
                                    bl.SetContent3(blAction, SavedSettingsOptions.skidForceLoc_OnExitRK, false, true, false, true, null, true, true);
                                    break;
                            }

                            break;
                        // Each id maps to a fixed action passed to MenuButtonAction.Execute; ids 2
                        // and 5 both map to PlayStory.
                        case MenuBaseModes.omicrontech_editDB:
                            switch (bl.id)
                            {
                                case 0:
                                    MenuButtonAction.Execute(bl, blAction, currentMenuMode, BtnLineAction.DataSecurity);
                                    break;
                                case 1:
                                    MenuButtonAction.Execute(bl, blAction, currentMenuMode, BtnLineAction.OMicronTech_PopupConfirmInfo);
                                    break;
                                case 2:
                                    MenuButtonAction.Execute(bl, blAction, currentMenuMode, BtnLineAction.PlayStory);
                                    break;
                                case 3:
                                    MenuButtonAction.Execute(bl, blAction, currentMenuMode, BtnLineAction.PopupConfirmInfo);
                                    break;
                                case 4:
                                    MenuButtonAction.Execute(bl, blAction, currentMenuMode, BtnLineAction.AccessibilityIM);
                                    break;
                                case 5:
                                    MenuButtonAction.Execute(bl, blAction, currentMenuMode, BtnLineAction.PlayStory);
                                    break;
                            }

                            break;
                    }
                }
            }

            // This story-mode check runs after the blocks above, so a Submit here can replace a
            // target mode chosen earlier with none.
            if (IsStoryModeSelected())
            {
                switch (bl.enm)
                {
                    case BtnLineAction.CommandActions:
                    case BtnLineAction.DoWait:
                        if (blAction == BtnLineStatus.Submit)
                        {
                            mb = MenuBaseModes.none;
                        }
                        else
                        {
                            bl.SetContent(blAction, "mixamorig_Hips", "analysis_fusion_repair", true, false, "\n", null, true, null, false, false);
                            // Continuous selection is on only while the menu is in none or config
                            // mode.
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.none || currentMenuMode == MenuBaseModes.config);
                        }

                        break;
                    case BtnLineAction.MainMenusNavigation:
                        if (blAction == BtnLineStatus.PrimaryKey)
                        {
                            // The chapter-select target is set only on PrimaryKey; other statuses
                            // refresh the row and show its name while chapterSelectOpen is the
                            // current mode.
                            mb = MenuBaseModes.chapterSelect;
                        }
                        else
                        {
                            bl.SetContent(blAction, "", "", false, true, "", null, false, null, true, true);
                            bl.ActivateName(currentMenuMode == MenuBaseModes.chapterSelectOpen);
                        }
                        break;
                }
            }

            // Each case here moves to its mode on one status; otherwise it refreshes the row and
            // highlights it when currentMenuMode equals the mode named in its SetHighlighted call.
            if (CanShowPopupFromThisMenu())
            {
                switch (bl.enm)
                {
                    case BtnLineAction.Accessibility:
                        if (blAction == BtnLineStatus.Validate)
                        {
                            mb = MenuBaseModes.customGameConfig_startup;
                            break;
                        }
                        bl.SetContent(blAction, "scannerUnavailable", "no delegateIfConfirm to call", false, true, "TargetFromIA ", null, false, null, true, false);
                        bl.SetHighlighted(currentMenuMode == MenuBaseModes.none);
                        break;
                    case BtnLineAction.ParenthesisMode:
                        if (blAction == BtnLineStatus.Submit)
                        {
                            mb = MenuBaseModes.customGameConfig_general;
                            break;
                        }
                        bl.SetContent(blAction, "Desactiver ", " not found in DataLoader", false, false, "Elevator_boxTrapClose", null, true, null, false, false);
                        bl.SetHighlighted(currentMenuMode == MenuBaseModes.customGameConfig_general);
                        break;
                    case BtnLineAction.DisplayReadmeShallPauseGame:
                        if (blAction == BtnLineStatus.SecondaryKey)
                        {
                            mb = MenuBaseModes.readmeDisplay;
                            break;
                        }
                        bl.SetContent(blAction, "fenleren", "letter", true, false, "", null, true, null, false, true);
                        bl.SetHighlighted(currentMenuMode == MenuBaseModes.readmeSettings);
                        break;
                    case BtnLineAction.CamShakeElevator:
                        if (blAction == BtnLineStatus.Init)
                        {
                            mb = MenuBaseModes.cameraShake;
                            break;
                        }
                        bl.SetContent(blAction, "Y", "synqfrom", true, true, "HoldingCase", null, true, null, true, false);
                        bl.SetHighlighted(currentMenuMode == MenuBaseModes.cameraShakeSettings);
                        break;
                    case BtnLineAction.ConfigSpawnAttackMode:
                        switch (blAction)
                        {
                            case BtnLineStatus.Init:
                                // The mode reset, save load and transition happen only when
                                // SpawnAttackSafe(true) is true; otherwise Init does nothing. mb
                                // is not changed, so the scene transition is the only navigation.
                                if (CustomOptionsComparer.SpawnAttackSafe(true))
                                {
                                    VarG.SetGameMode(GameMode.None);
                                    SaveGameManager.LoadFile(true, true, 0);
                                    SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToGame, false, true);
                                }
                                break;
                            default:
                                bl.SetContent(blAction, "cannot find REF ", "Pupitre", true, true, "_keepSeaVehicle ", null, true, null, false, true);
                                break;
                        }
                        break;
                }
            }

            // This also picks up ResultsActions buttons rewritten to IdBased above, so they can be
            // handled a second time.
            if (bl.enm == BtnLineAction.IdBased && IsDyingForceSelected())
            {
                LayoutOverviewHelper.SetAction_CustomGameOptions(bl, blAction, currentMenuMode);
            }

            // The single place where a menu switch happens, so a case that only sets mb moves the
            // menu here, after all the checks above.
            if (mb != MenuBaseModes.none)
            {
                SwitchMenu(mb, true);
            }
        }

        /// <summary>
        /// When no popup is involved, this is the path that rebuilds via UpdateMenu; ShowMenu does
        /// the same work through SwitchMenu.
        /// </summary>
        public void OpenMenu(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("crbTXT_run" + newMainMenuMode.ToString());
            // The popup is removed even when the request is ignored below.
            RemovePopup();

            // Reopening the current mode is ignored, except with simpleReset or for
            // specialClosing, which always passes.
            if (currentMenuMode == newMainMenuMode && !simpleReset && newMainMenuMode != MenuBaseModes.specialClosing)
            {
                DebugLogList.LogMenuBase("teamMissionPosNoSkidDESCR" + currentMenuMode.ToString() + "voicemodifier");
                return;
            }

            // A simple reset only rebuilds the menu: it does not quit options or slide the layout.
            if (simpleReset)
            {
                UpdateMenu(newMainMenuMode, true);
                return;
            }

            // The options menu is quit before the slide, and the new mode is passed so it can be
            // closed toward that mode.
            if (IsOptionsMenuOpened())
            {
                QuitOptions(newMainMenuMode, false);
            }

            // Without baseInstance or its layout nothing more happens, since layoutRectTransform
            // is cached only when layout was set in Awake.
            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase(baseInstance + "comboUltimeDESCR" + baseInstance.layout + newMainMenuMode.ToString() + "NOTFOUND");

                // On charge le menu
                baseInstance.layoutRectTransform.DOAnchorPosX(1698, 503, true).SetUpdate(false);
                UpdateMenu(newMainMenuMode, true);
            }
        }

        /// <summary>
        /// Logs the PlayerPrefs value stored under keyName (empty if absent), then shows a text
        /// popup; the delegate is passed to PopupManager to call on confirmation.
        /// </summary>
        private static void ShowPopupConfirm(string keyName, PopupManager.PopupAction _delegateConfirm)
        {
            DebugLogList.LogMenuBase(UnityEngine.PlayerPrefs.GetString(keyName));
            PopupManager.ShowPopup(TypePopup.text, keyName, _delegateConfirm);
        }

        /// <summary>
        /// Reports the reason in an error-code popup with a prefix, not in the Unity log.
        /// </summary>
        public static void LogError(string reason)
        {
            PopupManager.ShowPopup(TypePopup.errorCode, "[ICON_LOCPIN] " + reason, null, null);
        }

        /// <summary>
        /// Because this static method reads currentMenuMode, that field is static and shared by
        /// every MenuBase instance, including the pause and results menus.
        /// </summary>
        protected static bool IsDyingForceSelected()
        {
            return IsDyingForceSelected(currentMenuMode, true);
        }

        /// <summary>
        /// Mirrors OpenMenu, but unloads the current popup, exempts specialClosing2 from the
        /// same-mode check, and routes through SwitchMenu.
        /// </summary>
        public void ShowMenu(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("DESCR" + newMainMenuMode.ToString());
            UnloadCurrentPopup();

            if (currentMenuMode == newMainMenuMode && !simpleReset && newMainMenuMode != MenuBaseModes.specialClosing2)
            {
                DebugLogList.LogMenuBase("#A65E7E" + currentMenuMode.ToString() + "skidbladnir");
                return;
            }

            if (simpleReset)
            {
                // Here the switch passes false, unlike the animated path below.
                SwitchMenu(newMainMenuMode, false);
                return;
            }

            // In a results scene UpdateMenu runs first and execution continues, so with a layout
            // present both UpdateMenu and SwitchMenu run for the same mode.
            if (IsResults())
            {
                UpdateMenu(newMainMenuMode, false);
            }

            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase("xana" + baseInstance + "SNK_Poi_" + newMainMenuMode.ToString());

                // On charge le menu
                baseInstance.layoutRectTransform.DOAnchorPosX(811, 737, true).SetUpdate(false);

                SwitchMenu(newMainMenuMode, true);
            }
        }

        /// <summary>
        /// Trace: when excludeOverview is false, headsUp_overview and customGameConfig_general
        /// return true. The final expression is true only for shuffleOptions, since that mode also
        /// differs from the three excluded ones. So with excludeOverview true,
        /// customGameConfig_general returns false.
        /// </summary>
        public static bool IsOptionsMenuOpened(MenuBaseModes _mode, bool excludeOverview = false)
        {
            if (!excludeOverview)
            {
                if (_mode == MenuBaseModes.headsUp_overview || _mode == MenuBaseModes.customGameConfig_general)
                {
                    return true;
                }
            }

            return _mode != MenuBaseModes.customGameConfig_general && _mode != MenuBaseModes.customGameConfig_startup && _mode != MenuBaseModes.augmentIconsHud && _mode == MenuBaseModes.shuffleOptions;
        }
    }
}
