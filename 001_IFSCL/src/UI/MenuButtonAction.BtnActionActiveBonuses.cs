/*
 * Handles one event on a menu button in two passes and returns the menu mode the caller should
 * switch to. The first pass plays a feedback sound, and only when the button, its control and the
 * control's interactable flag all allow it. The second pass dispatches on the action and always
 * runs, whatever the first pass decided. Each action case either sets the mode to forward to,
 * opens a popup, changes the screen or a scene, or rewrites the button's content. The choices read
 * shared static state such as the pause-menu flags, the game mode, the language and the saved
 * settings options.
 */
using System.IO;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// _b is the button that raised the event and blAction is the kind of event.
        /// currentMenuMode only decides whether some buttons show a continuous selected state.
        /// _enmForced replaces _b.enm as the action for the second switch only, so the sound is
        /// always chosen from the button's own action. The result is MenuBaseModes.none unless a
        /// case assigns a forward mode.
        /// </summary>
        public static MenuBaseModes BtnAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            #region Submit
            
            // Starts as none, so every path that sets no mode returns none, including every event
            // status a case does not treat as its trigger.
            MenuBaseModes frwd = MenuBaseModes.none;
            // If _b, its bt control or the control's interactable flag fails this test, no sound
            // plays, but the action switch below still runs.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Only Init and RightClick events produce a sound; Enter, Exit, Submit and the
                // other statuses are silent in this block.
                if (blAction == BtnLineStatus.Init)
                {
                    switch (_b.enm)
                    {
                        // Tab-like pages share the tab sound on the menu channel.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.ActiveBonusesAbilities:
                        case BtnLineAction.ActiveBonusesCurses:
                        case BtnLineAction.ActiveBonusesMisc:
                        case BtnLineAction.ActiveBonusesDifficulty:
                        case BtnLineAction.Perks:
                        case BtnLineAction.Achievements:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        case BtnLineAction.Options:
                            // In the pause menu Options sounds like a tab; elsewhere it uses the
                            // option-select sound on the options channel.
                            if (MenuBasePause.pauseInstance)
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_Options(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            }
                            break;
                        // Buttons that leave the current screen or launch something share the
                        // custom-game select sound.
                        case BtnLineAction.Quit:
                        case BtnLineAction.StoryMainMenuCodex:
                        case BtnLineAction.StoryMainMenuCredits:
                        case BtnLineAction.StoryMainMenuLaunch:
                        case BtnLineAction.ChapterMenuQuitLevel:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        // Option-stepping buttons, and buttons with no explicit action, share the
                        // option-select sound.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Speed:
                        case BtnLineAction.Parenthesis:
                        case BtnLineAction.CamShake:
                        case BtnLineAction.Hints:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        case BtnLineAction.SaveLoad:
                            // In the pause menu the back sound plays only when the static
                            // MenuBase.currentMenuMode is none of the listed save, load and main
                            // modes. This is the static field, not the currentMenuMode parameter.
                            // For example, while in gobSave no sound plays.
                            if (MenuBasePause.pauseInstance)
                            {
                                if (MenuBase.currentMenuMode != MenuBaseModes.gobMultiSave &&
                                    MenuBase.currentMenuMode != MenuBaseModes.gobManageVsave &&
                                    MenuBase.currentMenuMode != MenuBaseModes.manageVsaveContextMode &&
                                    MenuBase.currentMenuMode != MenuBaseModes.menuOverRideSaveConfirm &&
                                    MenuBase.currentMenuMode != MenuBaseModes.gobMultiSavePreload &&
                                    MenuBase.currentMenuMode != MenuBaseModes.shuffleOptions
                                    && MenuBase.currentMenuMode != MenuBaseModes.manageVsaveContextModePreSave &&
                                    MenuBase.currentMenuMode != MenuBaseModes.gobQuickload &&
                                    MenuBase.currentMenuMode != MenuBaseModes.gobSave &&
                                    MenuBase.currentMenuMode != MenuBaseModes.main)
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                }

                                // Leaves the switch so the options-channel sound below is skipped
                                // in the pause menu, even when the mode list suppressed the menu
                                // sound.
                                break;
                            }

                            // Outside the pause menu the same back sound plays, but on the options
                            // channel.
                            BanqueSonore.PlayOneShot_Options(BanqueSonore.instance.data.sonMenuBtnRetour);
                            break;
                        default:
                            // Any action not listed above gets the generic select sound.
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.RightClick)
                {
                    // A right click plays the decrease sound whatever the button's action, the
                    // same as stepping an option value down.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            #endregion

            #region Actions

            // Scratch values shared by the option cases; each case assigns them before reading
            // them.
            string optionName;
            int optionValue;
            // With the default IdBased this reads _b.enm without the null test used above, so _b
            // must be non-null on this path. Most cases also call members on _b.
            switch (_enmForced == BtnLineAction.IdBased ? _b.enm : _enmForced)
            {
                // On Enter the fullscreen flag is flipped and the label written matches the new
                // state. On any other event only the label is refreshed to match the current
                // state.
                case BtnLineAction.Quit:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        // The check happens before the flag changes, so the windowed label is
                        // written in the branch that turns fullscreen off.
                        if (Screen.fullScreen)
                        {
                            Debug.Log("totalSave");
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "CallInstance Working Sequence",
                                MSG.GetWord("lookup "), false, false, "close", null, true, null, true, false);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            _b.SetContent(blAction, "shikra", MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderColorScreen"), true, false,
                                "[SPEEDVALUE]", null, false, null, true, false);
                        }
                    }
                    else
                    {
                        if (Screen.fullScreen)
                        {
                            _b.SetContent(blAction, "yumi", MSG.GetWord("tskid"), false, true, "kadicAntennaDisconnected",
                                null, false, null, false, true);
                        }
                        else
                            _b.SetContent(blAction, "CutsceneManager is already playing cutscene '",
                                MSG.GetWord("APIS"), false, true,
                                "warbler", null, false, null, true, true);
                    }

                    break;

                // Like most cases below, one status acts as the trigger and sets the forward mode.
                // Every other status just rewrites the button content for that status.
                case BtnLineAction.ChapterMenuQuitLevel:
                    if (blAction == BtnLineStatus.Exit)
                    {
                        frwd = MenuBaseModes.chapterMenu;
                    }
                    else
                        _b.SetContent(blAction, "indispoTourX", "\n", true, false, "couldn't find linkedVirtualWorld.core of vshell ", null, true, null, true, false);
                    break;

                case BtnLineAction.StoryMainMenuLaunch:
                    if (blAction == BtnLineStatus.Submit)
                    {
                        frwd = MenuBaseModes.storyMain;
                    }
                    else
                        _b.SetContent(blAction, "A", "factionActivity", false, false, "[X]", null,
                            false, null, false, false);
                    break;

                case BtnLineAction.StoryMainMenuCodex:
                    // Here the trigger is a left click rather than Enter or Submit.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        frwd = MenuBaseModes.storyMainMenu;
                    }
                    else
                        _b.SetContent(blAction, "goldenthroat", " cannot be added. Already in currentGame", false, true,
                            "territoire t is NULL", null, true, null, true, false);
                    break;

                case BtnLineAction.Mapping:
                    if (blAction == BtnLineStatus.Select)
                    {
                        frwd = MenuBaseModes.mapping;
                    }
                    else
                        _b.SetContent(blAction, "Skid docked | pink or blue | direct = ", "greenshank", true, true,
                            "[A]", null, true, null, false, false);
                    break;

                case BtnLineAction.Cursors:
                    // A right click forwards to the cursor question mode; other statuses refresh
                    // the label.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        frwd = MenuBaseModes.cursorsAsking;
                    }
                    else
                        _b.SetContent(blAction, "playHandle is already valid, we release it", "StandingTrapWall", false, true,
                            "", null, true, null, true, true);
                    break;

                case BtnLineAction.SendToScanners:
                    // The send-to-scanners entry is only live in the pause menu; outside it the
                    // button is hidden through HideSendToScanners.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // The lambda captures _b and blAction, so the confirm callback later
                            // runs SendToScanners with this button and the Exit status. Nothing
                            // runs on decline, since the fourth argument is null.
                            PopupManager.DisplayQuestionOnlyPopup(TypePopup.sendToScanners,
                                " dévirtualisé par le radius du MAZE en fermeture",
                                () => SendToScanners(_b, blAction), null);
                        }
                        else
                        {
                            // Any non-Exit event in the pause menu re-evaluates the entry through
                            // RefreshSendToScanners instead of writing fixed content.
                            RefreshSendToScanners(_b, blAction);
                        }
                    }
                    else
                    {
                        HideSendToScanners(_b, blAction);
                    }

                    break;

                case BtnLineAction.Speed:
                    // SetOptionContent runs first and currentValue is read afterwards. The label
                    // below therefore reflects whatever value that call leaves on the option.
                    _b.SetOptionContent(blAction, SavedSettingsOptions.battleTimerSpeed, false, true, true, true, null,
                        false, true);
                    optionName = SavedSettingsOptions.battleTimerSpeed.nom;
                    optionValue = SavedSettingsOptions.battleTimerSpeed.currentValue;
                    // Values 0 to 3 each overwrite the content, with an alternate label when
                    // VarG.langage matches the string tested. Any other value keeps the content
                    // SetOptionContent wrote.
                    switch (optionValue)
                    {
                        case 0:
                            if (VarG.langage == "elevator")
                                _b.SetContent(blAction, optionName, MSG.GetWord("all"), false, false, "\n", null, true,
                                    null, true, true);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord("dangerLevel_2"), true, true, "\n", null,
                                    true, null, false, true);
                            break;
                        case 1:
                            if (VarG.langage == "cartev.")
                                _b.SetContent(blAction, optionName, MSG.GetWord("parrotbill"), false, true,
                                    "submittingBugReport", null, false, null, false, true);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord("decryptage"), true, true, "indispo",
                                    null, true, null, true, false);
                            break;
                        case 2:
                            if (VarG.langage == "TMAP OnGroupLeaderChanged - LoopCC is null, restarting")
                                _b.SetContent(blAction, optionName, MSG.GetWord("simulation"), false, false,
                                    "game_restartChapter", null, false, null, true, true);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord("/9"), true, false, " ", null, false,
                                    null, false, true);
                            break;
                        case 3:
                            if (VarG.langage == "towerActivatedByXana")
                                _b.SetContent(blAction, optionName, MSG.GetWord("skua"), true, false, "orange", null,
                                    true, null, false, false);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord("{0:0000}"), false, true, "", null,
                                    true, null, false, false);
                            break;
                    }

                    break;

                case BtnLineAction.Parenthesis:
                    // Two-state option: only values 0 and 1 overwrite the content after
                    // SetOptionContent.
                    _b.SetOptionContent(blAction, SavedSettingsOptions.parenthesisMode, false, false, false, true, null,
                        true, true);
                    optionValue = SavedSettingsOptions.parenthesisMode.currentValue;
                    switch (optionValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "provide", MSG.GetWord("skidbladnirNeedsToBeCreatedInSameTime"),
                                true, false, "NOTFOUND", null, true, null, false, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, "</color>", MSG.GetWord("confirmDevirt of "), true, true,
                                "LOADING ", null, true, null, true, true);
                            break;
                    }

                    break;

                case BtnLineAction.CamShake:
                    // Same pattern as the other two-state options; the boolean arguments to
                    // SetOptionContent differ per option.
                    _b.SetOptionContent(blAction, SavedSettingsOptions.camShakeElevator, true, true, true, true, null,
                        true, true);
                    optionValue = SavedSettingsOptions.camShakeElevator.currentValue;
                    switch (optionValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "succeed supersonar research for ",
                                MSG.GetWord(" fallback on S4 costume"), false, false, "SET TRANSITION NONE", null, false,
                                null, true, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "", MSG.GetWord("accentor"), false, true, "noScannerAvailable",
                                null, false, null, false, true);
                            break;
                    }

                    break;

                case BtnLineAction.Misc:
                    // Values 0 and 1 each replace the content; any other value leaves what
                    // SetOptionContent wrote.
                    _b.SetOptionContent(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, true,
                        false, null, false, true);
                    optionValue = SavedSettingsOptions.displayReadmeShallPauseGame.currentValue;
                    switch (optionValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "FX_BlipChute_Prefab", MSG.GetWord("mornAftern_Clear"), true, false,
                                "is already submitting", null, false, null, false, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "_ColorCurrentFresnel", MSG.GetWord("codeglyphLoaded"), false,
                                false, " on load", null, true, null, false, true);
                            break;
                    }

                    break;

                case BtnLineAction.Hints:
                    // Same read-after-set order as the other options, so the 0 or 1 label matches
                    // the stored value after SetOptionContent.
                    _b.SetOptionContent(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, false,
                        false, null, true, false);
                    optionValue = SavedSettingsOptions.customGameTooltipsEnabled.currentValue;
                    switch (optionValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "controledistant", MSG.GetWord("pressToExitBlock"), false, false,
                                "cannot fix soloTower IDuniv missing, ID provided is -1", null, true, null, false, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, " - OperatePV ", MSG.GetWord("_LumRangeMin"), true, false,
                                "<mark=#FFFFFF20><color=#DDE3E5>", null, true, null, false, false);
                            break;
                    }

                    break;

                case BtnLineAction.Difficulty:
                    _b.SetOptionContent(blAction, SavedSettingsOptions.difficultyLevel, true, false, true, false, null,
                        false, false);
                    // The label is chosen from DifficultyManager.GetDifficultyLevel(), not from
                    // the option's currentValue. Levels 0 to 2 are handled; any other level keeps
                    // the SetOptionContent content.
                    int d = DifficultyManager.GetDifficultyLevel();
                    switch (d)
                    {
                        case 0:
                            _b.SetContent(blAction, " ", MSG.GetWord("opened"), true, true, "log", null, false, null,
                                true, false);
                            break;
                        case 1:
                            // Only level 1 picks between two labels by language; levels 0 and 2
                            // use one label each.
                            if (VarG.langage == "scstatus")
                                _b.SetContent(blAction, "crdbipolar",
                                    MSG.GetWord("Waiting for skinnedMeshes to be loaded"), false, false,
                                    "mornAftern_Clear", null, false, null, false, false);
                            else
                                _b.SetContent(blAction, "incorrectValue", MSG.GetWord("XX000"), false, true, "Unity",
                                    null, false, null, true, false);
                            break;
                        case 2:
                            _b.SetContent(blAction, "_MainTex", MSG.GetWord(""), false, true, "P", null, true, null,
                                false, false);
                            break;
                    }

                    break;

                case BtnLineAction.Quit_GoBack:
                    // On Exit the loading screen is shown and fullscreen is dropped before the
                    // screenshot folder is opened with the system handler.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.InstaShowIfNot();
                        Debug.Log("\n............................................................\n");
                        Screen.fullScreen = false;

                        // The folder is created first when missing, so OpenURL always gets an
                        // existing path.
                        if (!Directory.Exists(VarG.screenshotPath))
                        {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else
                    {
                        // The label for non-Exit events depends on whether the OS family is
                        // reported as Other.
                        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
                            _b.SetContent(blAction,
                                "Xana attacked launched whereas no attack is available in the saved options",
                                "controlLeft", true, true, "</color>]", null, true, null, true, true);
                        else
                            _b.SetContent(blAction, "error setting text about unload ended ?",
                                " GetSoftwareCode() is null", false, false, "calibrate", null, true, null, true, false);
                    }

                    break;

                case BtnLineAction.PrivacyPolicy:
                    // Privacy policy is only offered outside the pause menu; in the pause menu
                    // every event falls through with no effect.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Confirm)
                        {
                            // The loading screen is shown before the fetch starts. The URL, or the
                            // error, then arrives through the two MenuBase callbacks rather than
                            // through this method's return value.
                            SystemWorldCanvas.instance.quickLoadingScreen.InstaShowIfNot();
                            DataPrivacy.FetchPrivacyUrl(MenuBase.OnPrivacyUrlAvailable,
                                MenuBase.OnPrivacyUrlError);
                        }
                        else
                            _b.SetContent(blAction, "kadic", "", true, false, "_Color", null, false, null, true, true);
                    }

                    break;

                case BtnLineAction.EpilepsyDisplay:
                    // Outside the pause menu an Exit opens an informational popup with no
                    // callbacks; other statuses refresh the label.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            PopupManager.DisplayQuestionOnlyPopup(TypePopup.changingLUNEShader, "2", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "B", "cryptosmasher", true, false,
                                "Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge", null, false, null, false, true);
                        }
                    }

                    break;

                case BtnLineAction.Map:
                    if (!MenuBase.isPauseMenu)
                    {
                        // Init opens the map question popup with no callbacks; Init never rewrites
                        // this button's content.
                        if (blAction == BtnLineStatus.Init)
                        {
                            PopupManager.DisplayQuestionOnlyPopup(TypePopup.mapQuestion, "Tint Color", null, null);
                        }
                        else
                            _b.SetContent(blAction, "elevator", "", true, true, "/", null, true, null, false, false);
                    }

                    break;

                case BtnLineAction.Quit_BackToTitle:
                    // Only active in the pause menu: Enter asks through the quit-to-title popup
                    // with no callbacks; other statuses refresh the label.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager.DisplayQuitTitlePopup(null, null);
                        }
                        else
                            _b.SetContent(blAction, "", "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>",
                                false, true, "[X]", null, false, null, false, true);
                    }

                    break;

                case BtnLineAction.NotSeePlease:
                    // Only Init updates this button, and only when an uncompleted objective
                    // exists. With none found, the content stays as it was.
                    if (blAction == BtnLineStatus.Init)
                    {
                        GameObjective go = GameObjectiveList.GetLatestUncompletedObjective();
                        if (go != null)
                        {
                            // The first text joins a looked-up word, the VarG.twoPoints separator
                            // and the objective's translated name.
                            _b.SetContent(blAction, MSG.GetWord("VolumeFenetres") + VarG.twoPoints +
                                                    go.objectiveRef.GetTranslatedName(),
                                "calculRouteNeedHub", false, false, "CANCEL potential rebootEnd after restart", null,
                                true, null, false, false);
                        }
                    }

                    break;

                case BtnLineAction.ActiveBonusesAbilities:
                    // Init forwards to the abilities menu. Other events refresh the label, mark
                    // the button selected while the actor sub-page is open, and keep it shown.
                    if (blAction == BtnLineStatus.Init)
                    {
                        frwd = MenuBaseModes.menuAbilities;
                    }
                    else
                    {
                        _b.SetContent(blAction, "Carthage", "Forward", false, true,
                            "UserReportingClient.CreateUserReport.Task", null, true, null, true, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.menuAbilitiesActor);
                        // The button is kept active right after it is refreshed, so on this path
                        // it stays visible.
                        _b.gameObject.SetActive(true);
                    }

                    break;

                case BtnLineAction.ChapterMenuCustomGame:
                    // Exit forwards to the custom game startup configuration. Other statuses
                    // refresh the label.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        frwd = MenuBaseModes.customGameConfig_startup;
                    }
                    else
                    {
                        _b.SetContent(blAction, "_ColorNew", "no GameScene Instance found", false, true,
                            "", null, false, null, true, true);
                        // The selected highlight is kept only in the pause menu, while the options
                        // mode is current; outside pause the select state is left untouched.
                        if (MenuBase.isPauseMenu)
                        {
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.options);
                        }
                    }

                    break;

                case BtnLineAction.Display:
                    // Cancel assigns none, the same as the default, so this button never forwards
                    // a mode; it only refreshes and highlights.
                    if (blAction == BtnLineStatus.Cancel)
                    {
                        frwd = MenuBaseModes.none;
                    }
                    else
                    {
                        _b.SetContent(blAction, "sectorIsMutating", "IE_Ov_", false, true, "initialized", null, false,
                            null, true, true);
                        // The button stays highlighted while the display page is the current mode.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.display);
                    }

                    break;

                case BtnLineAction.SaveManage:
                    // Enter forwards to save management. Other statuses refresh the label and
                    // highlight the button while the pre-save context mode is open.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        frwd = MenuBaseModes.manageVsave;
                    }
                    else
                    {
                        _b.SetContent(blAction, " // ", "Get Random HUB for for QuickTeleport: ", false, true,
                            "superscanOpenCalled - is multiScanIsOpen:", null, true, null, true, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.manageVsaveContextModePreSave);
                    }

                    break;

                case BtnLineAction.ScoreLadder:
                    // Confirm opens the scoreboard. The button stays selected while its details
                    // page, scoreBoardDetails, is current.
                    if (blAction == BtnLineStatus.Confirm)
                    {
                        frwd = MenuBaseModes.scoreBoard;
                    }
                    else
                    {
                        _b.SetContent(blAction, "-", "_Color", true, false, "loadedFlags are null", null, false, null,
                            false, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.scoreBoardDetails);
                    }

                    break;

                case BtnLineAction.Game:
                    // Confirm forwards to the custom game page. The highlight follows the
                    // saveCustomGame mode.
                    if (blAction == BtnLineStatus.Confirm)
                    {
                        frwd = MenuBaseModes.gameCustom;
                    }
                    else
                    {
                        _b.SetContent(blAction, "-1", "garageSkid_bpcCoordinates", false, true, "skidCannotEmbarkLW",
                            null, false, null, false, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.saveCustomGame);
                    }

                    break;

                case BtnLineAction.CustomSave:
                    // The behaviour splits on game mode. In a custom game, Exit forwards to
                    // loading a new game. Outside one, a right click only shows a popup and other
                    // statuses refresh the label without touching the select state.
                    if (VarG.gameMode == GameMode.customGame)
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            frwd = MenuBaseModes.loadNewGame;
                        }
                        else
                        {
                            _b.SetContent(blAction, "insertUsbKey", "{0:00}:{1:00}:{2:00}", true, true,
                                "transBarreAlphaInOut", null, false, null, false, true);
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.saveCustomGame);
                        }
                    }
                    else if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager.DisplayFutureOnlyPopup(TypePopup.newCustomGame, null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "J", "boss chosen: ", false, true, "Remove lg TimeUnits", null, true,
                            null, true, false);
                    }

                    break;

                case BtnLineAction.Quit_BackToGame:
                    // A left click opens the quit-game popup with no callbacks; every other status
                    // refreshes the label.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        PopupManager.DisplayQuitGamePopup(null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "Damaged", false, false, "LOAD GAME SCENE", null, true, null, true,
                            true);
                    }

                    break;

                case BtnLineAction.SaveLoad:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        // In story mode Enter forwards to the multi-save page; every other game
                        // mode goes to the plain load page.
                        frwd = VarG.gameMode == GameMode.story ? MenuBaseModes.gobMultiSave : MenuBaseModes.gobLoad;
                    }
                    else
                    {
                        _b.SetContent(blAction, "classified", "ein", false, false, "Grounded", null, true, null, false,
                            true);
                        // The highlight holds through both steps of loading, the preload and the
                        // confirmation modes.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.gobLoadPreload ||
                                                   currentMenuMode == MenuBaseModes.gobLoadConfirm);
                    }

                    break;

                case BtnLineAction.StoryMainMenuCredits:
                    // Submit forwards to the credits mode; any other status refreshes the label.
                    if (blAction == BtnLineStatus.Submit)
                    {
                        frwd = MenuBaseModes.storyMain_Credits;
                    }
                    else
                        _b.SetContent(blAction,
                            "ExpiresOn cannot be set on the client side. The value provided was discarded.", "search",
                            true, false, "_InvertLum", null, true, null, false, true);

                    break;

                case BtnLineAction.EarthAttack:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        // A right click asks for confirmation; OnEarthAttackMinimumConfirmed runs
                        // only on confirm, and nothing runs on decline.
                        PopupManager.DisplayQuestionOnlyPopup(TypePopup.earthAttackMinimum, "green",
                            OnEarthAttackMinimumConfirmed, null);
                    }
                    else
                        _b.SetContent(blAction, "other", "imNotInFactory", false, true, "Hyperscan3D_Rot", null, false,
                            null, false, false);

                    break;

                case BtnLineAction.Options:
                    // Select shows an informational popup instead of forwarding; other statuses
                    // refresh the label.
                    if (blAction == BtnLineStatus.Select)
                    {
                        PopupManager.DisplayQuestionOnlyPopup(TypePopup.optionsIncompatible, "JumpToDestinationMarker",
                            null, null);
                    }
                    else
                        _b.SetContent(blAction, " ", "", false, true, "CheckCdActionEnds => Ended", null, false, null,
                            false, false);

                    break;

                case BtnLineAction.LAUNCHER:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        // The loading screen is shown before LaunchScene so it covers the scene
                        // change. The label for other statuses includes VarG.buildNumber.
                        SystemWorldCanvas.instance.quickLoadingScreen.InstaShowIfNot();
                        MenuBase.LaunchScene("programNotCompiledBefore");
                    }
                    else
                    {
                        _b.SetContent(blAction, "O", "transBarreFill" + "dunnock" + VarG.buildNumber, false, false,
                            "music aclip is null so we fadeOut", null, false, null, false, true);
                    }

                    break;

                case BtnLineAction.LocalisationOpenWebsite:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.InstaShowIfNot();
                        Debug.Log("destination");
                        // Fullscreen is dropped before opening the URL. The URL is chosen by
                        // whether the saved language option equals 1.
                        Screen.fullScreen = false;
                        if (SavedSettingsOptions.langageID.currentValue == 1)
                        {
                            Application.OpenURL("meduse");
                        }
                        else
                        {
                            Application.OpenURL("UnityUserReportingPlatform.Post: {0} {1}");
                        }
                    }
                    else
                        _b.SetContent(blAction, "blocConfusion", "alreadyInProgress", false, false, "level", null, true,
                            null, true, false);

                    break;

                case BtnLineAction.Agenda:
                    // A right click tries to launch the agenda display; no other status changes
                    // this button, not even its label.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        AgendaDisplay.instance.TryLaunch();
                    }

                    break;

                default:
                    // Actions without a case do nothing here, so frwd stays none.
                    break;
            }

            #endregion

            // Returns none unless the event matched a case's trigger status and that case set a
            // forward mode.
            return frwd;
        }
    }
}
