/*
 * Handles one menu button event in two phases and returns the menu mode to switch to. First, when
 * the button, its bt and that bt's interactable flag are all present and true, it plays a feedback
 * sound, but only for LeftClick and RightClick. Second, it dispatches on an action code (the
 * button's enm, or _enmForced when that is not IdBased). Depending on that action and the event
 * status, it refreshes the button's content, steps a saved setting, opens a popup, a folder or a
 * web page, or picks a new MenuBaseModes value. The second phase runs whatever the interactable
 * state. Cases that do not navigate leave the result at MenuBaseModes.none.
 */
using IFSCL;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI {
    public partial class MenuButtonAction {
        /// <summary>
        /// IdBased is both the default of _enmForced and the marker for "no override", so a caller
        /// cannot force the IdBased branch through this parameter. The currentMenuMode parameter is
        /// read only by the SetContinousSelectState calls in the dispatch phase.
        /// </summary>
        public static MenuBaseModes Run(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode,
            BtnLineAction _enmForced = BtnLineAction.IdBased) {
            // Only navigation branches overwrite this. Setting toggles, popups, URL openings and
            // content refreshes all return none, which callers receive as "stay in the current
            // menu".
            var newMenu = MenuBaseModes.none;
            // The && chain is evaluated left to right, so _b and _b.bt are null-checked before
            // interactable is read. This guard covers the sound phase only, not the dispatch
            // below.
            if (_b != null && _b.bt != null && _b.bt.interactable) {
                // Init, Enter, Exit, Left2 and any other status match no case here and play
                // nothing.
                switch (blAction) {
                    case BtnLineStatus.LeftClick:
                        // The left-click sound is chosen from the button's own enm, not from
                        // _enmForced. A forced action therefore still sounds like the button's id.
                        switch (_b.enm) {
                            // Every action in this group shares the tab sound; adding an action
                            // here changes only its click sound, not its behaviour below.
                            case BtnLineAction.Inventory:
                            case BtnLineAction.Accessibility:
                            case BtnLineAction.ParenthesisMode:
                            case BtnLineAction.Credits:
                            case BtnLineAction.CreatedBy:
                            case BtnLineAction.OfficialWebsite:
                            case BtnLineAction.ResetOptions:
                            case BtnLineAction.ResetProfile:
                            case BtnLineAction.ResetWindows:
                            case BtnLineAction.DataSecurity:
                            case BtnLineAction.RebindKeys:
                            case BtnLineAction.ScreenFolder:
                            case BtnLineAction.ScreenRecorder:
                            case BtnLineAction.SibylConfig:
                            case BtnLineAction.Objective:
                            case BtnLineAction.EquipementInventory:
                            case BtnLineAction.StoryProgression:
                            case BtnLineAction.MapLocation:
                            case BtnLineAction.Trombinoscope:
                            case BtnLineAction.Timeline:
                            case BtnLineAction.FastTravel:
                            case BtnLineAction.Teleport:
                            case BtnLineAction.Phone:
                            case BtnLineAction.SaveGame:
                            case BtnLineAction.CamShakeElevator:
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                break;
                            // Options uses the tab sound while MenuBasePause.pauseInstance is set,
                            // and the option-select sound otherwise.
                            case BtnLineAction.Options:
                                if (MenuBasePause.pauseInstance)
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                else
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);

                                break;
                            // These five actions share the custom-game select sound.
                            case BtnLineAction.Teams:
                            case BtnLineAction.Agenda:
                            case BtnLineAction.CustomGame:
                            case BtnLineAction.Quit:
                            case BtnLineAction.QuitGame:
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                                break;
                            // A button whose enm is IdBased lands in this group, together with the
                            // option toggles that step a value.
                            case BtnLineAction.IdBased:
                            case BtnLineAction.Fullscreen:
                            case BtnLineAction.VmapSkid:
                            case BtnLineAction.BattleTimerSpeed:
                            case BtnLineAction.Difficulty:
                            case BtnLineAction.MapNeutralZone:
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                break;
                            // The sub-menu test reads the static MenuBase.currentMenuMode, not the
                            // currentMenuMode parameter, so it follows the menu's global state
                            // even if a caller passes something else.
                            case BtnLineAction.MacrocodeRulesExceptions:
                                if (MenuBasePause.pauseInstance) {
                                    // For example, paused with MenuBase.currentMenuMode == phone
                                    // gives isSubMenu true and no sound; paused in main gives
                                    // false and the back sound plays. Outside the pause menu the
                                    // back sound always plays.
                                    bool isSubMenu = MenuBase.currentMenuMode == MenuBaseModes.display ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.rebindKeys ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.sibylConfig ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.screenRecorder ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.equipementInventory ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_startup ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.mapLocation ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.teleport ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.phone ||
                                                     MenuBase.currentMenuMode == MenuBaseModes.shuffleOptions;
                                    if (!isSubMenu)
                                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                }
                                else
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);

                                break;
                            // Any action not listed above gets the generic select sound; among the
                            // dispatched ones this includes Audio, Display, Mapping,
                            // ShuffleOptions, DisplayReadmeShallPauseGame, CustomGameTooltips and
                            // DoWait.
                            default:
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                                break;
                        }

                        break;
                    // Right click plays the decrease sound for every action, whether or not the
                    // dispatch below does anything with it.
                    case BtnLineStatus.RightClick:
                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                        break;
                }
            }

            // xenemies is the action code that drives the dispatch.
            BtnLineAction xenemies = _b.enm;
            // Example: a button with enm Audio called with _enmForced = Options plays the generic
            // select sound on left click (from Audio), but runs the Options branch here.
            if (_enmForced != BtnLineAction.IdBased) xenemies = _enmForced;

            // Most branches act on one specific status and refresh the button's content for every
            // other status. Actions with no case here, such as Teams, CustomGame,
            // StoryProgression, MapLocation, Teleport or MapNeutralZone, return none and change
            // nothing.
            switch (xenemies) {
                // Only Init flips the fullscreen state; every other status just redraws the label
                // for whichever state Screen.fullScreen currently reports.
                case BtnLineAction.Fullscreen:
                    if (blAction == BtnLineStatus.Init) {
                        // Unity applies a fullscreen change at the end of the frame, so
                        // Screen.fullScreen can still read the old value within the same frame.
                        // The content here is therefore set in the same branch as the flip rather
                        // than read back afterwards.
                        if (Screen.fullScreen) {
                            Debug.Log("DO HACK ELEVATOR ");
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "PhoneHoverBipping", MSG.GetWord(" "), false, true,
                                "LOC_CorridorNeural", null, false, null, false, false);
                        }
                        else {
                            Screen.fullScreen = true;

                            _b.SetContent(blAction, "STT_Ov_", MSG.GetWord("programNotCompiledBefore"), false, true,
                                "rect.localPositionAfter ", null, false, null, false, true);
                        }
                    }
                    else {
                        // Redraw without changing anything: the SetContent arguments are chosen by
                        // the current fullscreen state.
                        if (Screen.fullScreen) {
                            _b.SetContent(blAction, "EnableMaze: ", MSG.GetWord("set to "), false, true, "", null, true,
                                null, false, false);
                        }
                        else {
                            _b.SetContent(blAction, " Search for objective link", MSG.GetWord("scanner"), true, true, "",
                                null, false, null, true, false);
                        }
                    }

                    break;

                // Init navigates to the AUDIO menu; every other status only refreshes the label.
                case BtnLineAction.Audio:
                    if (blAction == BtnLineStatus.Init) newMenu = MenuBaseModes.AUDIO;
                    else {
                        _b.SetContent(blAction, "garage", "SeaVehicle.IsSeaVehicle(newValue '", false, true,
                            "shellNotConnected", null, true, null, true, false);
                    }

                    break;

                // Exit returns to storyMain; all other statuses refresh the label.
                case BtnLineAction.Display:
                    if (blAction == BtnLineStatus.Exit)
                        newMenu = MenuBaseModes.storyMain;
                    else {
                        _b.SetContent(blAction, "cannot find charaControl target trackbinding is NULL", "SET TRANSITION NONE",
                            true, false, "", null, false, null, true, false);
                    }

                    break;

                // Init navigates to ACCESSIBILITY; other statuses refresh the label.
                case BtnLineAction.Accessibility:
                    if (blAction == BtnLineStatus.Init) newMenu = MenuBaseModes.ACCESSIBILITY;
                    else {
                        _b.SetContent(blAction, "balletsystem", "\n", true, true, "VolumePupitre", null, true, null,
                            false, true);
                    }

                    break;

                // Left click opens the startup custom-game configuration. Because this branch keys
                // on LeftClick, the click also played the generic select sound above, provided the
                // button was interactable.
                case BtnLineAction.Mapping:
                    if (blAction == BtnLineStatus.LeftClick) {
                        newMenu = MenuBaseModes.customGameConfig_startup;
                    }
                    else {
                        _b.SetContent(blAction,
                            "clone est détruit au contact de la méduse (elle n'avait personne sous son contrôle), et reciproquement",
                            "clone", true, false, "MenuScene", null, true, null, false, false);
                    }

                    break;
                // Enter navigates to credits; other statuses refresh the label.
                case BtnLineAction.VmapSkid:
                    if (blAction == BtnLineStatus.Enter) newMenu = MenuBaseModes.credits;
                    else {
                        _b.SetContent(blAction, "", "Idle", false, false, "Grounded", null, true, null, true, true);
                    }

                    break;
                case BtnLineAction.MacrocodeRulesExceptions:
                    // In the pause menu a right click opens the easter-egg warning and a left
                    // click calls PauseOpenWarning. In the main menu a left click calls
                    // MapNeutralZone.
                    if (MenuBase.isPauseMenu) {
                        // The popup receives PopUpLaunchOpenMapSector as a method group to call
                        // later; it is not invoked here. This branch tests MenuBase.isPauseMenu,
                        // whereas the sound phase tested MenuBasePause.pauseInstance.
                        if (blAction == BtnLineStatus.RightClick)
                            PopupManager.DisplayWarning(TypePopup.easterEgg, "open", PopUpLaunchOpenMapSector, null);
                        else if (blAction == BtnLineStatus.LeftClick)
                            PauseOpenWarning();
                    }
                    else if (blAction == BtnLineStatus.LeftClick) {
                        // In the main menu only a left click acts; a right click there does
                        // nothing beyond the decrease sound.
                        MapNeutralZone();
                    }

                    break;
                case BtnLineAction.BattleTimerSpeed:
                    // ActionB receives the saved option first. currentValue is read afterwards, so
                    // any change ActionB makes to the option is what the label below shows.
                    _b.ActionB(blAction, SavedSettingsOptions.battleTimerSpeed, false, false, true, true, null, false, false);
                    // xa, the option's nom, is the first SetContent argument in each of the four
                    // value cases.
                    string xa = SavedSettingsOptions.battleTimerSpeed.nom;
                    // Values 0 to 3 each pick one of two SetContent variants through a
                    // VarG.langage comparison. Any other value gets no SetContent call here.
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue) {
                        case 0:
                            if (VarG.langage == "aucuneTourForDecrypt") {
                                _b.SetContent(blAction, xa, MSG.GetWord("rtb"), false, false, "Police", null, true, null,
                                    true, false);
                            }
                            else {
                                _b.SetContent(blAction, xa, MSG.GetWord("tultrascan"), true, false,
                                    "opposant.inBattle && !executant.inBattle", null, false, null, true, false);
                            }

                            break;
                        case 1:
                            if (VarG.langage == ">") {
                                _b.SetContent(blAction, xa, MSG.GetWord("accessProject"), false, false,
                                    "LoadWithPreLoadedStep set to -1", null, true, null, false, false);
                            }
                            else {
                                _b.SetContent(blAction, xa, MSG.GetWord("roots"), true, false, "Category", null, false,
                                    null, true, false);
                            }

                            break;
                        case 2:
                            if (VarG.langage ==
                                "creation monstre pour harceler, après ça normalement, y'a pas d'autres monstres qui devraient être créés pour harceler, sauf si territoires différents") {
                                _b.SetContent(blAction, xa, MSG.GetWord("ShowPointer"), false, false, "superscanIdleVide",
                                    null, false, null, false, false);
                            }
                            else {
                                _b.SetContent(blAction, xa, MSG.GetWord("FollowOnClick.OnClick - no RtsCamera instance found in this Scene!"),
                                    false, true, "", null, false, null, false, true);
                            }

                            break;
                        case 3:
                            if (VarG.langage == "") {
                                _b.SetContent(blAction, xa, MSG.GetWord("close"), true, false, "carteGraph_distributeEnd",
                                    null, true, null, false, true);
                            }
                            else {
                                _b.SetContent(blAction, xa, MSG.GetWord("carteglobale"), false, true,
                                    "cinemorphique_KADIC_MORNING_BASE", null, true, null, false, true);
                            }

                            break;
                    }

                    break;
                case BtnLineAction.ParenthesisMode:
                    // Two-valued option: 0 and 1 each map to one fixed SetContent call, and other
                    // values leave the content as ActionB set it.
                    _b.ActionB(blAction, SavedSettingsOptions.parenthesisMode, true, true, true, false, null, true, true);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue) {
                        case 0:
                            _b.SetContent(blAction, "", MSG.GetWord("ShouldTheElevatorMove"), false, false,
                                "track name found ", null, false, null, true, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, "CreateMonsters_TYPE1", MSG.GetWord("</color>]"), true, true,
                                "<color=grey>", null, false, null, false, true);
                            break;
                    }

                    break;
                case BtnLineAction.CamShakeElevator:
                    // Same pattern as parenthesisMode: ActionB with camShakeElevator, then one
                    // SetContent per value 0 or 1.
                    _b.ActionB(blAction, SavedSettingsOptions.camShakeElevator, false, false, true, true, null, false, false);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue) {
                        case 0:
                            _b.SetContent(blAction, "...", MSG.GetWord("aelita"), true, false, "", null, false, null,
                                true, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "[X]", MSG.GetWord("orderTowerAtk"), false, true, "noScann", null,
                                false, null, false, false);
                            break;
                    }

                    break;
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    // ActionB receives the displayReadmeShallPauseGame option, then the label is
                    // chosen for value 0 or 1.
                    _b.ActionB(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, false, false, false, null,
                        false, false);
                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue) {
                        case 0:
                            _b.SetContent(blAction, "failedOperation", MSG.GetWord("selectBookToRead"), true, true, "Ę",
                                null, true, null, true, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, "pas de monstres dispo pour harceler",
                                MSG.GetWord("initialized"), true, false, "\n", null, true, null, false, false);
                            break;
                    }

                    break;
                case BtnLineAction.CustomGameTooltips:
                    // ActionB receives customGameTooltipsEnabled, then the label is chosen for
                    // value 0 or 1.
                    _b.ActionB(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, false, false, null,
                        true, true);
                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue) {
                        case 0:
                            _b.SetContent(blAction, "Open", MSG.GetWord(""), false, false, "buzzard", null, true, null,
                                false, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, ": erreur le perso arrive dans la tour, coordonnées redirigées à l'exterieur de la tour",
                                MSG.GetWord("panneauCircuitBtnInteract"), false, false, "Sequences/WakeUpSequence", null,
                                true, null, false, true);
                            break;
                    }

                    break;
                case BtnLineAction.Difficulty:
                    // ActionB receives difficultyLevel, but the label is chosen from
                    // DifficultyManager.GetLevel() rather than from that option's currentValue.
                    _b.ActionB(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, false, null, false, true);
                    // Levels 0 to 2 are handled; only level 1 also branches on VarG.langage. Any
                    // other level sets no content here.
                    switch (DifficultyManager.GetLevel()) {
                        case 0:
                            _b.SetContent(blAction, "decreaseCalculationPower", MSG.GetWord("voice"), false, true,
                                "is raw coordinates", null, true, null, true, true);
                            break;
                        case 1:
                            if (VarG.langage == "TryAttack for waiting - None Found: ") {
                                _b.SetContent(blAction, "frolion", MSG.GetWord("DESTINATION_QUITLOOP"), true, true,
                                    "Jérémie", null, true, null, false, true);
                            }
                            else {
                                _b.SetContent(blAction, "cannot find valueCineExchange of ID ",
                                    MSG.GetWord("stopFenlerenError"), false, true, " ", null, true, null, true, true);
                            }

                            break;
                        case 2:
                            _b.SetContent(blAction, "S", MSG.GetWord("tui"), true, false, "vBuild_unknown", null, true,
                                null, true, true);
                            break;
                    }

                    break;
                case BtnLineAction.ScreenFolder:
                    // Exit shows the fade video, leaves fullscreen and opens the screenshot folder
                    // through Application.OpenURL.
                    if (blAction == BtnLineStatus.Exit) {
                        SystemWorldCanvas.instance.quickLoadingScreen.FadeVideoShow();
                        Debug.Log("mater");
                        Screen.fullScreen = false;
                        // Directory.CreateDirectory also creates missing parent folders. Creating
                        // the folder when it is absent means OpenURL is always handed an existing
                        // path.
                        if (!System.IO.Directory.Exists(VarG.screenshotPath))
                            System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX) {
                        _b.SetContent(blAction, "insert", "skid", true, true, "COMMAND NOT FOUND ", null, false, null,
                            true, true);
                    }
                    else {
                        _b.SetContent(blAction, "energieTourSend", "aelitaException", true, true, "vireo", null, true,
                            null, true, false);
                    }

                    break;
                case BtnLineAction.DataSecurity:
                    // In the pause menu this action does nothing at all, not even a label refresh.
                    if (!MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.Init) {
                            SystemWorldCanvas.instance.quickLoadingScreen.FadeVideoHide();
                            // The privacy URL is fetched asynchronously. MenuBase.OpenDPUrl
                            // receives the result on success and MenuBase.OnDPFailure on failure,
                            // so nothing is opened within this call.
                            UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(MenuBase.OpenDPUrl, MenuBase.OnDPFailure);
                        }
                        else {
                            _b.SetContent(blAction, "ascenseurDome_ToSecondary", "analysis_fusion_repair", false, true,
                                "songlark", null, false, null, true, false);
                        }
                    }

                    break;
                case BtnLineAction.ResetOptions:
                    // Main menu only: Exit raises a warning popup with no callbacks, and other
                    // statuses refresh the label.
                    if (!MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.Exit)
                
                            PopupManager.DisplayWarning(TypePopup.textLangage, "textLangage", null, null);
                        else
                            _b.SetContent(blAction, "Money", "pulsationLoop", false, true, "arena", null, false, null,
                                false, false);
                    }

                    break;
                case BtnLineAction.ResetProfile:
                    if (!MenuBase.isPauseMenu) {
                        // Main menu only: Init raises a warning popup with no callbacks, and other
                        // statuses refresh the label.
                        if (blAction == BtnLineStatus.Init) {
                            PopupManager.DisplayWarning(TypePopup.textTeleport, "onTeleport, collide with ", null, null);
                        }
                        else {
                            _b.SetContent(blAction, "fixAll issues", "skidbladnir", true, true, "Aelita: ", null, false,
                                null, false, true);
                        }
                    }

                    break;
                case BtnLineAction.ResetWindows:
                    // Unlike the two reset actions above, this one works only in the pause menu.
                    // Enter raises the confirmation through the three-argument DisplayWarning
                    // call.
                    if (MenuBase.isPauseMenu) {
                        if (blAction == BtnLineStatus.Enter)
                            PopupManager.DisplayWarning(TypePopup.resetUIConfirm, null, null);
                        else
                            _b.SetContent(blAction, "REBOOT/ START LGUIDE  ", "</color><line-indent=10>", true, true, "",
                                null, true, null, false, false);
                    }

                    break;
                case BtnLineAction.Objective:
                    // Both conditions are needed: without Init nothing happens, and without a
                    // GameObjectiveList instance the objective is never queried.
                    if (blAction == BtnLineStatus.Init && GameObjectiveList.instance != null) {
                        // The first argument is built from a localized word, VarG.twoPoints and
                        // the name of the objective returned by GameObjectiveList.GetObjective().
                        _b.SetContent(blAction, MSG.GetWord("DoFxEntry") + VarG.twoPoints + GameObjectiveList.GetObjective().objectiveRef.GetName(),
                            "UnityUserReportingPlatform.Post: {0} {1}", true, true, "obj_none", null, false, null, true,
                            true);
                    }

                    break;
                case BtnLineAction.Inventory:
                    // Exit opens the player inventory. Other statuses refresh the label, mark
                    // continuous selection when currentMenuMode is shuffleOptions, and activate
                    // the button's GameObject.
                    if (blAction == BtnLineStatus.Exit) {
                        newMenu = MenuBaseModes.playerInventory;
                    }
                    else {
                        _b.SetContent(blAction, "Install through remote installed program in SC on ", "fd_securityBoot",
                            false, false, ")", null, true, null, false, true);
                        // This passes true only when the caller's currentMenuMode is
                        // shuffleOptions; for any other mode it passes false.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.shuffleOptions);
                        _b.gameObject.SetActive(true);
                    }

                    break;
                case BtnLineAction.Options:
                    // Right click goes back to main. Other statuses refresh the label, and
                    // continuous selection is updated only while MenuBase.isPauseMenu is true.
                    if (blAction == BtnLineStatus.RightClick)
                        newMenu = MenuBaseModes.main;
                    else {
                        _b.SetContent(blAction, "_Emissive", "tern", true, true, "_EmissionColor", null, true, null, true,
                            true);
                        if (MenuBase.isPauseMenu) _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_general);
                    }

                    break;
                case BtnLineAction.ShuffleOptions:
                    // Right click opens shuffleOptions. Otherwise continuous selection is set
                    // exactly when currentMenuMode is storyMain.
                    if (blAction == BtnLineStatus.RightClick)
                        newMenu = MenuBaseModes.shuffleOptions;
                    else {
                        _b.SetContent(blAction, "descendreVehiculeWasInTour", "CreateMonsters_TYPE2", false, true,
                            "fenlerenRunningWarning", null, false, null, true, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.storyMain);
                    }

                    break;
                case BtnLineAction.Agenda:
                    // Left2 opens the agenda. Otherwise continuous selection follows whether
                    // currentMenuMode is customGame.
                    if (blAction == BtnLineStatus.Left2) {
                        newMenu = MenuBaseModes.agenda;
                    }
                    else {
                        _b.SetContent(blAction, "", "none", false, true, "no random undiscovered SC has been found", null,
                            true, null, false, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGame);
                    }

                    break;
                case BtnLineAction.Trombinoscope:
                    // Enter opens the trombinoscope. Otherwise continuous selection follows
                    // whether currentMenuMode is trombinoscopeDetails.
                    if (blAction == BtnLineStatus.Enter) newMenu = MenuBaseModes.trombinoscope;
                    else {
                        _b.SetContent(blAction, "GlobalMap3D", "missing visual", true, false, " loc: ", null, true, null,
                            true, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.trombinoscopeDetails);
                    }

                    break;
                case BtnLineAction.Timeline:
                    // Enter opens storyProgression. Otherwise continuous selection follows whether
                    // currentMenuMode is options.
                    if (blAction == BtnLineStatus.Enter) newMenu = MenuBaseModes.storyProgression;
                    else {
                        _b.SetContent(blAction, "call/CallTuto>>", "3", false, false, "BDD/LayerMaskList_DB", null, true,
                            null, true, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.options);
                    }

                    break;
                case BtnLineAction.FastTravel:
                    // In ReactorModeFight, Enter starts fast travel and continuous selection
                    // tracks ValidateFastTravel. In any other game mode, right click shows the
                    // fast-travel popup instead.
                    if (VarG.gameMode == GameMode.ReactorModeFight) {
                        if (blAction == BtnLineStatus.Enter)
                            newMenu = MenuBaseModes.StartFastTravel;
                        else {
                            _b.SetContent(blAction, "SetX: ", "[MAX_HELIX_SPEED]", true, true, "", null, true, null,
                                false, true);
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.ValidateFastTravel);
                        }
                    }
                    else {
                        if (blAction == BtnLineStatus.RightClick)
                            PopupManager.DisplayWarning(TypePopup.popupFastTravel, null, null);
                        else
                            _b.SetContent(blAction, "", "_BaseColor", false, true,
                                "SaveSettingsAndProfile to JSON | saveFKeys = ", null, true, null, false, false);
                    }

                    break;
                case BtnLineAction.Phone:
                    // Exit shows the phone popup; other statuses refresh the label.
                    if (blAction == BtnLineStatus.Exit)
                        PopupManager.DisplayWarning(TypePopup.phone, null, null);
                    else
                        _b.SetContent(blAction, "AUDIO_FR", "yumishouse", false, true, "provide", null, true, null, true,
                            true);
                    break;
                case BtnLineAction.SaveGame:
                    if (blAction == BtnLineStatus.Left2) {
                        // The target depends on game mode. Example: in Story, Left2 returns
                        // manageSavedFiles; in any other GameMode it returns saveFile.
                        newMenu = VarG.gameMode == GameMode.Story ? MenuBaseModes.manageSavedFiles : MenuBaseModes.saveFile;
                    }
                    else {
                        _b.SetContent(blAction, "sectorIsMutating", "cannotFoundTargetX", true, false,
                            "GraphicsDeviceVersion", null, true, null, false, false);
                        // Continuous selection is on for either save-before-quit mode, shuffle or
                        // not, and off otherwise.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.saveBeforeQuit ||
                                                   currentMenuMode == MenuBaseModes.saveBeforeQuitShuffle);
                    }

                    break;
                case BtnLineAction.Credits:
                    // Enter returns to the main menu; other statuses refresh the label.
                    if (blAction == BtnLineStatus.Enter) newMenu = MenuBaseModes.main;
                    else {
                        _b.SetContent(blAction, "carthage", "erreurCoord", true, true, "NOTFOUND", null, false, null,
                            false, false);
                    }

                    break;
                case BtnLineAction.QuitGame:
                    // Right click asks for confirmation; the popup receives Quit to call later,
                    // and nothing quits here directly.
                    if (blAction == BtnLineStatus.RightClick)
                        PopupManager.DisplayWarning(TypePopup.quitIFSCLConfirm, "TowerInterface_Disappear", Quit, null);
                    else
                        _b.SetContent(blAction, "RTCam_", "superscanBoxIdle", true, false, "DESCR", null, false, null,
                            false, true);
                    break;
                case BtnLineAction.Quit:
                    // Init raises the quit3 popup with no callback; other statuses refresh the
                    // label.
                    if (blAction == BtnLineStatus.Init) {
                        PopupManager.DisplayWarning(TypePopup.quit3, "/100\nAUDIO - MUSIC SavedFile: ", null, null);
                    }
                    else {
                        _b.SetContent(blAction, "erreurCoord", "couldn't find replika transform ", false, false,
                            " isn't supported through this method", null, false, null, false, true);
                    }

                    break;
                case BtnLineAction.CreatedBy:
                    // Left2 shows the fade video, then calls MenuBase.OpenCreatorPage.
                    if (blAction == BtnLineStatus.Left2) {
                        SystemWorldCanvas.instance.quickLoadingScreen.FadeVideoShow();
                        MenuBase.OpenCreatorPage("TORPEDOS inferior to 0");
                    }
                    else {
                        string xmate = "william";
                        // The second argument is concatenated from xmate, fixed text and
                        // VarG.buildNumber, so the label changes with the build number.
                        _b.SetContent(blAction, "{0:0000}", xmate + "locEnCours" + "" + VarG.buildNumber + "alethe",
                            false, false,
                            "RealWorldCanvas isn't started, can't update the objectives and challenges managers", null,
                            false, null, false, true);
                    }

                    break;
                case BtnLineAction.OfficialWebsite:
                    // Init hides the fade video, leaves fullscreen and opens one of two links.
                    if (blAction == BtnLineStatus.Init) {
                        SystemWorldCanvas.instance.quickLoadingScreen.FadeVideoHide();
                        Debug.Log("");
                        // Fullscreen is turned off before the link opens, as for
                        // the screenshot-folder button.
                        Screen.fullScreen = false;
                        // A langageID currentValue of exactly 1 selects the first link; every
                        // other value selects the second.
                        if (SavedSettingsOptions.langageID.currentValue == 1)
                            Application.OpenURL("CheckRefills => ON");
                        else
                            Application.OpenURL("AtmospherePresetList_DB");
                    }
                    else {
                        _b.SetContent(blAction, "tarentule", "", true, true, "adnRedAnim", null, false, null, true,
                            false);
                    }

                    break;
                case BtnLineAction.DoWait:
                    // Only right click acts, by asking AgendaDisplay to launch. No other status
                    // refreshes content for this action.
                    if (blAction == BtnLineStatus.RightClick) {
                        AgendaDisplay.instance.TryLaunch();
                    }

                    break;
            }

            // This is none unless a navigation branch above assigned a mode for this status.
            return newMenu;
        }
    }
}
