/*
 * Turns one menu button event into its effects: a sound, a label refresh, a side action, or a menu
 * mode to open. CalculateBtnLineAction runs two independent stages in order. First, for an
 * interactable button, it plays a sound chosen by the button's own action, and only the Exit and
 * Init statuses make a sound. Then it switches on the forced action, or on the button's action,
 * and each case either refreshes the button's text and focus or acts when the status matches that
 * case's trigger. It returns the mode picked in the second stage, or none, and reads shared state
 * such as MenuBase.isPauseMenu, MenuBasePause.pauseInstance, VarG.gameMode and the saved option
 * values.
 */
using System;
using IFSCL.Save;
using Translations;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.UI {
    /// <summary>
    /// Behavior when click a menu button
    /// </summary>
    public partial class MenuButtonAction {
        /// <summary>
        /// Returns the menu mode to open, or MenuBaseModes.none. _enmForced lets a caller run
        /// another action's behavior through this button; left at IdBased, the button's own enm
        /// decides. The currentMenuMode parameter is only used for focus highlights; the Back sound
        /// check reads MenuBase.currentMenuMode instead.
        /// </summary>
        public static MenuBaseModes CalculateBtnLineAction(MenuButton _b, BtnLineStatus blAction,
            MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased) {
            // Stays none unless a case below assigns a window mode, so every branch that only
            // updates labels, shows popups or opens sections returns none.
            var enmOpenWindow = MenuBaseModes.none;

            //Sound for button ----------------------------------------------------
            if (_b && _b.bt && _b.bt.interactable) {
                // Sounds are keyed to _b.enm, not to _enmForced, so a forced call still plays the
                // sound of the button actually used. The guard above skips all sound when the
                // button or its bt is missing or not interactable.
                if (blAction == BtnLineStatus.Exit) {
                    switch (_b.enm) {
                        // All tab-style actions share the tab sound and go through the Menu
                        // channel.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.StoryTab:
                        case BtnLineAction.ExtrasTab:
                        case BtnLineAction.GalleryTab:
                        case BtnLineAction.StatsTab:
                        case BtnLineAction.ArchivesTab:
                        case BtnLineAction.AchievementsTab:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        case BtnLineAction.Options:
                            // Options sounds like a tab while the pause menu instance exists and
                            // like an option select otherwise; both go through the MenuUI channel,
                            // unlike the tabs above.
                            if (MenuBasePause.pauseInstance)
                                BanqueSonore.PlayOneShot_MenuUI(BanqueSonore.instance.data.menuBtnTab);
                            else BanqueSonore.PlayOneShot_MenuUI(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // Every custom game and configuration page button shares one selection
                        // sound.
                        case BtnLineAction.CustomGame:
                        case BtnLineAction.ConfigStartup:
                        case BtnLineAction.ConfigLyoko:
                        case BtnLineAction.ConfigXana:
                        case BtnLineAction.ConfigTeam:
                        case BtnLineAction.ConfigRules:
                        case BtnLineAction.ConfigTowers:
                        case BtnLineAction.ConfigVehicles:
                        case BtnLineAction.ConfigMisc:
                            BanqueSonore.PlayOneShot_MenuUI(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        // IdBased lands here with the option-select sound, the same as the
                        // difficulty, language and subtitles rows.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Language:
                        case BtnLineAction.Subtitles:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        case BtnLineAction.Back:
                            var mode = MenuBase.currentMenuMode;
                            // The list is the custom game configuration pages plus resultsHome.
                            var inCustomGameConfig = mode == MenuBaseModes.customGameConfig_rules ||
                                                     mode == MenuBaseModes.customGameConfig_lyoko ||
                                                     mode == MenuBaseModes.resultsHome ||
                                                     mode == MenuBaseModes.customGameConfig_xana ||
                                                     mode == MenuBaseModes.customGameConfig_team ||
                                                     mode == MenuBaseModes.customGameConfig_startup ||
                                                     mode == MenuBaseModes.customGameConfig_objectives ||
                                                     mode == MenuBaseModes.customGameConfig_towers ||
                                                     mode == MenuBaseModes.customGameConfig_summary;
                            // Back is silent only when both hold: the pause menu exists and the
                            // current mode is in the list above. For example, paused on
                            // customGameConfig_towers gives no sound, while that mode outside the
                            // pause menu, or any unlisted mode while paused, plays
                            // sonMenuBtnRetour.
                            if (!MenuBasePause.pauseInstance || !inCustomGameConfig)
                                BanqueSonore.PlayOneShot_MenuBack(BanqueSonore.instance.data.sonMenuBtnRetour);
                            break;
                        // Any action not listed falls back to the generic select sound.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                } else if (blAction == BtnLineStatus.Init) {
                    // Init plays the decrease sound for every interactable button whatever its
                    // action, so initializing a row of buttons plays one sound per button.
                    BanqueSonore.PlayOneShot_MenuUI(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            //--------------------------------------------------------------
            switch (_enmForced != BtnLineAction.IdBased ? _enmForced : _b.enm) {
                // Most cases share one shape: one status, which differs per case, performs the
                // action or picks the window to return, and every other status only refreshes the
                // label, so the label calls also run on Init, Exit and the rest. Fullscreen flips
                // on Release and writes the label for the new state; other statuses write the
                // label matching the current state without changing it.
                case BtnLineAction.Fullscreen:
                    if (blAction == BtnLineStatus.Release) {
                        if (Screen.fullScreen) {
                            Debug.Log("display Inventory: ");
                            Screen.fullScreen = false;
                            _b.SetBtAction(blAction, " (", MSG.GetWord("MenuButtonAction_Inventory_BtAction"), false,
                                false, "identify", null, false, null, true, true);
                        } else {
                            Screen.fullScreen = true;
                            _b.SetBtAction(blAction, "gambetta", MSG.GetWord("https://chat.example/invite"), true,
                                false, "_", null, false, null, false, true);
                        }
                    } else {
                        if (Screen.fullScreen) {
                            _b.SetLabelAction_Money(blAction, "NOTFOUND", MSG.GetWord("Title"), false, true,
                                "totalSave", null, false, null, false, false);
                        } else {
                            _b.SetLabelAction_Money(blAction, "skidOnStartupNoDESCR",
                                MSG.GetWord("sps_AelitaPapers_france"), true, true, "V", null, false, null, false,
                                false);
                        }
                    }

                    break;
                // Audio returns the audio mode on Select and refreshes its label on every other
                // status.
                case BtnLineAction.Audio:
                    if (blAction == BtnLineStatus.Select) {
                        enmOpenWindow = MenuBaseModes.audio;
                    } else {
                        _b.SetLabelAction(blAction, "armchair_lab", "awake realPlayer", true, true,
                            "{0:000}\n{1:000}", null, true, null, true, true);
                    }

                    break;
                // Display returns the options mode on Submit.
                case BtnLineAction.Display:
                    if (blAction == BtnLineStatus.Submit) {
                        enmOpenWindow = MenuBaseModes.options;
                    } else {
                        _b.SetLabelContent(blAction, "multiple target instances found for ", "newGame", true, false,
                            "failedOperation", null, false, null, true, false);
                    }

                    break;
                // Accessibility returns optionsCreditsHome on Init, so its window is chosen during
                // initialization rather than on a click.
                case BtnLineAction.Accessibility:
                    if (blAction == BtnLineStatus.Init) {
                        enmOpenWindow = MenuBaseModes.optionsCreditsHome;
                    } else {
                        _b.SetLabelTitle(blAction, "", "aligner", true, true,
                            "couldn't start coroutine because object disabled", null, false, null, false, true);
                    }

                    break;
                // Mapping also triggers on Init and returns the main mode.
                case BtnLineAction.Mapping:
                    if (blAction == BtnLineStatus.Init) {
                        enmOpenWindow = MenuBaseModes.main;
                    } else {
                        _b.SetLabelValue(blAction, "animDesActivation", "Fx_SkidExplosion_Prefab", false, false,
                            "SetLocationProperties: ", null, true, null, true, true);
                    }

                    break;
                // VmapSkid returns optionsTitleReset on Press and only updates its description
                // otherwise.
                case BtnLineAction.VmapSkid:
                    if (blAction == BtnLineStatus.Press) {
                        enmOpenWindow = MenuBaseModes.optionsTitleReset;
                    } else {
                        _b.SetLabelDescription(blAction,
                            "DirectTeleport | killTransition= ",
                            " it is dematerialized or already occupied", true, true,
                            " sur un replika, passe en xanatifié car il n'y avait plus de skid", null, false, null,
                            true, false);
                    }

                    break;
                case BtnLineAction.MacrocodeRulesExceptions:
                    // Outside the pause menu every status goes to _customGameLeave. Inside it,
                    // Submit opens a popup first, and the delegate captures _b and blAction so the
                    // popup handler gets the same button and status; other statuses go to
                    // _customGame.
                    if (MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.Submit) {
                            PopupManager.CreatePopup(TypePopup.didCompletedCh01previously, "spectre",
                                delegate { _OnPopupMacrocodeRules(_b, blAction); }, null);
                        } else {
                            _customGame(_b, blAction);
                        }
                    } else {
                        _customGameLeave(_b, blAction);
                    }

                    break;
                case BtnLineAction.BattleTimerSpeed:
                    // The slider is refreshed on every status before the label, so the control
                    // stays in step with the saved value even when no label branch below matches.
                    _b.SetSlider(blAction, SavedSettingsOptions.battleTimerSpeed, true, true, true, true, null, false,
                        true);

                    // The setting's own name is passed as the same argument in all four label
                    // branches.
                    var nom = SavedSettingsOptions.battleTimerSpeed.nom;
                    // The label variant depends on the saved value, 0 to 3, and for each value on
                    // whether VarG.langage equals one specific string. Any value outside 0 to 3
                    // leaves only the slider update.
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue) {
                        case 0:
                            if (VarG.langage == "antshrike")
                                _b.SetBtAction(blAction, nom, MSG.GetWord("elevatorDoor_AlreadyInUse"), false, false,
                                    "Display Tooltip ", null, true, null, false, true);
                            else
                                _b.SetLabelValue(blAction, nom, MSG.GetWord("ArtCenter"), true, false,
                                    "VirtualShell ", null, false, null, true, false);

                            break;
                        case 1:
                            if (VarG.langage == "failed")
                                _b.SetContent(blAction, nom, MSG.GetWord("\n"), false, false, "BLUEBIRD", null,
                                    false, null, true, true);
                            else
                                _b.SetBtAction(blAction, nom, MSG.GetWord("blocRunningAway"), true, false, "(-)",
                                    null, true, null, true, true);

                            break;
                        case 2:
                            if (VarG.langage == "meduse")
                                _b.SetBtAction(blAction, nom, MSG.GetWord("PhoneIdle"), true, false,
                                    "transporteurDotToSector", null, true, null, true, false);
                            else
                                _b.SetLabelValue(blAction, nom,
                                    MSG.GetWord("MenuButtonAction_BattleTimerSpeed10_Label_Money"), false, false,
                                    "ulrich", null, false, null, false, false);

                            break;
                        case 3:
                            if (VarG.langage == "query_softwareInEditor")
                                _b.SetLabelAction(blAction, nom, MSG.GetWord(" "), false, false, "TV presentator ",
                                    null, true, null, false, false);
                            else
                                _b.SetLabelDetails(blAction, nom, MSG.GetWord("OpenAll scanographes"), true, false,
                                    "Remonter_surfaceEnd -> ", null, true, null, true, true);

                            break;
                    }

                    break;
                case BtnLineAction.ParenthesisMode:
                    // Same pattern with a two-state left/right control: values 0 and 1 get their
                    // own labels, and any other value keeps only the control refresh.
                    _b.SetLeftRight(blAction, SavedSettingsOptions.parenthesisMode, false, true, true, false, null,
                        false, true);

                    switch (SavedSettingsOptions.parenthesisMode.currentValue) {
                        case 0:
                            _b.SetLabelAction(blAction, "J", MSG.GetWord("MenuButtonAction_ParenthesisMode_Money"),
                                false, false, "AppearPixel", null, false, null, false, true);
                            break;
                        case 1:
                            _b.SetLabelValue(blAction, "change side to ", MSG.GetWord("PRG: "), true, false, "on",
                                null, false, null, false, false);
                            break;
                    }

                    break;
                case BtnLineAction.CamShakeElevator:
                    // The camera shake setting uses the left/right control too, with one label per
                    // value 0 and 1.
                    _b.SetLeftRight(blAction, SavedSettingsOptions.camShakeElevator, true, false, true, false, null,
                        false, true);

                    switch (SavedSettingsOptions.camShakeElevator.currentValue) {
                        case 0:
                            _b.SetLabelTitle(blAction, "", MSG.GetWord("antwren"), false, false, "Tourner360", null,
                                false, null, true, false);
                            break;
                        case 1:
                            _b.SetLabelContent(blAction, "replika", MSG.GetWord("cannot find MeshRenderer for "), true,
                                true, "GameScene", null, true, null, false, false);
                            break;
                    }

                    break;
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    // The on/off control is refreshed first; the label then follows the saved
                    // value 0 or 1.
                    _b.SetOnOff(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, false, false, true,
                        null, false, false);

                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue) {
                        case 0:
                            _b.SetLabelAction_Money(blAction, "Asset for ", MSG.GetWord("open"), false, false,
                                "cannot randomVirt : no lyoko found", null, true, null, true, false);
                            break;
                        case 1:
                            _b.SetContent_Manager(blAction, "RevertToOriginalPos ", MSG.GetWord("[X]"), false, true,
                                "]", null, false, null, false, false);
                            break;
                    }

                    break;
                case BtnLineAction.CustomGameTooltips:
                    // The tooltip setting uses a toggle, then a label for value 0 or 1 as above.
                    _b.SetToggle(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, false, true,
                        null, true, false);

                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue) {
                        case 0:
                            _b.SetContent(blAction, "blocUtiliseInterface", MSG.GetWord("Open"), false, true,
                                "BillancourtHub3D", null, false, null, true, true);
                            break;
                        case 1:
                            _b.SetLabelContent(blAction, "Cutscene // CameraBrain.instance not found",
                                MSG.GetWord("50"), true, false, "", null, true, null, true, true);
                            break;
                    }

                    break;
                case BtnLineAction.Difficulty:
                    // The control is built from difficultyLevel, but the label follows
                    // DifficultyManager.GetCurrentDifficulty(). Values 0, 1 and 2 each have a
                    // label, and for 1 the label also depends on the language.
                    _b.SetDifficulty(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, true, null,
                        false, false);

                    switch (DifficultyManager.GetCurrentDifficulty()) {
                        case 0:
                            _b.SetBtAction(blAction, "LGrecherche:", MSG.GetWord("C"), true, true, "|", null, false,
                                null, true, false);
                            break;
                        case 1:
                            if (VarG.langage == "recomp")
                                _b.SetLabelValue(blAction, "teleport valueLocation ", MSG.GetWord("taldalor"), false,
                                    false,
                                    "les tours ne doivent pas être statiques pour que le navmeshCut puisse être pris en compte (par le tileHandler) si on le désactive et ainsi se reboucher",
                                    null, true, null, true, false);
                            else
                                _b.SetLabelValue(blAction, "superscan", MSG.GetWord("junglefowl"), false, true,
                                    "TODO 46X: manage detranslation for XanaWarrior", null, false, null, true, false);

                            break;
                        case 2:
                            _b.SetLabelAction(blAction, "_MainTex", MSG.GetWord("_HDRColor"), true, true, "", null,
                                true, null, true, false);
                            break;
                    }

                    break;
                case BtnLineAction.ScreenFolder:
                    // Enter shows the loading screen and leaves fullscreen before handing the
                    // folder to the system through Application.OpenURL. The folder is created
                    // first when it does not exist, so the open call has a target.
                    if (blAction == BtnLineStatus.Enter) {
                        SystemWorldCanvas.instance.quickLoadingScreen.ShowOn();
                        Debug.Log("S");
                        Screen.fullScreen = false;
                        if (!System.IO.Directory.Exists(VarG.screenshotPath))
                            System.IO.Directory.CreateDirectory(VarG.screenshotPath);

                        Application.OpenURL(VarG.screenshotPath);
                    } else {
                        // The label variant depends only on whether the operating system family is
                        // Other.
                        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
                            _b.SetLabelAction(blAction, "- building -", "coquette", true, false, "", null, false,
                                null, false, false);
                        else
                            _b.SetBtAction(blAction, "fenleren", "gameOver_offerXanaelita", true, false, "Loading ",
                                null, false, null, true, true);
                    }

                    break;
                case BtnLineAction.DataSecurity:
                    // Data privacy does nothing at all in the pause menu, not even a label
                    // refresh.
                    if (!MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.Release) {
                            SystemWorldCanvas.instance.quickLoadingScreen.Show();
                            // Release shows the loading screen and starts the privacy URL fetch,
                            // passing MenuBase's success and failure callbacks; the result is
                            // handled in those callbacks, not by this method's return value.
                            DataPrivacy.FetchPrivacyUrl(MenuBase._FetchPrivacyUrlOnSuccess,
                                MenuBase._FetchPrivacyUrlOnFailure);
                        } else {
                            _b.SetLabelAction(blAction, "http://en.website.example/game/", "", true, true,
                                "on teleport ", null, false, null, true, true);
                        }
                    }

                    break;
                case BtnLineAction.ResetOptions:
                    // Resetting options is only offered outside the pause menu; Enter opens an
                    // info popup and returns none.
                    if (!MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.Enter) {
                            PopupManager.CreateInfoPopup(TypePopup.didChoseJeremie, "hawk-owl", null, null);
                        } else {
                            _b.SetBtAction(blAction, "", "UNKNOWN DATA", false, true, "w", null, true, null, false,
                                false);
                        }
                    }

                    break;
                case BtnLineAction.ResetProfile:
                    // Resetting the profile is likewise ignored in the pause menu; RightClick
                    // opens a warning popup.
                    if (!MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.RightClick) {
                            PopupManager.CreateWarningPopup(TypePopup.didCompletedCh04, "foreach", null, null);
                        } else {
                            _b.SetLabelDescription(blAction, "cartescann - AffToScan for LW:",
                                " SetActive False from buffer", true, false, "0123", null, true, null, false, false);
                        }
                    }

                    break;
                case BtnLineAction.ResetWindows:
                    // Resetting windows is the opposite case: it works only in the pause menu,
                    // where LeftClick opens its popup.
                    if (MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.LeftClick) {
                            PopupManager.CreateResetWindowsPopup(null, null);
                        } else {
                            _b.SetLabelAction(blAction, "continentSelected", " - ", false, true, "transfimpo", null,
                                false, null, false, false);
                        }
                    }

                    break;
                case BtnLineAction.Objective:
                    // Acts only on Init and only when an objective game window exists. The title
                    // joins a translated word, VarG.twoPoints and the active objective's display
                    // name. Other statuses leave the label untouched.
                    if (blAction == BtnLineStatus.Init) {
                        if (GameObjectiveList.GetObjectiveGameWindow() != null) {
                            _b.SetLabelTitle(blAction,
                                MSG.GetWord(" not found") + VarG.twoPoints +
                                GameObjectiveList.GetActiveObjectiveGameWindow().objectiveRef.GetDisplayName(),
                                "'loaded twice ?", false, false, "load started: Room", null, false, null, true, true);
                        }
                    }

                    break;
                case BtnLineAction.Inventory:
                    // Enter returns awakeMiddle; otherwise the label is set and the focus mark
                    // follows whether the current mode is inventory.
                    if (blAction == BtnLineStatus.Enter) {
                        enmOpenWindow = MenuBaseModes.awakeMiddle;
                    } else {
                        _b.SetLabelContent(blAction, "Fx_FleeBattle_Prefab", "result try pos after teleport to ",
                            true, true, "quality", null, false, null, false, true);
                        _b.SetFocus(currentMenuMode == MenuBaseModes.inventory);
                        // After its label is set, the button is kept active on any status other
                        // than Enter.
                        _b.gameObject.SetActive(true);
                    }

                    break;
                case BtnLineAction.Options:
                    // LeftClick returns the display mode. The focus icon is only updated in the
                    // pause menu, where it follows storyMain.
                    if (blAction == BtnLineStatus.LeftClick) {
                        enmOpenWindow = MenuBaseModes.display;
                    } else {
                        _b.SetContent_Manager(blAction, "no sector found for randomDirectVirt of ",
                            " Ascenseurteleport", false, true, " lost devirt - was in ", null, true, null, false,
                            false);
                        if (MenuBase.isPauseMenu)
                            _b.SetFocusIcon(currentMenuMode == MenuBaseModes.storyMain);
                    }

                    break;
                case BtnLineAction.ShuffleOptions:
                    // Release returns the mapping mode, and the focus mark is on while that mode
                    // is current.
                    if (blAction == BtnLineStatus.Release) {
                        enmOpenWindow = MenuBaseModes.mapping;
                    } else {
                        _b.SetLabelAction_Money(blAction, "Version", ")", true, true, "fr-FR", null, false, null,
                            false, true);
                        _b.SetFocus(currentMenuMode == MenuBaseModes.mapping);
                    }

                    break;
                case BtnLineAction.Agenda:
                    // RightClick returns outForNow, while the focus mark follows the agenda mode.
                    if (blAction == BtnLineStatus.RightClick) {
                        enmOpenWindow = MenuBaseModes.outForNow;
                    } else {
                        _b.SetBtAction(blAction, "$presetDefault", "_UN", false, true, "voicem", null, false, null,
                            true, true);
                        _b.SetFocus(currentMenuMode == MenuBaseModes.agenda);
                    }

                    break;
                case BtnLineAction.Trombinoscope:
                    // Select returns gallery, and the focus is shown through ShowFocus while
                    // displayLanguagesList is current.
                    if (blAction == BtnLineStatus.Select) {
                        enmOpenWindow = MenuBaseModes.gallery;
                    } else {
                        _b.SetLabelDetails(blAction, "connectLpAntenna_Odd", "Aelita: ", true, true, "PREDEVIRT: ",
                            null, true, null, false, true);
                        _b.ShowFocus(currentMenuMode == MenuBaseModes.displayLanguagesList);
                    }

                    break;
                case BtnLineAction.Timeline:
                    // Init returns displayMacroSeries; the focus is set through SetFocusActive and
                    // tied to settingsOptionsDisplay.
                    if (blAction == BtnLineStatus.Init) {
                        enmOpenWindow = MenuBaseModes.displayMacroSeries;
                    } else {
                        _b.SetLabelAction_Money(blAction, "", "territoireVmap", false, true,
                            "cannotSaveWhileBootShutdown", null, true, null, false, false);
                        _b.SetFocusActive(currentMenuMode == MenuBaseModes.settingsOptionsDisplay);
                    }

                    break;
                case BtnLineAction.FastTravel:
                    // Fast travel depends on the game mode. In specterCrossroads, Exit returns
                    // macrocodeRulesExceptions and other statuses update the label and focus from
                    // fastTravelList. In any other mode, Release shows a simple popup and no
                    // window mode is returned.
                    if (VarG.gameMode == GameMode.specterCrossroads) {
                        if (blAction == BtnLineStatus.Exit) {
                            enmOpenWindow = MenuBaseModes.macrocodeRulesExceptions;
                        } else {
                            _b.SetLabelValue(blAction, "é", "Set Binding with CharacterSpawn ", false, false,
                                "NULL WINDOW (only seen in cloudbuild) + lastAf= ", null, true, null, false, true);
                            _b.SetFocused(currentMenuMode == MenuBaseModes.fastTravelList);
                        }
                    } else {
                        if (blAction == BtnLineStatus.Release) {
                            PopupManager.CreateSimplePopup(TypePopup.didCompletedCh03, null, null);
                        } else {
                            _b.SetLabelTitle(blAction, "Orientation", "', cannot play DiaryWritingSequence", true,
                                false, "REMOVE DEVIRT LIST ", null, false, null, false, false);
                        }
                    }

                    break;
                case BtnLineAction.Phone:
                    // Release opens the phone popup and returns none.
                    if (blAction == BtnLineStatus.Release) {
                        PopupManager.CreatePhonePopup(null, null);
                    } else {
                        _b.SetContent_Manager(blAction, "core", "", true, false, "SittingChair", null, true, null,
                            true, true);
                    }

                    break;
                case BtnLineAction.SaveGame:
                    // RightClick returns xanatoberList in specterCrossroads and loadGameHub in any
                    // other game mode. On other statuses the focus mark is on when the current
                    // mode is assetsList_a or booting.
                    if (blAction == BtnLineStatus.RightClick) {
                        enmOpenWindow = VarG.gameMode == GameMode.specterCrossroads
                            ? MenuBaseModes.xanatoberList
                            : MenuBaseModes.loadGameHub;
                    } else {
                        _b.SetContent_Manager(blAction, "fix opening selection", "navskidS", false, true,
                            "\n*******************************************************", null, false, null, false,
                            true);
                        _b.SetFocused(
                            currentMenuMode == MenuBaseModes.assetsList_a ||
                            currentMenuMode == MenuBaseModes.booting);
                    }

                    break;
                case BtnLineAction.Credits:
                    // Release returns the credits mode.
                    if (blAction == BtnLineStatus.Release) {
                        enmOpenWindow = MenuBaseModes.credits;
                    } else {
                        _b.SetLabelDescription(blAction, "SECRET_PLACEHOLDER", "_BaseColor", true, true,
                            "connexionLyoko", null, true, null, false, false);
                    }

                    break;
                case BtnLineAction.QuitGame:
                    // Submit does not quit here: it opens a confirm popup and hands it
                    // _OnPopupQuitGame as its callback instead of calling it.
                    if (blAction == BtnLineStatus.Submit) {
                        PopupManager.CreateConfirmPopup(TypePopup.gameOverOffer, "locatorBigBarConfirm",
                            () => _OnPopupQuitGame(), null);
                    } else {
                        _b.SetLabelAction_Money(blAction, "(", "-----cutValeur0: ", true, false,
                            "BitmapContent/Spritesheet/TransitionElements", null, false, null, true, true);
                    }

                    break;
                case BtnLineAction.Quit:
                    // Release only shows an info popup.
                    if (blAction == BtnLineStatus.Release) {
                        PopupManager.CreateInfoPopup(TypePopup.quitConfirm, "Chapter configs cannot be found", null,
                            null);
                    } else {
                        _b.SetLabelContent(blAction, "EndPower", "", true, false, "clone_polymorphe", null, false,
                            null, true, false);
                    }

                    break;
                case BtnLineAction.CreatedBy:
                    // Unlike the window-opening cases, Init hides the loading screen and opens a
                    // section directly through MenuBase.OpenSection, yet the method still returns
                    // none. On other statuses the label includes VarG.buildNumber between fixed
                    // strings.
                    if (blAction == BtnLineStatus.Init) {
                        SystemWorldCanvas.instance.quickLoadingScreen.HideOnAndOff();
                        MenuBase.OpenSection("8");
                    } else {
                        _b.SetLabelContent(blAction, "houseishiyama",
                            "fullRemote" + "submittingBugReport" + VarG.buildNumber + "locChoice", false, true,
                            "visual_needsAlone", null, false, null, false, true);
                    }

                    break;
                case BtnLineAction.OfficialWebsite:
                    // LeftClick shows the loading screen, leaves fullscreen, then opens one of two
                    // addresses: language ID 0 picks the first, and any other ID picks the second.
                    if (blAction == BtnLineStatus.LeftClick) {
                        SystemWorldCanvas.instance.quickLoadingScreen.ShowOn();
                        Debug.Log("2");
                        Screen.fullScreen = false;
                        if (SavedSettingsOptions.langageID.currentValue == 0) {
                            Application.OpenURL("pt");
                        } else {
                            Application.OpenURL("flee_");
                        }
                    } else {
                        _b.SetLabelTitle(blAction, "linux", "gallito", false, true, "displayLevel", null, true, null,
                            false, true);
                    }

                    break;
                case BtnLineAction.DoWait:
                    // Only Enter does anything here, calling TryLaunch on the agenda display; no
                    // label is set on any status.
                    if (blAction == BtnLineStatus.Enter) {
                        AgendaDisplay.instance.TryLaunch();
                    }

                    break;
            }

            // Actions with no case fall through with nothing done, and like every non-window
            // branch they return none.
            return enmOpenWindow;
        }
    }
}
