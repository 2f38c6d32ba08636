/*
 * Handles one event on a menu button and returns the menu mode the caller should switch to. It
 * runs in two steps. First, for an interactable button, it plays a feedback sound: on RightClick
 * the clip depends on the button's own action kind, and on Init one fixed clip plays. Then it
 * dispatches on the action kind, or on a forced override. Navigation cases return a new mode when
 * their own trigger status arrives and refresh the button's content otherwise. Settings cases pass
 * the status to a saved option through ActionB and then pick content from the option's current
 * value. Several branches read shared static state: MenuBase.isPauseMenu,
 * MenuBasePause.pauseInstance, VarG.langage, VarG.gameMode and the SavedSettingsOptions entries.
 */
using IFSCL.Save;
using TMPro;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using System;
using UnityEngine.Rendering;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Returns the mode chosen by whichever case matched. When _enmForced is left at its
        /// default IdBased, the button's own enm drives the dispatch; any other value replaces it
        /// for the second switch only. The currentMenuMode parameter is used only to build the
        /// flags passed to ActionC and to pick the customGameBack target, while the sound step
        /// reads the static MenuBase.currentMenuMode instead.
        /// </summary>
        public static MenuBaseModes BtnRightClic(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Default result: every path that does not assign a mode returns main. That covers all
            // settings cases, all content refreshes and any action kind with no case below.
            MenuBaseModes MenuModeToBe = MenuBaseModes.main;
            // This guard covers only the sound step; the dispatch further down runs whether or not
            // the button is interactable.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Only RightClick and Init produce a sound here; every other status stays silent
                // in this step even if it navigates below.
                if (blAction == BtnLineStatus.RightClick)
                {
                    // The clip is chosen from _b.enm, not from _enmForced, so a forced call still
                    // sounds like the button's own kind.
                    switch (_b.enm)
                    {
                        // These seven kinds share one clip; they fall through to a single
                        // PlayOneShot_Menu call.
                        case BtnLineAction.Agenda:
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Objective:
                        case BtnLineAction.Quit:
                        case BtnLineAction.StoryModeMain:
                        case BtnLineAction.Codex:
                        case BtnLineAction.Gallery:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;

                        // Custom game and startup entries share a second clip.
                        case BtnLineAction.ConfigStartup:
                        case BtnLineAction.Changelog:
                        case BtnLineAction.CustomGameNew:
                        case BtnLineAction.CustomGameLoad:
                        case BtnLineAction.CustomGameSave:
                        case BtnLineAction.CustomGamePoints:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;

                        // Settings-style entries share the option-select clip. IdBased is listed
                        // here as well, so a button whose own enm is IdBased takes this clip.
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.IdBased:
                        case BtnLineAction.shorterSubtitles:
                        case BtnLineAction.BattleTimerSpeed:
                        case BtnLineAction.displayReadmeShouldPauseGame:
                        case BtnLineAction.customGameTooltipsEnabled:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;

                        // The clip depends on whether a pause menu instance exists: the tab clip
                        // while paused, the option-select clip otherwise.
                        case BtnLineAction.Options:
                            if (MenuBasePause.pauseInstance != null)
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            else
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;

                        // Outside pause the back clip always plays. While paused it is suppressed
                        // when the static current mode is any of the ten modes listed.
                        case BtnLineAction.Story_ContinueGame:
                            if (MenuBasePause.pauseInstance != null)
                            {
                                // Example: while paused with MenuBase.currentMenuMode equal to
                                // credits, no sound plays; with storyPause, a mode not in the
                                // list, the back clip plays.
                                if (MenuBase.currentMenuMode != MenuBaseModes.credits &&
                                    MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_general &&
                                    MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_startup &&
                                    MenuBase.currentMenuMode != MenuBaseModes.storyReplay &&
                                    MenuBase.currentMenuMode != MenuBaseModes.storyModeContributors &&
                                    MenuBase.currentMenuMode != MenuBaseModes.saveGameSlotSelect &&
                                    MenuBase.currentMenuMode != MenuBaseModes.useMecharacter &&
                                    MenuBase.currentMenuMode != MenuBaseModes.useSynthetizePill &&
                                    MenuBase.currentMenuMode != MenuBaseModes.deleteSave &&
                                    MenuBase.currentMenuMode != MenuBaseModes.saveCustomGame)
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                            else
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            break;

                        // Every action kind not grouped above gets the generic select clip.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.Init)
                {

                    // Init plays the decrease clip whatever the action kind, so it also plays for
                    // buttons that navigate on Init below.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            // Only the BattleTimerSpeed case assigns and reads these two locals.
            string optionName;
            int currentValue;

            // Example: a button whose enm is Quit, called with _enmForced = Difficulty, runs the
            // Difficulty branch here but still took the Quit clip above.
            switch (_enmForced == BtnLineAction.IdBased ? _b.enm : _enmForced)
            {
                case BtnLineAction.Quit:
                    #region
                    // Only Submit toggles fullscreen. Every other status leaves the screen mode
                    // alone and just draws the content that matches the current state.
                    if (blAction == BtnLineStatus.Submit)
                    {
                        if (Screen.fullScreen)
                        {
                            Debug.Log("superscan");
                            // The screen mode is switched before SetContent, so the content drawn
                            // matches the new state rather than the old one.
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "\n", MSG.GetWord("resolver"), false, true, " direct = ", null, true, null, false, true);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            _b.SetContent(blAction, "", MSG.GetWord("GetOut_SeaVehicle"), false, false, "low", null, true, null, true, true);
                        }
                    }
                    else if (Screen.fullScreen)
                    {
                        // Reached on any status other than Submit while in fullscreen; this only
                        // refreshes content.
                        _b.SetContent(blAction, "noDoorSelected", MSG.GetWord("ł"), false, false, "meduse", null, true, null, true, false);
                    }
                    else
                    {
                        _b.SetContent(blAction, "XR.FramePresentCount", MSG.GetWord("clone_polymorphe"), false, true, "Show", null, true, null, true, false);
                    }
                    
                    #endregion
                    break;

                // Each navigation case below has its own trigger status, such as LeftClick,
                // RightClick, Enter, Validate, Click, Confirm, Init or Submit. Any other status
                // falls to the content refresh, so a status meant to navigate one entry only
                // redraws another.
                case BtnLineAction.WaitMode:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        MenuModeToBe = MenuBaseModes.waitMode;
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "_OverDrawColor", true, true, "\n", null, false, null, false, false);
                    }

                    break;

                case BtnLineAction.Story_ContinueGame:
                    // RightClick both plays the back clip above, unless suppressed in pause, and
                    // returns storyMain here.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        MenuModeToBe = MenuBaseModes.storyMain;
                    }
                    else
                    {
                        _b.SetContent(blAction, "deactivated", " Ascenseurteleport", true, true, "LAUNCH", null, false, null, false, false);
                    }

                    break;

                case BtnLineAction.Mapping:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        MenuModeToBe = MenuBaseModes.keyBindings;
                    }
                    else
                        _b.SetContent(blAction, "SetRealUnit ", "skidModulesRepairStarted", true, false, "SfxAtmosphere OnPauseEnabled", null, true, null, false, false);
                    break;

                case BtnLineAction.Back:
                    // Validate returns none rather than the default main.
                    if (blAction == BtnLineStatus.Validate)
                    {
                        MenuModeToBe = MenuBaseModes.none;
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "carthageSensorsSmaller", true, false, "OnBehaviourPlay EVALUATE (currentStatic = ", null, true, null, false, true);
                    }

                    break;

                case BtnLineAction.Display:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        MenuModeToBe = MenuBaseModes.display;
                    }
                    else
                    {
                        _b.SetContent(blAction, " ", " - ", true, false, "lab", null, false, null, false, false);
                    }
                    break;

                // The branch splits on the pause flag before it looks at the status, so outside
                // pause even Exit goes to ResetJsonInMenu.
                case BtnLineAction.ResetJson:
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // OnResetJsonConfirmed is handed to the popup as its action, so no
                            // reset runs from this line itself; it only opens the question.
                            PopupManager.Ask(TypePopup.resetJson, "load started: IntroVideoScene", new PopupManager.PopupAction(OnResetJsonConfirmed), null);
                        }
                        else
                        {
                            // While paused, every status except Exit, Init included, is delegated
                            // to the pause-specific handler.
                            ResetJsonInPause(_b, blAction);
                        }
                    }
                    else
                    {
                        ResetJsonInMenu(_b, blAction);
                    }
                    break;

                case BtnLineAction.BattleTimerSpeed:
                    // ActionB runs first with the status, and the name and value are read after
                    // it. Any change it makes to the option therefore shows up in the content set
                    // below.
                    _b.ActionB(blAction, IFSCL.Save.SavedSettingsOptions.battleTimerSpeed, false, false, false, true, null, false, false);
                    optionName = IFSCL.Save.SavedSettingsOptions.battleTimerSpeed.nom;
                    currentValue = IFSCL.Save.SavedSettingsOptions.battleTimerSpeed.currentValue;

                    // Only values 0 to 3 are handled; any other value leaves the content
                    // untouched. Example: with currentValue 2 and a language string that does not
                    // match, the else branch sets the content.
                    switch (currentValue)
                    {
                        case 0:
                            // Each value has a language-specific variant, chosen by an exact
                            // string match on VarG.langage, and a general one for every other
                            // language.
                            if (VarG.langage == "razPhones")
                                _b.SetContent(blAction, optionName, MSG.GetWord(" + "), false, true, "</color>\n", null, true, null, false, false);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord("godwit"), true, true, "", null, false, null, true, false);
                            break;

                        case 1:
                            if (VarG.langage == "laughingthrush")
                                _b.SetContent(blAction, optionName, MSG.GetWord("StoryDateREF assets failed to load."), false, false, "insertFDtoLoad", null, true, null, true, true);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord(" "), true, true, "", null, true, null, false, true);
                            break;

                        case 2:
                            if (VarG.langage == "ebq command recognized")
                                _b.SetContent(blAction, optionName, MSG.GetWord("laptop"), false, false, "cex", null, false, null, false, false);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord(")---------</color>"), true, true, "dispo pour aller harceler, sauf si exception carthage", null, true, null, true, false);
                            break;

                        case 3:
                            if (VarG.langage == " | onlyFromBattle = ")
                                _b.SetContent(blAction, optionName, MSG.GetWord(" 10 & 180 "), false, false, "BitmapContent/Spritesheet/sps_cryptoNumbers", null, true, null, false, true);
                            else
                                _b.SetContent(blAction, optionName, MSG.GetWord("undock"), true, true, "BEFORE OnDiaryExitEnd", null, false, null, false, false);
                            break;
                    }
                    break;

                case BtnLineAction.ConfigStartup:
                    // Same pattern on the parenthesisMode option, with two states. Values other
                    // than 0 and 1 set no content.
                    _b.ActionB(blAction, IFSCL.Save.SavedSettingsOptions.parenthesisMode, false, true, false, false, null, true, false);

                    switch (IFSCL.Save.SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "_Interpolation", MSG.GetWord("asource is null in "), true, true, "object not found", null, false, null, false, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "#B1DB6B", MSG.GetWord("MULER"), false, false, "buildCode", null, false, null, false, false);
                            break;
                    }

                    break;

                case BtnLineAction.ShuffleOptions:
                    // This case drives the camShakeElevator option, read as two states after
                    // ActionB.
                    _b.ActionB(blAction, IFSCL.Save.SavedSettingsOptions.camShakeElevator, true, true, false, false, null, false, true);

                    switch (IFSCL.Save.SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "classified", MSG.GetWord("_OverallShadowColor"), false, false, "ideogrammes_idle", null, false, null, false, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "gallito", MSG.GetWord("mcode"), true, false, "COLORVARIATION2_NIGHT", null, false, null, false, false);
                            break;
                    }
                    break;

                case BtnLineAction.displayReadmeShouldPauseGame:
                    // Two-state option, with content set only for values 0 and 1.
                    _b.ActionB(blAction, IFSCL.Save.SavedSettingsOptions.displayReadmeShallPauseGame, true, false, false, false, null, true, false);

                    switch (IFSCL.Save.SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "manholePark", MSG.GetWord("_Interpolation"), true, false, "saveCannotBeLoaded", null, true, null, false, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "Shaders/Dissolve/SpriteColorDissolveBorderColorDodge", MSG.GetWord("tskidbladnir"), false, false, "autopilot", null, true, null, true, false);
                            break;
                    }

                    break;

                case BtnLineAction.customGameTooltipsEnabled:
                    // Two-state option, with content set only for values 0 and 1.
                    _b.ActionB(blAction, IFSCL.Save.SavedSettingsOptions.customGameTooltipsEnabled, true, false, false, false, null, false, false);
                    switch (IFSCL.Save.SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, ")", MSG.GetWord("inconnu"), false, true, " must be ONE since we sometimes test collider scale inside box", null, true, null, true, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "]", MSG.GetWord("mastercode"), false, true, "#FFAEED", null, true, null, true, true);
                            break;
                    }

                    break;

                case BtnLineAction.Difficulty:
                    // ActionB updates difficultyLevel, but the content is chosen from
                    // DifficultyManager.GetDifficulty(). Any value outside 0 to 2 leaves the
                    // content unchanged.
                    _b.ActionB(blAction, IFSCL.Save.SavedSettingsOptions.difficultyLevel, true, true, false, true, null, false, true);

                    switch (DifficultyManager.GetDifficulty())
                    {
                        case 0:
                            _b.SetContent(blAction, "Update3D ", MSG.GetWord("impossible de morpher le territoire sans supercalculateur designé en mode PLAY"), false, false, "gardien", null, false, null, true, false);
                            break;

                        case 1:
                            // Only level 1 has a language-specific variant.
                            if (VarG.langage == " || ")
                                _b.SetContent(blAction, ".", MSG.GetWord(""), true, false, "transLG SET HEALTHSCAN mode", null, true, null, true, false);
                            else
                                _b.SetContent(blAction, "ae.france", MSG.GetWord(""), true, false, "c", null, true, null, false, false);
                            break;

                        case 2:
                            _b.SetContent(blAction, "null", MSG.GetWord("whitetip"), false, true, "ouvertureAnomalie ", null, true, null, false, false);
                            break;
                    }

                    break;

                case BtnLineAction.Inventory:
                    // On RightClick this fades a loading screen, leaves fullscreen, ensures the
                    // screenshot folder exists and then opens it. The folder is created before
                    // Application.OpenURL so that a first run, with no folder yet, still has a
                    // target to open.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.FadeALoading();
                        Debug.Log("petrochemicalplant");
                        Screen.fullScreen = false;
                        if (!Directory.Exists(VarG.screenshotPath))
                        {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }
                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
                    {
                        _b.SetContent(blAction, "error on closing for reboot window ", "indispo", false, false, "blocSupersmoke", null, true, null, false, false);
                    }
                    else
                    {
                        _b.SetContent(blAction, "multiagents", "relayXAdded", true, true, "RTCam_", null, true, null, true, false);
                    }
                    break;
                case BtnLineAction.Changelog:
                    // In the pause menu this case does nothing at all: no navigation and no
                    // content.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.FadeALoading();

                            // This uses Unity Analytics DataPrivacy: the first delegate receives
                            // the fetched URL on success and the second is called on failure, so
                            // one of the two MenuBase handlers opens a page.
                            DataPrivacy.FetchPrivacyUrl(new Action<string>(MenuBase.OpenPrivacyPolicy), new Action<string>(MenuBase.OpenDPUrl));
                        }
                        else
                        {
                            _b.SetContent(blAction, "resetOptions", "MoveSkidThroughHub", true, false, "'", null, true, null, false, false);
                        }
                    }
                    break;
                case BtnLineAction.Phone:
                    // Outside the pause menu only; Click opens a popup and does not change the
                    // mode.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Click)
                        {
                            PopupManager.Ask(TypePopup.phoneUnavailable, "drain skid empêchée: pas assez de chances: ", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "", "sheet '", false, false, "cannot teleport to destination, teleportSave is null", null, true, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.ViewFullMap:
                    if (!MenuBase.isPauseMenu)
                    {
                        // On Init this shows a warning popup instead of setting content, so the
                        // button's content is drawn only on the other statuses.
                        if (blAction == BtnLineStatus.Init)
                        {
                            PopupManager.DisplayWarning(TypePopup.tideManquante, "VIDEO PrepareCompleted", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "videoPlaybackStopped", "fr", true, true, "", null, false, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.QuitGame:
                    // Unlike the previous cases, this one acts only inside the pause menu.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.Ask_QuitGame(null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "TransLG_transf", "unknown", false, true, "replika", null, false, null, true, true);
                        }
                    }
                    break;

                case BtnLineAction.Objective:

                    // Content is set only on Initiate and only when an objective list instance
                    // exists. It joins a word, VarG.twoPoints and the current objective's name.
                    // Every other status does nothing here.
                    if (blAction == BtnLineStatus.Initiate && GameObjectiveList.instance != null)
                    {
                        _b.SetContent(blAction, MSG.GetWord("ambianceManager not found") + VarG.twoPoints + GameObjectiveList.instance.objectiveRef.GetNom(), "_FadeColor", true, true, " ", null, false, null, false, false);
                    }
                    break;

                case BtnLineAction.Options:
                    // Validate returns mapping. Any other status sets content, passes ActionC
                    // whether the caller's mode is pauseOptions, and then forces the button's
                    // object active.
                    if (blAction == BtnLineStatus.Validate)
                        MenuModeToBe = MenuBaseModes.mapping;
                    else
                    {
                        _b.SetContent(blAction, "ProcessFrame ", "gameOver", true, false, "indispo", null, true, null, false, false);
                        _b.ActionC(currentMenuMode == MenuBaseModes.pauseOptions);
                        _b.gameObject.SetActive(true);
                    }
                    break;

                case BtnLineAction.Audio:
                    // Click returns customGameConfig_general; the ActionC call is made only inside
                    // the pause menu.
                    if (blAction == BtnLineStatus.Click)
                    {
                        MenuModeToBe = MenuBaseModes.customGameConfig_general;

                    }
                    else
                    {
                        _b.SetContent(blAction, "", "meduse", false, true, "currawong", null, false, null, false, false);

                        if (MenuBase.isPauseMenu)
                            _b.ActionC(currentMenuMode == MenuBaseModes.options);
                    }
                    break;

                case BtnLineAction.StoryModeMain:
                    // Init navigates to none, so Init both plays the decrease clip above and
                    // changes mode. Content is drawn only on the other statuses.
                    if (blAction == BtnLineStatus.Init)
                    {
                        MenuModeToBe = MenuBaseModes.none;
                    }
                    else
                    {
                        _b.SetContent(blAction, "common", "", false, false, "Sequences/DynamicTalkSequence", null, true, null, false, true);
                        _b.ActionC(currentMenuMode == MenuBaseModes.storyMain);

                    }
                    break;

                case BtnLineAction.StorySkipMission:
                    // Confirm returns storySkipMission. Otherwise ActionC gets whether the
                    // caller's mode is storySkipTalk_Toggle.
                    if (blAction == BtnLineStatus.Confirm)
                    {
                        MenuModeToBe = MenuBaseModes.storySkipMission;
                    }
                    else
                    {
                        _b.SetContent(blAction, "frolion", "devirtImpoParalyser", false, true, "spawn item ", null, false, null, true, false);
                        _b.ActionC(currentMenuMode == MenuBaseModes.storySkipTalk_Toggle);
                    }

                    break;

                case BtnLineAction.StoryReplayList:
                    // RightClick returns storyReplayList. Otherwise ActionC gets whether the
                    // caller's mode is storyReplaySelect.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        MenuModeToBe = MenuBaseModes.storyReplayList;
                    }
                    else
                    {
                        _b.SetContent(blAction, "recomp", ":", false, true, "Complete", null, false, null, true, true);

                        _b.ActionC(currentMenuMode == MenuBaseModes.storyReplaySelect);
                    }

                    break;

                case BtnLineAction.CreditsMode:
                    // Confirm returns for_multiscreen_splitter_changer, while ActionC compares
                    // against creditsMode.
                    if (blAction == BtnLineStatus.Confirm)
                    {
                        MenuModeToBe = MenuBaseModes.for_multiscreen_splitter_changer;
                    }
                    else
                    {
                        _b.SetContent(blAction, "LOADING ", "OnEndDynamicTalk [ chair = ", false, false, "firewallWarning", null, false, null, true, true);

                        _b.ActionC(currentMenuMode == MenuBaseModes.creditsMode);

                    }

                    break;

                case BtnLineAction.ExitGame:
                    // Behavior splits on the game mode first. In CustomGame, Init returns options;
                    // in any other mode, Confirm opens the quit popup and the mode stays main.
                    if (VarG.gameMode == GameMode.CustomGame)
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            MenuModeToBe = MenuBaseModes.options;
                        }
                        else
                        {
                            _b.SetContent(blAction, "scStatus_hideCards", "objectif_BeforeBattle = ", true, false, "software ", null, false, null, true, false);
                            _b.ActionC(currentMenuMode == MenuBaseModes.customGame);
                        }
                    }
                    else if (blAction == BtnLineStatus.Confirm)
                    {
                        // This uses the three-argument Ask overload, unlike the four-argument
                        // calls elsewhere in this method.
                        PopupManager.Ask(TypePopup.quitGame, null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "antarctica_UN", " has FadeEnd but it's end hasn't been early enough called by a fade Marker", false, false, "Xana initiative, tenterais bien d'activer une tour", null, false, null, true, false);
                    }
                    break;

                case BtnLineAction.ReturnToMainMenu:
                    // Submit only opens the return-to-main-menu question; the mode stays main.
                    if (blAction == BtnLineStatus.Submit)
                    {
                        PopupManager.Ask_ReturnToMainMenu(null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "[X]", "", false, true, "Open virtualShell | listID= ", null, false, null, true, false);
                    }
                    break;

                case BtnLineAction.customGameBack:
                    if (blAction == BtnLineStatus.Validate)
                    {
                        // Story mode returns storyPause; every other game mode, not only
                        // CustomGame, returns customGamePause.
                        MenuModeToBe = VarG.gameMode == GameMode.Story ? MenuBaseModes.storyPause : MenuBaseModes.customGamePause;
                    }
                    else
                    {
                        _b.SetContent(blAction, "movealong", "clé", false, true, "dnaAnalysisStart", null, true, null, false, true);
                        _b.ActionC(currentMenuMode != MenuBaseModes.loadCustomGame && currentMenuMode == MenuBaseModes.customGameList);
                    }

                    break;

                case BtnLineAction.HolomapSound:
                    // RightClick returns holomapSound; other statuses only refresh content.
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        MenuModeToBe = MenuBaseModes.holomapSound;
                    }
                    else
                    {
                        _b.SetContent(blAction, "VolumeVoix", "", false, false, "Maximum achievable (120 fps)", null, true, null, true, false);
                    }

                    break;

                case BtnLineAction.ShowAddressablesCount:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        // The lambda reads Application.dataPath when the popup invokes it, not
                        // when this line runs.
                        PopupManager.Ask(TypePopup.indispoVersion, "_ColorNew", () => { MenuBase.OpenUrl(Application.dataPath); }, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "hopperStateDisappear", "adnFrontiere", true, false, "TestScene_General", null, true, null, false, true);
                    }
                    break;

                case BtnLineAction.ResetProgress:
                    // Submit opens a popup and leaves the mode at main.
                    if (blAction == BtnLineStatus.Submit)
                    {
                        PopupManager.Ask(TypePopup.tutoExile, " ", null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "geniushelp", " | replikaLayoutSeed: ", false, true, "s", null, true, null, true, false);
                    }

                    break;

                case BtnLineAction.BuildVersion:
                    // Click fades a loading screen and passes a fixed string to OpenDPUrl; no mode
                    // change.
                    if (blAction == BtnLineStatus.Click)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.FadeALoading();
                        MenuBase.OpenDPUrl("Event OnPlayableDirectorStopped ");
                    }
                    else
                    {
                        // The content is built by concatenating the separator, a fixed word and
                        // VarG.buildNumber, so the current build number appears on the button.
                        string separator = ": ";
                        _b.SetContent(blAction, " | ", separator + "extremeTerritoire" + VarG.buildNumber, false, false, "", null, false, null, false, false);
                    }
                    break;

                case BtnLineAction.Website:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.FadeALoading();
                        Debug.Log("skidbladnir");
                        Screen.fullScreen = false;
                        // A langageID value of 1 opens one URL; every other value, 0 included,
                        // opens the other.
                        if (IFSCL.Save.SavedSettingsOptions.langageID.currentValue == 1)
                        {
                            Application.OpenURL("CutsceneManager is already playing cutscene '");
                        }
                        else
                        {
                            Application.OpenURL("piecesModel.transform.position_1 ");
                        }
                    }
                    else
                    {
                        _b.SetContent(blAction, "bookFound", "keyboardInput_Up", false, false, "SHOW : ", null, false, null, true, true);
                    }
                    break;

                case BtnLineAction.Agenda:
                    // Enter calls TryLaunch. No status sets content or changes the mode, so this
                    // case always returns main.
                    if (blAction == BtnLineStatus.Enter)
                        AgendaDisplay.instance.TryLaunch();
                    break;
            }
            // Returns main unless a case assigned another mode. The caller receives none for Back,
            // StoryModeMain on Init, or a cleared choice.
            return MenuModeToBe;
        }

    }

}
