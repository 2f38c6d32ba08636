/*
 * Resolves one menu button line for one input status: it plays a feedback sound, runs the action
 * or redraws the line's content, and returns the MenuBaseModes value the caller should switch to.
 * The sound is chosen first, only for a non-null, interactable button, and keyed on the button's
 * own enum. The action is chosen second, from either the button's enum or a forced enum. Most
 * cases react to one status (opening a popup, returning a mode, launching a URL or agenda) and
 * redraw the line through SetContent for every other status. Settings cases call ActionB and then
 * draw text by the setting's current value, and the method reads static state from MenuBase,
 * MenuBasePause, VarG and SavedSettingsOptions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.IO;

using IFSCL.Save;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Takes the button line, the status being resolved, the caller's menu mode and an optional
        /// forced enum. The currentMenuMode parameter is used only to decide SetSelected
        /// highlighting; the sound check further down reads the static MenuBase.currentMenuMode
        /// instead.
        /// </summary>
        public static MenuBaseModes ResolveButton(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode,
            BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Stays main unless a case assigns it, so draw-only calls and enums with no matching
            // case return main.
            MenuBaseModes _modeReturned = MenuBaseModes.main;

            // This guard covers only the sound; the action switch below runs whether or not the
            // button is interactable.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // lors d'un clique : SFX general
                if (blAction == BtnLineStatus.LeftClick)
                {
                    // The sound follows _b.enm, not the forced enum, so a forced action still
                    // plays the sound of the button that was clicked.
                    switch (_b.enm)
                    {
                        // These three tab-style entries share the tab sound played through the
                        // menu channel.
                        case BtnLineAction.DataSecurity:
                        case BtnLineAction.Inventory:
                        case BtnLineAction.PowerEmitter4I:

                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;

                        case BtnLineAction.Options:

                            // Inside the pause instance Options sounds like a tab; otherwise it
                            // plays the option-select sound through plain PlayOneShot.
                            if (MenuBasePause.pauseInstance)
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            else
                                BanqueSonore.PlayOneShot(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;

                        case BtnLineAction.CreatedBy:

                            BanqueSonore.PlayOneShot(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;

                        // The settings toggles and IdBased share the option-select sound; their
                        // value changes happen later through ActionB.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.CustomGameTooltips:
                        case BtnLineAction.ParenthesisMode:
                            BanqueSonore.PlayOneShot(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;

                        // This enum has no case in the action switch below, so a left click on it
                        // only plays this back sound and the method returns main.
                        case BtnLineAction.Difficulty2LegacyEmptySkinList:
                            if (MenuBasePause.pauseInstance)
                            {
                                // In the pause instance the back sound plays only when the static
                                // menu mode is none of these ten modes. For example, mode popup
                                // gives no sound, while mode main is not listed and plays it.
                                if (MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_difficulty
                                    && MenuBase.currentMenuMode != MenuBaseModes.trombinoscope
                                    && MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_overview
                                    && MenuBase.currentMenuMode != MenuBaseModes.credits
                                    && MenuBase.currentMenuMode != MenuBaseModes.popup
                                    && MenuBase.currentMenuMode != MenuBaseModes.none
                                    && MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_startup
                                    && MenuBase.currentMenuMode != MenuBaseModes.popup_Drop
                                    && MenuBase.currentMenuMode != MenuBaseModes.ModeSelection
                                    && MenuBase.currentMenuMode != MenuBaseModes.mapping
                                    )
                                    BanqueSonore.PlayOneShot(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                            else
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            break;

                        // Any other enum gets the generic select sound on left click.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.Init)
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
            }

            // forced action
            BtnLineAction btnToResolve = _b.enm;
            // The enum member whose underlying value is 0 means "not forced" and keeps the
            // button's own enum; any other value replaces it for the action switch only.
            if (_enmForced != 0)
                btnToResolve = _enmForced;

            // change menu mode, null /main by default 
            switch (btnToResolve)
            {

                #region QUITGAME_MENU_ONLY
                // Objective acts only on Init; when FindCurrentGameObjective returns null the line
                // is left as it was. Other statuses do nothing.
                case BtnLineAction.Objective:
                    if (blAction == BtnLineStatus.Init)
                    {
                        // The line text joins a translated word, VarG.twoPoints and the
                        // objective's translated reference.
                        GameObjective _objL = GameObjectiveList.FindCurrentGameObjective();
                        if (_objL != null)
                            _b.SetContent(blAction, MSG.GetWord("strCheckp") + VarG.twoPoints + _objL.objectiveRef.Trad(),
                                "close", false, false, "bipolarCoordinates", null, false, null, false, true);
                    }

                    break;


                // Fullscreen reads Screen.fullScreen in both branches, so the content drawn
                // matches the current window state.
                case BtnLineAction.Fullscreen:
                    if (blAction == BtnLineStatus.Init)
                    {
                        // On Init each branch writes Screen.fullScreen with the value it just
                        // tested, then draws the content for that state.
                        if (Screen.fullScreen == true)
                        {
                            Debug.Log("fx_SelectionRmap");

                            Screen.fullScreen = true;
                            _b.SetContent(blAction, "%", MSG.GetWord("ResetCountdown not yet supported for this type of item"),
                                true, false, "CombatScenePrefab", null, false, null, false, false);
                        }
                        else
                        {
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, ".", MSG.GetWord("BuildGUID"), false, true,
                                "elevatorMoving", null, true, null, true, false);
                        }
                    }

                    else
                    {
                        // For every status other than Init the state is only read, never written,
                        // and one of two texts is drawn.
                        if (Screen.fullScreen == true)
                        {
                            _b.SetContent(blAction, "Action_stopInterfaceAction",
                                MSG.GetWord("URL_workWithFloppy"), false, true, "_TargetOverV ", null, false, null, true, true);
                        }
                        else
                        {
                            _b.SetContent(blAction, "TODO 48X : DownloadFloorPlan - anim to DO",
                                MSG.GetWord("podOccupied"), false, true, "<mark=#F0000040><color=#FF8493>", null, false, null, false, true);
                        }
                    }

                    break;

                #region MAIN
                // QUITTER
                case BtnLineAction.Quit:
                    // Quit acts on LeftClick by opening a popup with no callback; every other
                    // status just redraws the line.
                    if (blAction == BtnLineStatus.LeftClick)
                        PopupManager.SetAndOpenPopup(TypePopup.sendToScanners, "attackInProgress", null, null);
                    else
                        _b.SetContent(blAction, "scanPasses", "cinemorphique_KADIC_TWILIGHT_BASE", true, true,
                            "Ch91", null, false, null, true, false);
                    break;
                #endregion

                #region OPTIONS
                // AUDIO
                case BtnLineAction.Audio:
                    // Audio, Display, Accessibility, Mapping and VmapSkid follow one pattern: Exit
                    // returns a mode and every other status redraws.
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.options_Audio;
                    else
                        _b.SetContent(blAction, "recap", "\n\n______\n______", true, false, "no", null, false, null, false, false);
                    break;

                // DISPLAY
                case BtnLineAction.Display:
                    // Exit here returns main, the same as the default, so for this entry only the
                    // redraw differs between statuses.
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.main;
                    else
                        _b.SetContent(blAction, "jumpPoint", "lgToSurface.count ", false, false,
                            "CarreauComplete", null, false, null, true, true);
                    break;
                // ACCESSIBILITY
                case BtnLineAction.Accessibility:
                    // Exit leads to trombinoscope rather than an options sub-mode.
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.trombinoscope;
                    else
                        _b.SetContent(blAction, "carteScan REMOVE DEVIRT LIST ", "FutureCity", true, true,
                            "CooldownWaitNextAssault STARTED", null, false, null, true, true);
                    break;

                // MAPPING
                case BtnLineAction.Mapping:
                    // Exit leads to shuffleOptions.
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.shuffleOptions;
                    else
                        _b.SetContent(blAction, "impoDiffvirtInProgress", "TryAdd GameObjective ", false, true,
                            "CancelRevirt procedure call", null, true, null, true, true);
                    break;

                // SHUFFLING MAP
                case BtnLineAction.VmapSkid:

                    // Exit leads to options_VmapSkid.
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.options_VmapSkid;
                    else
                        _b.SetContent(blAction, "accessDenied", "getMaterCode", false, true,
                            "waitingForCompilationConfirm", null, true, null, false, false);

                    break;
                #endregion

                case BtnLineAction.MacrocodeRulesExceptions:

                    // The pause menu and the other menu take different paths. In the pause menu,
                    // Exit opens an EditFloppy popup whose result goes to
                    // OnMacrocodeRulesPopupAction, and other statuses redraw through
                    // DrawMacrocodeRulesLine. Outside it, every status is handed to
                    // OpenMacrocodeRulesPage.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Exit)
                            PopupManager.SetAndOpenPopup(TypePopup.EditFloppy, "",
                                new PopupManager.PopupAction(OnMacrocodeRulesPopupAction), null);
                        else
                            DrawMacrocodeRulesLine(_b, blAction);
                    }

                    else
                        OpenMacrocodeRulesPage(_b, blAction);
                    break;
                #endregion

                #region ACCESSIBILITY

                // Settings cases share one shape: ActionB is given the setting object and flags,
                // then the switch reads currentValue afterwards. If ActionB changes the value, the
                // text drawn follows the new one.
                case BtnLineAction.BattleTimerSpeed:
                    _b.ActionB(blAction, SavedSettingsOptions.battleTimerSpeed, false, false, true, false, null, true, false);

                    // The setting's nom is the label for each of the four value branches.
                    string n = SavedSettingsOptions.battleTimerSpeed.nom;
                    // Values 0 to 3 each draw a text; any other value leaves only what ActionB
                    // did.
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                    {
                        case 0:
                            // Each value branch picks one of two texts by comparing VarG.langage
                            // with a fixed string literal.
                            if (VarG.langage == ": erreur le perso arrive dans la tour, coordonnées redirigées à l'exterieur de la tour")
                                _b.SetContent(blAction, n, MSG.GetWord("incorrectValue"), false, true, "wantSaveFKeys", null, true, null, true, false);
                            else
                                _b.SetContent(blAction, n, MSG.GetWord("no hub found at all"), true, true, "</size>", null, true, null, false, false);

                            break;

                        case 1:
                            if (VarG.langage == "fullRemote")
                                _b.SetContent(blAction, n,
                                    MSG.GetWord("2"), true, true, "TRYRemove itemRef", null, false, null, true, true);
                            else
                                _b.SetContent(blAction, n, MSG.GetWord("supercomputer"), true, false,
                                    "<color=orange>---------SET-tab ", null, false, null, false, true);

                            break;

                        case 2:
                            if (VarG.langage == "#f7547C20")
                                _b.SetContent(blAction, n,
                                    MSG.GetWord("cannotSaveWhileMacroEdit"), true, false, "kadic", null, true, null, false, false);
                            else
                                _b.SetContent(blAction, n, MSG.GetWord("waiting"), false, true, "potdecolle", null, false, null, false, true);

                            break;

                        case 3:
                            if (VarG.langage == "scannerUnavailable")
                                _b.SetContent(blAction, n,
                                    MSG.GetWord(" | "), true, true, "dispo pour aller harceler, sauf si exception carthage", null, true, null, false, false);
                            else
                                _b.SetContent(blAction, n,
                                    MSG.GetWord("will not reposition lyoko-bound-aelita because she's inside skid"),
                            true, false, "SUCCESS\n", null, true, null, false, true);

                            break;
                    }

                    break;

                case BtnLineAction.ParenthesisMode:

                    // ParenthesisMode draws content only for value 0; other values rely on ActionB
                    // alone.
                    _b.ActionB(blAction, SavedSettingsOptions.parenthesisMode, true, true, true, false, null, false, false);

                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:

                            _b.SetContent(blAction, "ManettePush", MSG.GetWord("1"), true, true,
                                "REMOVE DEVIRT LIST ", null, false, null, true, true);
                            break;
                    }

                    break;

                case BtnLineAction.CamShakeElevator:
                    // CamShakeElevator draws for values 0 and 1 only.
                    _b.ActionB(blAction, SavedSettingsOptions.camShakeElevator, false, true, false, false, null, true, true);

                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "", MSG.GetWord(""), false, true, "CreateMonsters_TYPE3", null, false, null, false, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, " ne va pas attaquer pas car occupé",
                                MSG.GetWord("CutsceneManager is already playing cutscene '"), false, true, "<color=grey>", null, false, null, false, true);
                            break;
                    }

                    break;

                case BtnLineAction.DisplayReadmeShallPauseGame:

                    // DisplayReadmeShallPauseGame draws content only for value 0.
                    _b.ActionB(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, false, false, true, null, false, true);

                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "SkidFenleren_08", MSG.GetWord("RAZbyFENLEREN_step04"),
                                true, false, "noItemToSpawn", null, true, null, false, true);

                            break;
                    }

                    break;


                case BtnLineAction.CustomGameTooltips:

                    // CustomGameTooltips draws for values 0 and 1.
                    _b.ActionB(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, true, true, false, null, false, false);

                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "//", MSG.GetWord("annexeCarteOpen"), false, true, "{0:P}", null, true, null, false, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "rmap", MSG.GetWord(""), false, true,
                                "Checking Appear points - none", null, false, null, true, true);
                            break;
                    }

                    break;
                #endregion


                #region MAIN
                // DIFFICULTY
                case BtnLineAction.Difficulty:
                    // ActionB works on SavedSettingsOptions.difficultyLevel, but the text is
                    // chosen from DifficultyManager.CurrentDifficultyLevel(). Levels 0 to 2 each
                    // draw, and level 1 also depends on VarG.langage.
                    _b.ActionB(blAction, SavedSettingsOptions.difficultyLevel, false, false, true, true, null, false, false);

                    switch (DifficultyManager.CurrentDifficultyLevel())
                    {
                        case 0:

                            _b.SetContent(blAction, "XanaSigleRotationSpeed",
                                MSG.GetWord("replikacarthage"), true, true, "arena", null, true, null, true, true);
                            break;
                        case 1:

                            if (VarG.langage == "Sequences/HoloscanSystem")
                                _b.SetContent(blAction, "sylph", MSG.GetWord("replikaMonsterSpot"),
                                    false, true, "alreadySyncingData", null, false, null, true, false);
                            else
                                _b.SetContent(blAction, "", MSG.GetWord("movebox"), false, true,
                                    "shouldn't go below 0 torpedoes", null, true, null, false, false);
                            break;
                        case 2:

                            _b.SetContent(blAction, "7",
                                MSG.GetWord("energieTourSend4"), false, false, "", null, true, null, true, true
                            );
                            break;
                    }

                    break;
                #endregion

                #region DATA SECURITY
                // OUVRIR DOSSIER CAPTURES
                case BtnLineAction.ScreenFolder:
                    // ScreenFolder acts on Init. It shows the quick loading screen, leaves
                    // fullscreen, creates the screenshot folder when it is missing and then opens
                    // it, so OpenURL always gets a folder that exists.
                    if (blAction == BtnLineStatus.Init)
                    {

                        SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                        Debug.Log("helpme");

                        Screen.fullScreen = false;
                        if (!Directory.Exists(VarG.screenshotPath))
                            Directory.CreateDirectory(VarG.screenshotPath);

                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else
                    {
                        // Other statuses draw one of two texts depending on whether the OS family
                        // is reported as Other.
                        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
                        {
                            _b.SetContent(blAction, "'", "go-away-bird", true, true,
                                "player", null, false, null, false, true);
                        }
                        else
                        {
                            _b.SetContent(blAction, "autopilot", "exit tower | direct=", false, false,
                                " at Y ", null, false, null, false, true);
                        }
                    }

                    break;

                case BtnLineAction.DataSecurity:
                    // DataSecurity does nothing in the pause menu, not even a redraw.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            // The loading screen uses the variant without timeout. The privacy URL
                            // fetch then reports back through MenuBase.OfferDPChoice on success or
                            // MenuBase.OnDPFailure on failure.
                            SystemWorldCanvas.instance.quickLoadingScreen.LaunchWithoutTimout();
                            DataPrivacy.FetchPrivacyUrl(MenuBase.OfferDPChoice, MenuBase.OnDPFailure);
                        }
                        else
                            _b.SetContent(blAction, "TowerInterface_Appear", "_Outline_Color_1", false, true,
                                "login", null, false, null, false, false);
                    }

                    break;

                // RESET SETTINGS
                case BtnLineAction.ResetOptions:
                    // ResetOptions is active only outside the pause menu; RightClick opens a popup
                    // with no callback.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                            PopupManager.SetAndOpenPopup(TypePopup.DefaultNormalRules, "taldalor", null, null);
                        else
                            _b.SetContent(blAction, "failedOperation", "", true, true, "overbike", null, true, null, true, false);
                    }

                    break;

                // RESET PROFILE
                case BtnLineAction.ResetProfile:
                    // ResetProfile is active only outside the pause menu. Exit opens its popup
                    // through the PlayWarning variant of SetAndOpenPopup.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Exit)
                            PopupManager.SetAndOpenPopupPlayWarning
                                (TypePopup.playStoryFirst, "Mmater", null, null);
                        else
                            _b.SetContent(blAction, "mastercode", " ", false, false, "prepare", null, true, null, true, true);
                    }

                    break;

                // RESET POPUP WINDOWS MEMORY
                case BtnLineAction.ResetWindows:
                    // Unlike the two reset entries above, ResetWindows is active only inside the
                    // pause menu. There Init opens a popup with null arguments.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Init)
                            PopupManager.OpenPopup(null, null);
                        else
                            _b.SetContent(blAction, "", "Sector not found in lyoko3D miniature", true, true,
                                "redimensionneIndispo", null, false, null, true, false);
                    }

                    break;
                    #endregion

                // Inventory returns main on LeftClick, the same as the default. Other statuses
                // redraw, highlight the line when the caller's mode is inventory, and make sure
                // the line's GameObject is active.
                case BtnLineAction.Inventory:
                    if (blAction == BtnLineStatus.LeftClick)
                        _modeReturned = MenuBaseModes.main;
                    else
                    {
                        _b.SetContent(blAction, ": ", "sparrow", false, false,
                            "PRE_LOAD - List StoryConstantList", null, false, null, true, true);
                        _b.SetSelected(currentMenuMode == MenuBaseModes.inventory);
                        _b.gameObject.SetActive(true);
                    }

                    break;

                // Options returns none on Exit, while its selection highlight is applied only in
                // the pause menu.
                case BtnLineAction.Options:
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.none;
                    else
                    {
                        _b.SetContent(blAction, "loop", "garage skid exists, so we dock the skid back to it", false, false,
                            " ", null, false, null, true, true);
                        if (MenuBase.isPauseMenu)
                            _b.SetSelected(currentMenuMode == MenuBaseModes.customGameConfig_startup);
                    }

                    break;

                // ShuffleOptions returns none on RightClick and is highlighted while the caller's
                // mode is storyMain.
                case BtnLineAction.ShuffleOptions:
                    if (blAction == BtnLineStatus.RightClick)
                        _modeReturned = MenuBaseModes.none;
                    else
                    {
                        _b.SetContent(blAction, "overviewMode", "blocChute", true, true,
                            "vcam_FPS_CAM", null, true, null, true, false);
                        _b.SetSelected(currentMenuMode == MenuBaseModes.storyMain);
                    }

                    break;

                // Agenda returns agenda on Init and is highlighted while the caller's mode is
                // agendaOverview.
                case BtnLineAction.Agenda:
                    if (blAction == BtnLineStatus.Init)
                        _modeReturned = MenuBaseModes.agenda;
                    else
                    {
                        _b.SetContent(blAction, "</color>", "- wait for confirm -", true, false,
                            "Hopper devrait avoir la capacité vol à son Initialisation", null, true, null, true, true);
                        _b.SetSelected(currentMenuMode == MenuBaseModes.agendaOverview);
                    }

                    break;

                // Trombinoscope returns its detail mode on Exit and is highlighted in its overview
                // mode.
                case BtnLineAction.Trombinoscope:
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.trombinoscope_Detail;
                    else
                    {
                        _b.SetContent(blAction, "_MainColor", "shellNotConnected", true, false,
                            " seconds ago</size>", null, false, null, false, true);
                        _b.SetSelected(currentMenuMode == MenuBaseModes.trombinoscope_Overview);
                    }

                    break;

                // Timeline returns timeline on Exit and is highlighted in timeline_Overview.
                case BtnLineAction.Timeline:
                    if (blAction == BtnLineStatus.Exit)
                        _modeReturned = MenuBaseModes.timeline;
                    else
                    {
                        _b.SetContent(blAction, "meduse", "", false, false, "IN DESTRUCTION", null, true, null, false, true);
                        _b.SetSelected(currentMenuMode == MenuBaseModes.timeline_Overview);
                    }

                    break;

                case BtnLineAction.FastTravel:
                    // FastTravel depends on the game mode. In Custom mode Enter returns fastTravel
                    // and other statuses draw and highlight. In any other mode Exit opens the
                    // FastTravelUnavailable popup and other statuses draw a different text without
                    // highlighting. For example, Enter outside Custom mode draws the line and
                    // returns main.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        if (blAction == BtnLineStatus.Enter)
                            _modeReturned = MenuBaseModes.fastTravel;
                        else
                        {
                            _b.SetContent(blAction, "  hourEnergyValue= ", "keyboardInput_Up", true, false,
                                "GENERATE NEW TIME MARKER xanaIsAttacking", null, false, null, true, false);
                            _b.SetSelected(currentMenuMode == MenuBaseModes.fastTravel_Overview);
                        }
                    }
                    else if (blAction == BtnLineStatus.Exit)
                        PopupManager.OpenPopupOfType(TypePopup.FastTravelUnavailable, null, null);
                    else
                        _b.SetContent(blAction, "type", "adnBlueAnim", true, false, "quality", null, false, null, false, true);

                    break;

                case BtnLineAction.Phone:
                    // Phone opens a popup with null arguments on Init and otherwise redraws.
                    if (blAction == BtnLineStatus.Init)
                        PopupManager.OpenPopup(null, null);
                    else
                        _b.SetContent(blAction, "gameOver_pylon", "tsuperscan", true, false,
                            " MoveRotateToDuel", null, true, null, false, false);

                    break;

                case BtnLineAction.SaveGame:
                    // SaveGame on Init returns the mode for the current game type: Story gives
                    // saveGame_Story, and every other mode gives saveGame_Custom.
                    if (blAction == BtnLineStatus.Init)
                        _modeReturned = VarG.gameMode == GameMode.Story
                            ? MenuBaseModes.saveGame_Story
                            : MenuBaseModes.saveGame_Custom;
                    else
                    {
                        _b.SetContent(blAction, "clothesS4", " - clearShots.ChildCameras.Length is equal to 0", true, true,
                            "{0:000000}", null, true, null, true, true);
                        // The save line is highlighted when the caller's mode is either display or
                        // customGameConfig_overview.
                        _b.SetSelected(currentMenuMode == MenuBaseModes.display
                            || currentMenuMode == MenuBaseModes.customGameConfig_overview);
                    }

                    break;

                case BtnLineAction.Credits:
                    // Credits returns creditsScroll on Enter.
                    if (blAction == BtnLineStatus.Enter)
                        _modeReturned = MenuBaseModes.creditsScroll;
                    else
                        _b.SetContent(blAction, "", ".json", true, false, "...", null, false, null, false, true);

                    break;

                case BtnLineAction.QuitGame:
                    // QuitGame opens a popup on LeftClick, and its confirmation is handled by
                    // OnQuitGameConfirmed rather than here.
                    if (blAction == BtnLineStatus.LeftClick)
                        PopupManager.SetAndOpenPopup(TypePopup.gameOverOfferDefXana,
                            "\n<color=orange> - NoContextMusic DISABLED -</color> ",
                            new PopupManager.PopupAction(OnQuitGameConfirmed), null);
                    else
                        _b.SetContent(blAction, "', cannot play 'EMPTY CUTSCENE' (eventCaller=", "UpdateArmsAndAxis_LockStatus",
                            false, true, "dellarobbia", null, false, null, false, true);

                    break;

                case BtnLineAction.CreatedBy:
                    // CreatedBy on Enter shows the loading screen and passes a fixed string to
                    // MenuBase.OpenLink. Its other text appends VarG.buildNumber.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.Launch();
                        MenuBase.OpenLink("territoireIndispoVirt");
                    }
                    else
                        _b.SetContent(blAction, "_ColorCurrent", "xanafied" + "blocNeedsMission" + VarG.buildNumber,
                            false, false, "query_FifthSector_Co", null, false, null, false, true);

                    break;

                case BtnLineAction.OfficialWebsite:
                    // OfficialWebsite on Enter shows the loading screen and leaves fullscreen
                    // before opening a URL. It picks between two fixed strings according to
                    // whether langageID.currentValue is 1.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                        Debug.Log("RealPlayer");

                        Screen.fullScreen = false;
                        if (SavedSettingsOptions.langageID.currentValue == 1)
                            Application.OpenURL("TransLG_scanIdle");
                        else
                            Application.OpenURL("player repositioned after cutscene: ");
                    }
                    else
                        _b.SetContent(blAction, "stop order of ", "setFolderType ", true, true,
                            "Fx_Transporter_Prefab", null, true, null, true, true);

                    break;

                case BtnLineAction.DoWait:
                    // DoWait only calls AgendaDisplay.instance.TryLaunch on Init and never redraws
                    // its line.
                    if (blAction == BtnLineStatus.Init)
                        AgendaDisplay.instance.TryLaunch();

                    break;
            }

            // return the menu mode to switch to (main if unchanged)
            return _modeReturned;
        }
    }
}
