/*
 * Handles one menu button event in two phases. First, if the button exists and is interactable, it
 * plays a feedback sound: the sound depends on the action kind for Enter, and a decrease sound
 * plays for RightClick. Second, it dispatches on the action (a forced one, or the button's own)
 * and does one of three things: picks a menu mode to return, fires a side effect such as a popup,
 * URL, folder or fullscreen change, or refreshes the button through SetContent or SetSwitch. The
 * result reads shared static state from MenuBase, MenuBasePause, VarG and SavedSettingsOptions,
 * and callers use the returned mode to navigate.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using IFSCL.Save;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Returns the menu mode the caller should move to, or MenuBaseModes.main when the action
        /// only changes the button or triggers a side effect. currentMenuMode is the caller's mode
        /// and is used only to decide which tab-style buttons show their continuous-select
        /// highlight. _enmForced replaces _b.enm in the dispatch unless it is left at IdBased.
        /// </summary>
        public static MenuBaseModes DoAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Only the navigating cases overwrite this value. A Fullscreen toggle, a popup or any
            // action not listed below therefore returns main.
            MenuBaseModes result = MenuBaseModes.main;
            // Only the sound phase is gated on an interactable button. The dispatch further down
            // runs even when the button is not interactable.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                if (blAction == BtnLineStatus.Enter)
                {
                    // The sound is chosen from _b.enm, even when _enmForced changes the action
                    // used by the dispatch below.
                    switch (_b.enm)
                    {
                        // Tab-like buttons share the tab sound on the UI channel.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Agenda:
                        case BtnLineAction.Trombinoscope:
                        case BtnLineAction.Timeline:
                        case BtnLineAction.FastTravel:
                        case BtnLineAction.SaveGame:
                        case BtnLineAction.ShuffleOptions:
                            BanqueSonore.PlayOneShot_UI(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        case BtnLineAction.Options:
                            // In the pause menu the Options button sounds like a tab. Elsewhere it
                            // plays the option-select sound on the menu channel.
                            if ((bool)MenuBasePause.pauseInstance)
                            {
                                BanqueSonore.PlayOneShot_UI(BanqueSonore.instance.data.menuBtnTab);
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            }

                            break;
                        // Every custom game action shares one selection sound.
                        case BtnLineAction.CustomGameNew:
                        case BtnLineAction.CustomGameLoad:
                        case BtnLineAction.CustomGameEdit:
                        case BtnLineAction.CustomGameDelete:
                        case BtnLineAction.CustomGameDuplicate:
                        case BtnLineAction.CustomGameImport:
                        case BtnLineAction.CustomGameExport:
                        case BtnLineAction.CustomGameRename:
                        case BtnLineAction.CustomGameShare:
                        case BtnLineAction.CustomGamePlay:
                            BanqueSonore.PlayOneShot_UI(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        // IdBased and the value-cycling settings play the option-select sound
                        // through the Button channel rather than the UI one.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Language:
                        case BtnLineAction.VSync:
                        case BtnLineAction.Quality:
                            BanqueSonore.PlayOneShot_Button(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // Back is silent in the pause menu while MenuBase.currentMenuMode is one
                        // of the modes listed below. It plays the return sound on the menu channel
                        // in any other pause mode, and on the UI channel outside the pause menu.
                        case BtnLineAction.Back:
                            if ((bool)MenuBasePause.pauseInstance)
                            {
                                // This reads the static MenuBase.currentMenuMode, not the
                                // currentMenuMode parameter, so the two can disagree.
                                if (MenuBase.currentMenuMode != MenuBaseModes.actionSetting && MenuBase.currentMenuMode != MenuBaseModes.shuffleSettingGeneral && MenuBase.currentMenuMode != MenuBaseModes.storyMain && MenuBase.currentMenuMode != MenuBaseModes.phone && MenuBase.currentMenuMode != MenuBaseModes.quest && MenuBase.currentMenuMode != MenuBaseModes.options && MenuBase.currentMenuMode != MenuBaseModes.actionManager && MenuBase.currentMenuMode != MenuBaseModes.postparty3 && MenuBase.currentMenuMode != MenuBaseModes.place && MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_general)
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                    break;
                                }
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_UI(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }

                            break;
                        default:
                            // Any Enter action not listed above gets the generic select sound.
                            BanqueSonore.PlayOneShot_Button(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.RightClick)
                {
                    // A right click plays the decrease sound whatever the action is.
                    BanqueSonore.PlayOneShot_UI(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            BtnLineAction enm;
            // A forced action lets a caller drive this dispatch as if the button carried a
            // different action. For example, passing Difficulty runs the Difficulty branch for any
            // button.
            if (_enmForced != BtnLineAction.IdBased)
            {
                enm = _enmForced;
            }
            else
            {
                enm = _b.enm;
            }

            // Each case reacts to one particular status, such as LeftClick, Enter, Init,
            // RightClick or OnSelect, by navigating or firing an effect. For the other statuses it
            // usually redraws the button label.
            switch (enm)
            {
                case BtnLineAction.Fullscreen:
                    // On Exit the fullscreen state is toggled, and each branch also sets the
                    // label content for its state.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        // Example: with the game fullscreen, an Exit switches to windowed mode and
                        // immediately shows the content for the windowed state. The next Exit does
                        // the reverse.
                        if (Screen.fullScreen)
                        {
                            Debug.Log("crossbill");
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "LOC_superc", MSG.GetWord("carteglobale"), false, true, ")", null, true, null, false, true);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            _b.SetContent(blAction, " ", MSG.GetWord(" A"), true, true, "ProcessFrame ", null, true, null, false, false);
                        }
                    }
                    else if (Screen.fullScreen)
                    {
                        // For statuses other than Exit the mode is left unchanged, and only the
                        // content matching the current fullscreen state is drawn.
                        _b.SetContent(blAction, "fd", MSG.GetWord("quitter"), true, true, "Screenshots", null, true, null, false, true);
                    }
                    else
                    {
                        _b.SetContent(blAction, "skidAligning", MSG.GetWord("Call WorkingSequence suite"), false, true, ">>>>>>>>>> VIRTUAL builds finished", null, false, null, false, false);
                    }

                    break;

                case BtnLineAction.Audio:
                    // A left click on Audio opens the sound settings. Other statuses redraw its
                    // label.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        result = MenuBaseModes.soundSetting;
                    }
                    else
                    {
                        _b.SetContent(blAction, "abandonLW", "green_1", false, false, "", null, false, null, true, true);
                    }

                    break;

                case BtnLineAction.Display:
                    // A left click on Display returns customGameConfig_general. Other statuses
                    // redraw the button.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        result = MenuBaseModes.customGameConfig_general;
                    }
                    else
                    {
                        _b.SetContent(blAction, "memoire", " - ", false, false, "vcam_TempleMain", null, true, null, true, false);
                    }

                    break;

                case BtnLineAction.Accessibility:
                    // For Accessibility the mode is returned on Init, not on a click. Every other
                    // status only redraws the label.
                    if (blAction == BtnLineStatus.Init)
                    {
                        result = MenuBaseModes.shuffleSettingAccessi;
                    }
                    else
                    {
                        _b.SetContent(blAction, ",", "hermit", true, false, "LOADING ", null, false, null, true, true);
                    }

                    break;

                case BtnLineAction.Mapping:
                    // Mapping navigates on Enter and redraws on every other status.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        result = MenuBaseModes.display;
                    }
                    else
                    {
                        _b.SetContent(blAction, "add ", "", false, true, "Ę", null, true, null, true, true);
                    }

                    break;

                case BtnLineAction.VmapSkid:
                    // VmapSkid returns the general mode on Init.
                    if (blAction == BtnLineStatus.Init)
                    {
                        result = MenuBaseModes.general;
                    }
                    else
                    {
                        _b.SetContent(blAction, "vmap.", "bordeaux", false, false, "crane", null, false, null, false, false);
                    }

                    break;

                case BtnLineAction.MacrocodeRulesExceptions:
                    // In the pause menu a right click asks for confirmation, and any other status
                    // calls this class's parameterless SetContinousSelectState. Outside the pause
                    // menu every status goes to the config controller.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            // The delegate only runs if the popup is confirmed, so
                            // ConfirmMacrocodeRulesExceptions is deferred until the player
                            // accepts.
                            PopupManager.Popup_Call(TypePopup.gameDifficultyChange, "Cutscene // cant find current Gameplay Cam", delegate
                            {
                                ConfirmMacrocodeRulesExceptions();
                            }, null);
                        }
                        else
                        {
                            SetContinousSelectState();
                        }
                    }
                    else
                    {
                        GoToConfigController();
                    }

                    break;

                case BtnLineAction.BattleTimerSpeed:
                    // SetSwitch runs before currentValue is read, so any change it makes to the
                    // setting on this status is reflected in the label chosen below.
                    _b.SetSwitch(blAction, SavedSettingsOptions.battleTimerSpeed, false, false, true, false, null, false, false);
                    // The setting's own nom is the first content argument for all four values.
                    string name = SavedSettingsOptions.battleTimerSpeed.nom;
                    // Values 0 to 3 each have a general label and a variant used when VarG.langage
                    // equals a specific literal. Any other value draws no content.
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                    {
                        case 0:
                            // On a match the variant is drawn and the break skips the general
                            // label. For example, value 0 with another language falls through to
                            // the second SetContent.
                            if (VarG.langage == "diaryfranz")
                            {
                                _b.SetContent(blAction, name, MSG.GetWord("hopper3D_sphere"), false, false, "keyboardInput_Run", null, false, null, false, true);
                                break;
                            }

                            _b.SetContent(blAction, name, MSG.GetWord("OverScene_"), true, false, "fermetureIndispo", null, true, null, true, false);
                            break;
                        case 1:
                            if (VarG.langage == "load vehicleSubData ")
                            {
                                _b.SetContent(blAction, name, MSG.GetWord("undefinedHubDestination"), true, false, " ", null, false, null, false, false);
                                break;
                            }

                            _b.SetContent(blAction, name, MSG.GetWord("Memory.TotalReservedMemoryInBytes"), true, true, "", null, false, null, true, false);
                            break;
                        case 2:
                            if (VarG.langage == "\n#new parameter value: ")
                            {
                                _b.SetContent(blAction, name, MSG.GetWord("<mark=#F0000040><color=#FF8493>"), true, true, "StepContainerM_", null, true, null, true, false);
                                break;
                            }

                            _b.SetContent(blAction, name, MSG.GetWord("_BaseMap"), false, false, "query_ReplikaShell_Co", null, true, null, false, true);
                            break;
                        case 3:
                            if (VarG.langage == "virtFondLyokoEarthReverse_anm")
                            {
                                _b.SetContent(blAction, name, MSG.GetWord("isWIP"), false, false, "activeLoop", null, true, null, true, true);
                                break;
                            }

                            _b.SetContent(blAction, name, MSG.GetWord("ALREADY OVER BUTTON, fix force selection "), true, false, "tskidbladnir", null, false, null, true, true);
                            break;
                    }

                    break;

                case BtnLineAction.ParenthesisMode:
                    // ParenthesisMode is a two-state switch. Only values 0 and 1 draw content.
                    _b.SetSwitch(blAction, SavedSettingsOptions.parenthesisMode, false, true, true, true, null, true, true);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "aucun", MSG.GetWord("none"), false, false, "Screenshot.ReadPixels", null, false, null, false, true);
                            break;

                        case 1:
                            _b.SetContent(blAction, "procedures", MSG.GetWord("Z"), true, false, "accessDenied", null, false, null, false, true);
                            break;
                    }

                    break;

                case BtnLineAction.CamShakeElevator:
                    // CamShakeElevator follows the same pattern: update the switch, then label
                    // values 0 and 1.
                    _b.SetSwitch(blAction, SavedSettingsOptions.camShakeElevator, true, true, false, true, null, true, true);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "quail-thrush", MSG.GetWord("\n"), true, true, "multiagent_idle", null, false, null, false, true);
                            break;

                        case 1:
                            _b.SetContent(blAction, "SeekToAttack reset to 0", MSG.GetWord("c"), true, false, "aelita", null, false, null, false, true);
                            break;
                    }

                    break;

                case BtnLineAction.DisplayReadmeShallPauseGame:
                    // DisplayReadmeShallPauseGame is drawn for values 0 and 1 after its switch is
                    // updated.
                    _b.SetSwitch(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, true, true, true, null, false, false);
                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "CREATUREUNIQUE/", MSG.GetWord("_"), false, true, "skidSensorsAppear", null, false, null, true, true);
                            break;

                        case 1:
                            _b.SetContent(blAction, "REBOOT/ CloseAllPRG", MSG.GetWord("noName"), true, false, "aelita", null, true, null, true, false);
                            break;
                    }

                    break;

                case BtnLineAction.CustomGameTooltips:
                    // CustomGameTooltips draws content for values 0 and 1 of its enabled setting.
                    _b.SetSwitch(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, false, false, false, null, true, true);
                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "REMOVEcalledLevels :", MSG.GetWord("Show RkHoverFeedback"), false, false, "LookingAt", null, false, null, true, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "crbTXT_idle", MSG.GetWord("syncing"), false, true, "error on ", null, false, null, false, false);
                            break;
                    }

                    break;

                case BtnLineAction.Difficulty:
                    // The switch is bound to difficultyLevel, but the label below is picked from
                    // DifficultyManager.GetLevel().
                    _b.SetSwitch(blAction, SavedSettingsOptions.difficultyLevel, true, true, true, true, null, true, true);
                    // Levels 0 to 2 are labelled, and level 1 has a language-specific variant. Any
                    // other level leaves the content unchanged.
                    switch (DifficultyManager.GetLevel())
                    {
                        case 0:
                            _b.SetContent(blAction, "hyperscan", MSG.GetWord("Xana initiative, tenterais bien d'activer une tour"), false, true, "gotoOverride", null, false, null, false, true);
                            break;

                        case 1:
                            if (VarG.langage == "<sprite=0>")
                            {
                                _b.SetContent(blAction, "white", MSG.GetWord("theAircraftX"), false, true, ">", null, true, null, false, true);
                                break;
                            }

                            _b.SetContent(blAction, "holosocle_open", MSG.GetWord(" "), true, true, " failed to load.", null, false, null, true, false);
                            break;

                        case 2:
                            _b.SetContent(blAction, "tour", MSG.GetWord("towersaccess"), true, true, "Player.log", null, false, null, false, false);
                            break;
                    }

                    break;

                case BtnLineAction.ScreenFolder:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        // Before opening the folder, a left click hides the quick loading screen
                        // and leaves fullscreen.
                        SystemWorldCanvas.instance.quickLoadingScreen.Hide();
                        Debug.Log("#3C5932");
                        Screen.fullScreen = false;
                        // The directory is created first if needed, so OpenURL always has an
                        // existing path to open.
                        if (!Directory.Exists(VarG.screenshotPath))
                        {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                    {
                        // macOS gets its own label for this button. Every other system shares the
                        // label below.
                        _b.SetContent(blAction, "popup_disappear", "risk of screen to view frustrum error", true, true, "yyyy-MM-dd\\THH:mm:ss\\Z", null, true, null, false, true);
                    }
                    else
                    {
                        _b.SetContent(blAction, " isn't already virt", "", false, true, "overboard", null, false, null, false, false);
                    }

                    break;

                case BtnLineAction.DataSecurity:
                    // DataSecurity does nothing in the pause menu, not even a redraw.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            // The loading screen stays up while the privacy URL is fetched
                            // asynchronously. MenuBase's success and failure callbacks take over
                            // from there.
                            SystemWorldCanvas.instance.quickLoadingScreen.Show();
                            DataPrivacy.FetchPrivacyUrl(MenuBase.OnPrivacyUrlFetched, MenuBase.OnPrivacyUrlFailed);
                        }
                        else
                        {
                            _b.SetContent(blAction, "OnCapturedBySupersmoker", "\n", true, false, "bleed", null, true, null, true, true);
                        }
                    }
                    break;

                case BtnLineAction.ResetOptions:
                    // ResetOptions is likewise inert in the pause menu. On Init it raises a popup
                    // with no confirm callback.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            PopupManager.Popup_Call(TypePopup.audioSongName, "", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "\nend do", "jeremie", false, false, "", null, false, null, false, false);
                        }
                    }
                    break;

                case BtnLineAction.ResetProfile:
                    // ResetProfile works only outside the pause menu and raises its popup on
                    // Enter.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager.Popup_Call(TypePopup.cameraRelatedBug_beforeActions, "cannot randomVirt : no lyoko found", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "non affichage - aucune fenêtre d'anomalie libre trouvée", "LOC_Scanners", false, false, "", null, false, null, false, true);
                        }
                    }
                    break;

                case BtnLineAction.ResetWindows:
                    // Unlike the two reset buttons above, ResetWindows works only inside the pause
                    // menu.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            PopupManager.DisplayFutureOnlyPopup(null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "AfterScan should be called", " target ", false, true, "activated", null, false, null, true, false);
                        }
                    }
                    break;

                case BtnLineAction.Objective:
                    // The Objective label is built only on Init and only when an objective list
                    // parent exists. It joins a word, VarG.twoPoints and the current objective's
                    // handle. Every other status leaves the button as it is.
                    if (blAction == BtnLineStatus.Init && GameObjectiveList.GetParentInst() != null)
                    {
                        _b.SetContent(blAction, MSG.GetWord("taldalor") + VarG.twoPoints + GameObjectiveList.GetInst().objectiveRef.GetHandle(), "reloadAP_DESCR", true, true, "Player", null, false, null, true, true);
                    }
                    break;

                case BtnLineAction.Inventory:
                    // Enter opens the inventory. Other statuses redraw the button and set its
                    // highlight.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        result = MenuBaseModes.inventory;
                    }
                    else
                    {
                        _b.SetContent(blAction, "---", "dLight_dayRain", false, false, "G", null, false, null, false, true);
                        // The highlight is on only while the caller's mode is inventoryCharacter,
                        // and it is cleared in every other mode.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.inventoryCharacter);
                        // After its content is set, the inventory button is kept active on every
                        // non-Enter status, so the player sees it.
                        _b.gameObject.SetActive(true);
                    }

                    break;

                case BtnLineAction.Options:
                    // Options returns the options mode on Init. Its highlight is only updated
                    // inside the pause menu, while the caller is in shuffleOptions.
                    if (blAction == BtnLineStatus.Init)
                    {
                        result = MenuBaseModes.options;
                    }
                    else
                    {
                        _b.SetContent(blAction, "clear route", "fixAll issues", false, false, "battleActionDisplay_Hide", null, true, null, false, false);
                        if (MenuBase.isPauseMenu)
                        {
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.shuffleOptions);
                        }
                    }

                    break;

                case BtnLineAction.ShuffleOptions:
                    // A left click on ShuffleOptions also returns the options mode. Its highlight
                    // follows the display mode.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        result = MenuBaseModes.options;
                    }
                    else
                    {
                        _b.SetContent(blAction, "call nested LG : AddLG : [", "KbCameraRotate", false, false, "replika isn't morphed, fallback to immediate destruction", null, false, null, true, false);
                        // Highlighted when the caller's mode is display, and cleared otherwise.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.display);
                    }

                    break;

                case BtnLineAction.Agenda:
                    // A left click on Agenda returns agenda. The highlight follows
                    // discoveredPlayer.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        result = MenuBaseModes.agenda;
                    }
                    else
                    {
                        _b.SetContent(blAction, "{0:00}:{1:00}:{2:00}:{3:00}", "superlist", false, true, "lastOrder Since ", null, true, null, true, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.discoveredPlayer);
                    }

                    break;

                case BtnLineAction.Trombinoscope:
                    // A left click on Trombinoscope returns notesQuest. The highlight follows
                    // combatNote.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        result = MenuBaseModes.notesQuest;
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "navskidY", true, true, "\nhasGarageAtkOnce = ", null, true, null, false, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.combatNote);
                    }

                    break;

                case BtnLineAction.Timeline:
                    // Timeline navigates on OnSelect rather than on a click. Its highlight follows
                    // overworld.
                    if (blAction == BtnLineStatus.OnSelect)
                    {
                        result = MenuBaseModes.pnjRelationshipsFirst;
                    }
                    else
                    {
                        _b.SetContent(blAction, "Custom Curve is not normalised.  Curve must start at 0,0 and end at 1,1.", "load started: LoadingScene", false, true, "starling", null, false, null, true, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.overworld);
                    }

                    break;

                case BtnLineAction.FastTravel:
                    // Fast travel works only in free game mode, where a right click returns
                    // fastTravelJoin. In any other mode, OnSelect shows an unavailability popup
                    // and the label is drawn without a highlight.
                    if (VarG.gameMode == GameMode.Free)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            result = MenuBaseModes.fastTravelJoin;
                        }
                        else
                        {
                            _b.SetContent(blAction, "purple_1", "visuelAelitaImpo", false, true, "scName complex", null, false, null, true, false);
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.battleMode);
                        }
                    }
                    else if (blAction == BtnLineStatus.OnSelect)
                    {
                        // This uses the three-argument Popup_Call overload, with no message and no
                        // callback.
                        PopupManager.Popup_Call(TypePopup.indispoDexanatification, null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "ITEM HANDLE Detected", "IsFullScreen", true, false, "hawfinch", null, true, null, false, false);
                    }

                    break;

                case BtnLineAction.Phone:
                    // Phone opens the gallery message box on Enter and keeps the current mode.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        PopupManager.OpenGalleryMessageBox(null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "dateTimes doesn't exists for sector (game was started without them in the first place?) ", false, true, "XLaunched", null, false, null, true, true);
                    }

                    break;

                case BtnLineAction.SaveGame:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        // Example: with GameMode.None, meaning no game is running, a left click
                        // returns loadGame. With any other game mode it returns saveGame.
                        result = ((VarG.gameMode == GameMode.None) ? MenuBaseModes.loadGame : MenuBaseModes.saveGame);
                    }
                    else
                    {
                        _b.SetContent(blAction, " )", "init sprite data", false, true, "circle_", null, false, null, false, false);
                        // The highlight is on only while currentMenuMode is backgroundEditor.
                        _b.SetContinousSelectState(currentMenuMode != MenuBaseModes.profileSubMenu && currentMenuMode == MenuBaseModes.backgroundEditor);
                    }

                    break;

                case BtnLineAction.Credits:
                    // Credits returns its mode on Init.
                    if (blAction == BtnLineStatus.Init)
                    {
                        result = MenuBaseModes.credits;
                    }
                    else
                    {
                        _b.SetContent(blAction, ")", "overflow", false, false, "ok", null, false, null, false, false);
                    }

                    break;

                case BtnLineAction.QuitGame:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        // Quitting only happens through ConfirmQuitGame once the popup is
                        // accepted. Enter alone just asks.
                        PopupManager.Popup_Call(TypePopup.earthAttackMinimum, "skidbladnir", delegate
                        {
                            ConfirmQuitGame();
                        }, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, ")", "startCoding", true, true, "wrong canvasScaler type for learningCanvas ", null, false, null, true, true);
                    }

                    break;

                case BtnLineAction.Quit:
                    if (blAction == BtnLineStatus.Init)
                    {
                        // Quit shows a popup on Init with no callback attached, so nothing runs
                        // when it closes.
                        PopupManager.Popup_Call(TypePopup.aelitaFonctionne, "TowerUnivID", null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "petrochimique", " is not a LW", false, false, "grillesConnexionAnim", null, false, null, true, false);
                    }

                    break;

                case BtnLineAction.CreatedBy:
                    if (blAction == BtnLineStatus.Init)
                    {
                        // CreatedBy hides the quick loading screen on Init before handing a link
                        // to MenuBase.OpenLink.
                        SystemWorldCanvas.instance.quickLoadingScreen.Hide();
                        MenuBase.OpenLink("replikasMap3D = ok");
                    }
                    else
                    {
                        string text = "";
                        // text is empty, so the second content argument is just VarG.buildNumber
                        // turned into a string.
                        _b.SetContent(blAction, "shelduck", "" + text + "" + VarG.buildNumber + "", false, false, "TRY SKIP ", null, false, null, false, true);
                    }

                    break;

                case BtnLineAction.OfficialWebsite:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.Hide();
                        Debug.Log(" BECAUSE PLAY ON AWAKE ACTIVATED");
                        Screen.fullScreen = false;
                        // After leaving fullscreen, the URL opened depends on whether langageID is
                        // 0. Every other language gets the second URL.
                        if (SavedSettingsOptions.langageID.currentValue == 0)
                        {
                            Application.OpenURL("BODY_FUTURE");
                        }
                        else
                        {
                            Application.OpenURL("");
                        }
                    }
                    else
                    {
                        _b.SetContent(blAction, "no more debug step after that", " ", false, true, "</line-indent>", null, true, null, false, false);
                    }

                    break;

                case BtnLineAction.DoWait:
                    // DoWait only acts on a left click, asking the agenda display to try
                    // launching. It has no content branch, so other statuses do nothing.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        AgendaDisplay.instance.TryLaunch();
                    }
                    break;
            }

            // Any action with no case here, or a status its case ignores, returns the default
            // main.
            return result;
        }
    }
}
