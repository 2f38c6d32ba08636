/*
 * Handles one event on a menu button row in two independent stages and returns the menu mode the
 * caller should switch to. The first stage runs only for a non-null, interactable button: it plays
 * a feedback sound, chosen from the button's own action on a left click and a single fixed sound
 * on Init, and plays nothing for any other status. The second stage settles the effective action,
 * which a forced value may override, and dispatches on it: a navigation row returns a new mode for
 * one specific status and otherwise rewrites its label with SetContent, while an option row calls
 * SetOptionSlot and then picks its label from the saved option's current value. A ButtonContext
 * captures the button and status so that a popup callback can render the macrocode rules later
 * with the same arguments.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IFSCL.Save;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Returns MenuBaseModes.main unless a case assigns another mode, so callers get main both
        /// for plain label refreshes and for actions such as popups or scene loads. The status that
        /// triggers navigation differs per action (Exit, Enter, LeftClick, MiddleClick or
        /// RightClick), so a row's label refresh and its activation come from different blAction
        /// values passed to this same method.
        /// </summary>
        public static MenuBaseModes ExecuteAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Holds _b and blAction in an object so that PopupManager can call back into
            // OnMacrocodeWarningClosed after the warning closes and still render the same button
            // with the same status.
            ButtonContext context = new ButtonContext();
            context._b = _b;
            context.blAction = blAction;
            // Default result for every path that does not assign a mode, including all option rows
            // and label-only refreshes.
            MenuBaseModes menuMode = MenuBaseModes.main;
            // Only this sound stage is gated on interactability; the dispatch switch further down
            // runs whatever the Button state is.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Sound depends on the status: LeftClick picks a sound by action, Init always
                // plays the decrease sound, and Exit, Enter, RightClick, MiddleClick and None play
                // nothing here.
                if (blAction == BtnLineStatus.LeftClick)
                {
                    // This switch reads _b.enm, never _enmForced, so a forced action still sounds
                    // like the button's own action. Example: with _b.enm = Audio and _enmForced =
                    // Credits, a LeftClick plays sonMenuBtnSelect here, while the dispatch below
                    // runs the Credits case and returns MenuBaseModes.credits.
                    switch (_b.enm)
                    {
                        // Tab-style rows (inventory and the fast-access rows) share the tab sound.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.FastPOD:
                        case BtnLineAction.FastSoftware:
                        case BtnLineAction.FastGuide:
                        case BtnLineAction.FastUpgrades:
                        case BtnLineAction.FastThematicals:
                        case BtnLineAction.FastEarth:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        // Rows that select an option value or a save slot use the option-select
                        // sound.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.SaveGame:
                        case BtnLineAction.DifficultyLevel:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Agenda:
                        case BtnLineAction.Owner:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // The Options row sounds like a tab while the pause menu instance exists,
                        // and like an option selection from the main menu.
                        case BtnLineAction.Options:
                            if (MenuBasePause.pauseInstance)
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            }
                            break;
                        // Custom-game configuration rows share one selection sound.
                        case BtnLineAction.Timeline:
                        case BtnLineAction.FastTravel:
                        case BtnLineAction.FastBonus:
                        case BtnLineAction.FastIndependantGame:
                        case BtnLineAction.FastCaptives:
                        case BtnLineAction.ParenthesisMode:
                        case BtnLineAction.Phone:
                        case BtnLineAction.ShuffleOptions:
                        case BtnLineAction.BattleTimerSpeed:
                        case BtnLineAction.CustomGameTooltips:
                        case BtnLineAction.CamShakeElevator:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        case BtnLineAction.Audio:
                        case BtnLineAction.Mapping:
                        case BtnLineAction.VmapSkid:
                        case BtnLineAction.Display:
                        case BtnLineAction.Accessibility:
                        case BtnLineAction.Tuto:
                        case BtnLineAction.QuitGame:
                        case BtnLineAction.Credits:
                        case BtnLineAction.MacrocodeRulesExceptions:
                        case BtnLineAction.OfficialWebsite:
                        case BtnLineAction.Trombinoscope:
                        // The default label sits in this group, so any action without its own
                        // case, the ones listed here included, plays the generic select sound.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                        // Getback outside the pause menu always plays the back sound. Inside it,
                        // the sound is suppressed for the modes listed below and played for any
                        // other mode; for example, with MenuBase.currentMenuMode = audioOptions
                        // the back sound plays, and with options it does not.
                        case BtnLineAction.Getback:
                            if (MenuBasePause.pauseInstance)
                            {
                                // This reads the static MenuBase.currentMenuMode, not the
                                // currentMenuMode parameter; the two can differ if the caller
                                // passes something else.
                                if (MenuBase.currentMenuMode == MenuBaseModes.pause ||
                                    MenuBase.currentMenuMode == MenuBaseModes.pauseConfirmation ||
                                    MenuBase.currentMenuMode == MenuBaseModes.loadingWaitWindow ||
                                    MenuBase.currentMenuMode == MenuBaseModes.pause ||
                                    MenuBase.currentMenuMode == MenuBaseModes.main ||
                                    MenuBase.currentMenuMode == MenuBaseModes.options ||
                                    MenuBase.currentMenuMode == MenuBaseModes.customGameOptions ||
                                    MenuBase.currentMenuMode == MenuBaseModes.customGameOptionsConfirmation ||
                                    MenuBase.currentMenuMode == MenuBaseModes.loadingScreen ||
                                    MenuBase.currentMenuMode == MenuBaseModes.none)
                                    break;
                                else
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                            else

                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            // Reached after the back sound; the suppressed branch above leaves the
                            // switch through its own break.
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.Init)
                {
                    // Init plays the decrease sound for every action, whatever _b.enm is.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }
            // The button's own action is used when the caller passes BtnLineAction.None or the
            // IdBased default. Any other value replaces it, so the switch below then acts on the
            // forced value instead of _b.enm.
            BtnLineAction enmAssigned = _b.enm;
            if (_enmForced != BtnLineAction.None && _enmForced != BtnLineAction.IdBased)
            {
                enmAssigned = _enmForced;
            }
            // Each case below handles every status for one action; statuses a case does not test
            // fall into its else branch, which only refreshes the row's text.
            switch (enmAssigned)
            {
                // Exit toggles the window state and labels the row with the new state; any other
                // status only labels the current state without changing it.
                case BtnLineAction.Fullscreen:
                    if (blAction == BtnLineStatus.Exit)
                    {
                        // Example: while windowed, Exit sets fullScreen to true and writes the
                        // label variant whose boolean arguments are true; a second Exit takes the
                        // else branch and restores windowed mode.
                        if (Screen.fullScreen == false)
                        {
                            Debug.Log("VolumeSfx");
                            Screen.fullScreen = true;

                            _b.SetContent(blAction, "\n<line-indent=58>", MSG.GetWord("toile déjà complétée, on peux donc la vider"), true, true, "fr", null, true, null, true, false);
                        }
                        else
                        {
                            Screen.fullScreen = false;

                            _b.SetContent(blAction, "fallback to default tab", MSG.GetWord("elevator"), false, true, "crd", null, false, null, false, false);
                        }
                    }
                    else
                    {
                        // Unlike the Exit branch, this reads Screen.fullScreen without writing it,
                        // so hovering or refreshing the row never changes the display mode.
                        if (Screen.fullScreen)
                        {
                            _b.SetContent(blAction, "Crypto3D", MSG.GetWord(""), true, true, "youcanCountDefault", null, true, null, true, false);
                        }
                        else
                        {
                            _b.SetContent(blAction, "ProcessFrame ", MSG.GetWord("bloqueEntreMonde"), false, false, " on OS ", null, true, null, false, true);
                        }
                    }
                    break;
                //SOUND VOLUME
                case BtnLineAction.Audio:
                    // Exit opens the audio options; every other status rewrites the label with
                    // fixed strings.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        menuMode = MenuBaseModes.audioOptions;
                    }
                    else
                    {
                        _b.SetContent(blAction, "\nvirtual laws passed...OK", "incorrectValue", false, false, ">>", null, true, null, false, false);
                    }
                    break;
                case BtnLineAction.Display:
                    // Exit here returns shuffleOptions, not a display-specific mode.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        menuMode = MenuBaseModes.shuffleOptions;
                    }
                    else
                    {
                        _b.SetContent(blAction, "aiuto", "y", false, false, "tragopan", null, false, null, false, true);
                    }
                    break;
                //ACCESSIBILITY
                case BtnLineAction.Accessibility:
                    // This row navigates on Enter rather than on a click, so moving onto it
                    // already returns accessibilityOptions to the caller.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        menuMode = MenuBaseModes.accessibilityOptions;
                    }
                    else
                    {
                        _b.SetContent(blAction, "linkToSkidLostClone", " turned to XanaAI", false, true, "SetMaterCodeModel - costume: ", null, false, null, true, false);
                    }
                    break;
                case BtnLineAction.Mapping:
                    // Only MiddleClick navigates; LeftClick and RightClick fall to the label
                    // refresh.
                    if (blAction == BtnLineStatus.MiddleClick)
                    {
                        menuMode = MenuBaseModes.customGameConfig_general;
                    }
                    else
                    {
                        _b.SetContent(blAction, "Turn", "-", true, true, "TOWERINTERFACE", null, true, null, true, false);
                    }
                    break;
                case BtnLineAction.VmapSkid:
                    // LeftClick returns customGameConfig_startup, the same mode ShuffleOptions
                    // returns on RightClick.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        menuMode = MenuBaseModes.customGameConfig_startup;
                    }
                    else
                    {
                        _b.SetContent(blAction, "OnAnmHideComplete", " CANCELLED because chances are too low", true, false, "incorrectValue", null, false, null, false, false);
                    }
                    break;

                // MACROCODE RULES EXCEPTIONS
                case BtnLineAction.MacrocodeRulesExceptions:
                    // From the pause menu, Enter first shows a warning, and the rules are shown
                    // only when that popup's close callback calls OnMacrocodeWarningClosed; other
                    // statuses render the option slot directly. From the main menu,
                    // ShowMacrocodeRules runs for every status.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            // The callback is bound to this call's context, so the later
                            // ShowMacrocodeRules uses the _b and blAction captured here, not the
                            // values of any later call.
                            PopupManager.DisplayWarning(TypePopup.MacrorulesExceptionsWarning, "incorrectValue", new PopupManager.PopupAction(context.OnMacrocodeWarningClosed), null);
                        }
                        else
                        {
                            context.ShowMacrocodeRulesInPause();
                        }
                    }
                    else
                    {
                        context.ShowMacrocodeRules();
                    }
                    break;
                case BtnLineAction.BattleTimerSpeed:
                    {
                        // SetOptionSlot runs before currentValue is read, so the label below
                        // reflects the option's value after that call has handled this status.
                        _b.SetOptionSlot(blAction, SavedSettingsOptions.battleTimerSpeed, false, true, true, false, null, false, false);
                        string optionName1 = SavedSettingsOptions.battleTimerSpeed.nom;
                        // Values 0 to 3 each have a label; any other value leaves the row as
                        // SetOptionSlot left it, with no SetContent call.
                        switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                        {
                            case 0:
                                // Each value picks between two label variants by comparing
                                // VarG.langage with a fixed string; the option name passed as the
                                // first argument is the same in both.
                                if (VarG.langage == " ")
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord(" "), true, false, "SetupFirstAttack - TimeManager.ABSTRACT_TIME_day: ", null, true, null, true, false);
                                }
                                else
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord("tower couldn't be found on direct virt fromLyokoTeam value"), true, false, "", null, false, null, false, true);
                                }
                                break;
                            case 1:
                                // As for value 0, only the comparison decides the variant; both
                                // branches keep optionName1 as the title.
                                if (VarG.langage == "")
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord(""), false, true, " cannot receive dnaState of type ", null, true, null, true, true);
                                }
                                else
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord(""), false, true, "", null, false, null, true, true);
                                }
                                break;
                            case 2:
                                if (VarG.langage == "exception 2 ")
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord("navskidY"), false, true, "error finding storyConstant of ID ", null, true, null, false, false);
                                }
                                else
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord(""), false, true, "", null, true, null, false, true);
                                }
                                break;
                            case 3:
                                if (VarG.langage == "OnCloseDoorEnded // isShutter:")
                                {
                                    // The multi-line verbatim literal is passed whole as one
                                    // SetContent argument; its line breaks are part of the value.
                                    _b.SetContent(blAction, optionName1, MSG.GetWord(" hasn't been set properly when previously sent to front"), true, false, @"
*************************************loadfile**************************************
parameters :.FIXNUM = 9 # TRY CATCH QUANTUM FILES.BRAINWASH = 5000 x km activity # start brainwash tests
#savec memory user
start memory saving 3 # lyoko-warriors fixing on lyoko
start memory saving 1 # aelita materialization code
void connu (trytest)[
if self
activity < 15.try fix().else if self.activity = 100.continue().end.]
#**************************************
*************************.*******.#only before timeline activity.************", null, true, null, true, true);

                                }
                                else
                                {
                                    _b.SetContent(blAction, optionName1, MSG.GetWord("y"), false, true, "OnBehaviourPlay", null, false, null, false, false);
                                }
                                break;
                        }
                        // Ends the outer BattleTimerSpeed case; the break at the end of each value
                        // only leaves the inner switch.
                        break;
                    }
                case BtnLineAction.ParenthesisMode:
                    {
                        // Same slot-then-label pattern as BattleTimerSpeed, with only values 0 and
                        // 1 labelled; any other value leaves the row as SetOptionSlot left it.
                        _b.SetOptionSlot(blAction, SavedSettingsOptions.parenthesisMode, false, true, false, false, null, false, false);
                        switch (SavedSettingsOptions.parenthesisMode.currentValue)
                        {
                            case 0:
                                _b.SetContent(blAction, "close", MSG.GetWord("linkedLGuide.GetClosestHubSea(true) = "), true, false, "call/CallTuto>>", null, true, null, false, false);
                                break;
                            case 1:
                                _b.SetContent(blAction, "clothesRegular", MSG.GetWord("application/json"), true, true, "REBOOT/ OnStarted", null, true, null, true, false);
                                break;
                        }
                        break;
                    }
                case BtnLineAction.CamShakeElevator:
                    {
                        // This slot call passes true for more of its boolean flags than the
                        // ParenthesisMode call; only values 0 and 1 get a label.
                        _b.SetOptionSlot(blAction, SavedSettingsOptions.camShakeElevator, true, true, true, true, null, true, false);
                        switch (SavedSettingsOptions.camShakeElevator.currentValue)
                        {
                            case 0:
                                _b.SetContent(blAction, "[X]", MSG.GetWord("linkToSkidLost_DematerX"), false, false, "WaitLoad: skinnedMeshes", null, true, null, true, true);
                                break;
                            case 1:
                                _b.SetContent(blAction, "BitmapContent/Spritesheet/help_backgrounds", MSG.GetWord("error setting text about unload ended ?"), false, true, "SET CLASSSUBS", null, false, null, true, true);
                                break;
                        }
                        break;
                    }
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    {
                        // A two-value option: 0 and 1 each get a fixed label, and the language is
                        // not checked.
                        _b.SetOptionSlot(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, false, true, null, true, true);
                        switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                        {
                            case 0:
                                _b.SetContent(blAction, "L", MSG.GetWord(@"
integer, dimension(block_size) :: data_block! Original data block"), false, true, "HIDE TPS FEEDBACK", null, false, null, false, false);
                                break;
                            case 1:
                                _b.SetContent(blAction, "TRY SKIP ", MSG.GetWord("5"), false, false, "keyboardInput_Up", null, true, null, false, true);
                                break;
                        }
                        break;
                    }
                case BtnLineAction.CustomGameTooltips:
                    {
                        // Two-value toggle; the label for 0 and for 1 differ in SetContent's
                        // boolean flags as well as in text.
                        _b.SetOptionSlot(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, true, false, false, null, false, true);
                        switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                        {
                            case 0:
                                _b.SetContent(blAction, ")", MSG.GetWord("object found"), false, false, "flowerpecker", null, false, null, true, true);
                                break;
                            case 1:
                                _b.SetContent(blAction, " | ", MSG.GetWord("recapPanelsVisible"), false, true, "load started: ResultsScene", null, true, null, false, false);
                                break;
                        }
                        break;
                    }
                case BtnLineAction.Difficulty:
                    {
                        // The slot is bound to the saved difficultyLevel option, but the label
                        // below is chosen from DifficultyManager.GetDifficultyLevel(), so the two
                        // stay consistent only while that manager reports the saved value.
                        _b.SetOptionSlot(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, true, null, false, false);
                        // Levels 0 to 2 are labelled, and only level 1 checks the language; any
                        // other level leaves the row as SetOptionSlot left it.
                        switch (DifficultyManager.GetDifficultyLevel())
                        {
                            case 0:
                                _b.SetContent(blAction, "_BlueShiftY", MSG.GetWord(""), true, false, "IN DESTRUCTION", null, true, null, true, false);
                                break;
                            case 1:
                                if (VarG.langage == "")
                                {
                                    _b.SetContent(blAction, "tmonoscan", MSG.GetWord("aelita"), true, false, "notEnoughEnergy", null, false, null, false, false);
                                }
                                else
                                {
                                    _b.SetContent(blAction, "", MSG.GetWord("| all item count = "), true, false, "", null, false, null, true, true);
                                }
                                break;
                            case 2:
                                _b.SetContent(blAction, "ExpiresOn cannot be set on the client side. The value provided was discarded.", MSG.GetWord("monal"), true, true, "unload ", null, false, null, true, true);
                                break;
                        }
                        break;
                    }
                case BtnLineAction.ScreenFolder:
                    // MiddleClick shows the quick loading screen, drops fullscreen, creates the
                    // screenshot directory if it does not exist yet and then asks the OS to open
                    // that path.
                    if (blAction == BtnLineStatus.MiddleClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.On();

                        Debug.Log("scanCamAlphaAnim");
                        Screen.fullScreen = false;
                        // Creating the folder first means OpenURL always receives an existing
                        // directory, even before the first screenshot has been saved.
                        if (Directory.Exists(VarG.screenshotPath) == false)
                        {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }
                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else
                    {
                        // The label differs when Unity reports the OS family as Other versus
                        // Windows, macOS or Linux.
                        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
                        {
                            _b.SetContent(blAction, "_EmissionColor", "Call End", true, true, "StopRepairAllModules", null, false, null, false, false);
                        }
                        else
                        {
                            _b.SetContent(blAction, "bipolarEntrance ", "Call Shop Sequence", false, false, "scannerDamaged", null, true, null, false, false);
                        }
                    }
                    break;
                case BtnLineAction.DataSecurity:
                    // In the pause menu this row does nothing at all, neither navigation nor label
                    // refresh.
                    if (MenuBase.isPauseMenu == false)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Off();

                            // The privacy URL is fetched asynchronously, and MenuBase.OnSuccess or
                            // MenuBase.OnError handles the result; this method returns main at
                            // once without waiting.
                            UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(MenuBase.OnSuccess, MenuBase.OnError);
                        }
                        else
                        {
                            _b.SetContent(blAction, "TORPEDOS inferior to 0", "params_default.json", false, true, "MenuScene", null, true, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.ResetOptions:
                    // Main menu only. LeftClick opens the erase-preferences warning with no
                    // callbacks attached, so this method itself erases nothing.
                    if (MenuBase.isPauseMenu == false)
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            PopupManager.DisplayWarning(TypePopup.erasePlayerPreferencesWarning, "order ", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, " inTowerRoom now", "crd", false, false, "allocate", null, true, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.ResetProfile:
                    if (MenuBase.isPauseMenu == false)
                    {
                        // The destructive profile warning opens on RightClick rather than
                        // LeftClick; other statuses only refresh the label.
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.DisplayWarning(TypePopup.erasePlayerDataWarning, "cannot translate nested monster", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "save", "name", true, false, "quitter", null, true, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.ResetWindows:
                    // The reverse of the reset rows above: this row only acts inside the pause
                    // menu, where Exit opens the reset-windows warning.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            PopupManager.DisplayResetWindowsWarning(null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "<img>", "' | UNKNOWN UNIT", false, true, ",", null, false, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.Objective:
                    // Only a None status refreshes this row, and only when an objective is active;
                    // with no current objective the row text is left as it was.
                    if (blAction == BtnLineStatus.None)
                    {
                        if (GameObjectiveList.GetCurrentObjective() != null)
                        {
                            // The label joins a translated prefix, VarG.twoPoints and the
                            // objective's name; GetCurrentObjective is evaluated again here after
                            // the null check.
                            _b.SetContent(blAction, MSG.GetWord(" || parent = ") + VarG.twoPoints + GameObjectiveList.GetCurrentObjective().objectiveRef.GetName(), "transLG SET NULL (SCAN look)", true, false, "Physics.Simulate", null, false, null, false, false);
                        }
                    }
                    break;
                case BtnLineAction.Inventory:
                    // RightClick opens the inventory command mode; other statuses refresh the
                    // label, mark the folder as open when the caller's currentMenuMode is
                    // inventory, and force the row visible.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        menuMode = MenuBaseModes.inventoryCommands;
                    }
                    else
                    {
                        _b.SetContent(blAction, "unload scene links not yet supported", "imHeadingToX", false, false, "DROPDOWN OPTIONVALUE: ", null, false, null, false, false);
                        // This and the other folder updates below read the currentMenuMode
                        // parameter, not MenuBase.currentMenuMode.
                        _b.UpdateFolderInventoryScroll(currentMenuMode == MenuBaseModes.inventory);
                        _b.gameObject.SetActive(true);
                    }
                    break;
                case BtnLineAction.Options:
                    // Enter returns MenuBaseModes.none; on other statuses the folder state is
                    // updated only in the pause menu, where it counts as open while the mode is
                    // none.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        menuMode = MenuBaseModes.none;
                    }
                    else
                    {
                        _b.SetContent(blAction, "territoire optim startGeneration", "1000-00-00", true, true, "memoryBrainGaugeIdle", null, false, null, false, true);
                        if (MenuBase.isPauseMenu)
                        {
                            _b.UpdateFolderOption(currentMenuMode == MenuBaseModes.none);
                        }
                    }
                    break;
                case BtnLineAction.ShuffleOptions:
                    // RightClick returns customGameConfig_startup; otherwise the main-menu folder
                    // shows as open while the caller reports the main mode.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        menuMode = MenuBaseModes.customGameConfig_startup;
                    }
                    else
                    {
                        _b.SetContent(blAction, " objectif_RealGuide_AlternatifAtteint: ", "TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active", true, false, ">>>>>>>TargetAnyEnemy", null, false, null, true, false);
                        _b.UpdateFolderMainMenu(currentMenuMode == MenuBaseModes.main);
                    }
                    break;
                case BtnLineAction.Agenda:
                    // LeftClick opens the agenda, but the folder is shown as open only for
                    // agendaDay, not for agenda itself.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        menuMode = MenuBaseModes.agenda;
                    }
                    else
                    {
                        _b.SetContent(blAction, "Task_LOAD - CodeGlyphsIcons COMPLETE: ", "", false, true, "", null, false, null, true, false);
                        _b.UpdateFolderAgenda(currentMenuMode == MenuBaseModes.agendaDay);
                    }
                    break;
                case BtnLineAction.Trombinoscope:
                    // MiddleClick opens the trombinoscope, while the folder open state is tied to
                    // saveCustomGame.
                    if (blAction == BtnLineStatus.MiddleClick)
                    {
                        menuMode = MenuBaseModes.trombinoscope;
                    }
                    else
                    {
                        _b.SetContent(blAction, "UHDidle", "_LoaderPos", true, true, "fullscreen", null, false, null, false, true);
                        _b.UpdateFolderTrombinoscope(currentMenuMode == MenuBaseModes.saveCustomGame);
                    }
                    break;
                case BtnLineAction.Timeline:
                    // Exit returns customGameConfig; the timeline folder shows as open while the
                    // mode is characters5.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        menuMode = MenuBaseModes.customGameConfig;
                    }
                    else
                    {
                        _b.SetContent(blAction, "succeded", ": SIMONE - ", true, true, "codeGlyph_", null, false, null, true, false);
                        _b.UpdateFolderCharTimeline(currentMenuMode == MenuBaseModes.characters5);
                    }
                    break;
                case BtnLineAction.FastTravel:
                    // Only custom games can navigate from this row. In any other game mode, Init
                    // shows the popup that says the story does not exist, and every other status
                    // only relabels the row.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        if (blAction == BtnLineStatus.MiddleClick)
                        {
                            menuMode = MenuBaseModes.fastTravelList;
                        }
                        else
                        {
                            _b.SetContent(blAction, "storyModeCarthage", "UNKNOWN DATA", false, false, "RecastGraph_earthfactory", null, false, null, true, true);
                            // Keeps the row in its continuous-selected state while its
                            // confirmation mode is open.
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.fastTravelConfirmation);
                        }
                    }
                    else if (blAction == BtnLineStatus.Init)
                    {
                        PopupManager.DisplayFutureOnlyPopup(TypePopup.storyDoesNotExists, null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "infiniteWaitBar RAZ()", "battleZone", true, false, "navskid", null, true, null, false, false);
                    }
                    break;
                case BtnLineAction.Phone:
                    // RightClick detaches the character operating the phone through PopupManager
                    // with no callbacks; every other status relabels the row.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager.DetachCurrentOperatingCharacterOnPhone(null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "query_VirtualBuild_Code", "DELTA", true, true, "\n#*********Open testing aera*****************", null, false, null, false, false);
                    }
                    break;
                case BtnLineAction.SaveGame:
                    if (blAction == BtnLineStatus.Exit)
                    {
                        // Example: Exit while VarG.gameMode is DelOut returns loadCustomGame; in
                        // any other game mode it returns saveCustomGame.
                        menuMode = (VarG.gameMode == GameMode.DelOut) ? MenuBaseModes.loadCustomGame : MenuBaseModes.saveCustomGame;
                    }
                    else
                    {
                        _b.SetContent(blAction, "trying to play invalid operation handle ", " that is higher than lineCount: ", false, false, "Player", null, false, null, false, false);
                        // The row stays selected through both the automatic-load and the
                        // load-confirmation modes.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.loadCustomGameAuto || currentMenuMode == MenuBaseModes.loadCustomGameConfirmation);
                    }
                    break;
                case BtnLineAction.Credits:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        menuMode = MenuBaseModes.credits;
                    }
                    else
                    {
                        _b.SetContent(blAction, "keyboardInput_Down", "shortcut8", false, true, "annexeCarteClose", null, true, null, true, true);
                    }
                    break;
                case BtnLineAction.QuitGame:
                    // RightClick opens the game-over offer and hands it this class's static
                    // OnQuitGameConfirmed as the confirm callback; the quit itself happens only
                    // through that callback.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager.DisplayWarning(TypePopup.gameOverOffer, "currentChapter not found whereas story is enabled", OnQuitGameConfirmed, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "_possibleTowers leftCount = ", "skidModulesRepairCancelled", false, true, "Waiting for characters to be loaded", null, true, null, false, false);
                    }
                    break;
                case BtnLineAction.Quit:
                    // Exit opens the close warning without callbacks; other statuses relabel the
                    // row.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        PopupManager.DisplayWarning(TypePopup.CloseWarning, "{0:00}", null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "_ColorNewFresnel", "onMouseOverC", false, true, "onOutsideLocation ! ", null, true, null, false, false);
                    }
                    break;
                case BtnLineAction.CreatedBy:
                    // LeftClick shows the quick loading screen before the scene load starts, so
                    // the screen covers the transition.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.On();

                        MenuBase.LoadScene("(");
                    }
                    else
                    {
                        // The label's second argument is built by concatenation and embeds
                        // VarG.buildNumber, so it changes with every build.
                        string sInfiniteHackSource = " to target ";
                        _b.SetContent(blAction, "cadreTransfReverse", "obj_kadic" + sInfiniteHackSource + "obj_ScannerSortie_" + VarG.buildNumber + "scimitarbill", false, true, "runtime", null, true, null, true, true);
                    }
                    break;
                case BtnLineAction.OfficialWebsite:
                    // Exit shows the loading screen, leaves fullscreen, then opens one of two
                    // fixed addresses: the first when the saved langageID option is 0, the second
                    // for any other language.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.On();

                        Debug.Log("inca");
                        Screen.fullScreen = false;
                        if (SavedSettingsOptions.langageID.currentValue == 0)
                        {
                            Application.OpenURL("navskidP");
                        }
                        else
                        {
                            Application.OpenURL("website.example");
                        }
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "web", false, true, ".psd[", null, true, null, true, true);
                    }
                    break;
                case BtnLineAction.DoWait:
                    // Init alone starts the agenda launch attempt; this row never relabels itself
                    // and never changes the returned mode.
                    if (blAction == BtnLineStatus.Init)
                    {
                        AgendaDisplay.instance.TryLaunch();
                    }
                    break;
            }
            // Only the dispatch switch assigns menuMode, so the sound stage never affects the
            // result.
            return menuMode;
        }

        private sealed partial class ButtonContext
        {
            /// <summary>
            /// Set by ExecuteAction right after construction; the methods below dereference it
            /// without a null check.
            /// </summary>
            public MenuButton _b;
            public BtnLineStatus blAction;

            /// <summary>
            /// Passed to PopupManager as the close action of the macrocode warning; it renders the
            /// rules with the captured button and status.
            /// </summary>
            internal void OnMacrocodeWarningClosed()
            {
                ShowMacrocodeRules();
            }

            /// <summary>
            /// The pause-menu variant: it binds the row to the saved macrocodeRulesExceptions
            /// option and labels values 0 and 1; any other value leaves the row as SetOptionSlot
            /// left it.
            /// </summary>
            internal void ShowMacrocodeRulesInPause()
            {
                // All boolean flags except the last are false here, unlike the other option rows
                // in ExecuteAction.
                _b.SetOptionSlot(blAction, SavedSettingsOptions.macrocodeRulesExceptions, false, false, false, false, null, false, true);
                switch (SavedSettingsOptions.macrocodeRulesExceptions.currentValue)
                {
                    case 0:
                        _b.SetContent(blAction, "POST", MSG.GetWord("cd_materAelita"), true, false, "OnCameraBrainEnter ", null, true, null, true, true);
                        break;
                    case 1:
                        _b.SetContent(blAction, "", MSG.GetWord("issue on activate HideContainer for CT "), false, false, " - ", null, false, null, false, false);
                        break;
                }
            }
        }
    }
}
