/*
 * Handles one event on a menu button line and returns the menu mode the caller should switch to.
 * When the button exists and its control is interactable, DoButtonAction first plays a feedback
 * sound picked from the button's own action kind and the click type. It then switches on that
 * action, or on a forced one, and either performs the action for one trigger status or refreshes
 * the button's label through SetContent for every other status. Toggle settings call ActionB on a
 * SavedSettingsOptions entry before their label is chosen from its currentValue. Behaviour also
 * depends on static state such as MenuBase.isPauseMenu, VarG.gameMode and VarG.langage.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Networking;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine.Rendering.Universal;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        public static MenuBaseModes DoButtonAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // The parameters are copied into locals, and all later code reads these locals.
            MenuButton btn = _b;
            BtnLineStatus action = blAction;
            // The result starts as main, so any branch that does not assign ret, including the
            // default case and branches skipped by pause-menu checks, makes the caller receive
            // main.
            MenuBaseModes ret = MenuBaseModes.main;

            // Sound feedback needs all three checks: a button, its bt control, and interactable
            // set to true. Only LeftClick and RightClick produce a sound here, and other statuses
            // stay silent.
            if (btn != null && btn.bt != null && btn.bt.interactable == true)
            {
                if (action == BtnLineStatus.LeftClick)
                {
                    // The sound is chosen from btn.enm, not from _enmForced. A forced override
                    // changes what the button does but not which sound plays.
                    switch (btn.enm)
                    {
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Phone:
                        case BtnLineAction.QuitGame:
                        case BtnLineAction.SaveGame:
                        case BtnLineAction.Timeline:
                        case BtnLineAction.ResetProfile:
                        case BtnLineAction.BattleTimerSpeed:
                            // These seven action kinds share the tab sound on left click.
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        case BtnLineAction.Options:
                            // Options plays the tab sound when a pause menu instance exists and
                            // the option-select sound otherwise, so the same button sounds
                            // different in the pause menu and outside it.
                            if (MenuBasePause.pauseInstance)
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            else BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // The three custom-game entries share one dedicated selection sound.
                        case BtnLineAction.Custom_NewGame:
                        case BtnLineAction.Custom_ContinueGame:
                        case BtnLineAction.Custom_Settings:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        // IdBased is listed here as well, so a button whose own kind is the
                        // no-override value plays the option-select sound.
                        case BtnLineAction.Discord:
                        case BtnLineAction.IdBased:
                        case BtnLineAction.OfficialWebsite:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.TestScenePlayer:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        case BtnLineAction.Quit:
                            // Quit stays silent when a pause menu instance exists and the static
                            // MenuBase.currentMenuMode, not the currentMenuMode parameter, is one
                            // of the listed modes. In every other case it plays the back sound.
                            if (MenuBasePause.pauseInstance && (MenuBase.currentMenuMode == MenuBaseModes.upgrade || MenuBase.currentMenuMode == MenuBaseModes.pill || MenuBase.currentMenuMode == MenuBaseModes.reputation
                                || MenuBase.currentMenuMode == MenuBaseModes.scoreDetails || MenuBase.currentMenuMode == MenuBaseModes.ladderView || MenuBase.currentMenuMode == MenuBaseModes.mapping
                            || MenuBase.currentMenuMode == MenuBaseModes.timerSpeedConfig || MenuBase.currentMenuMode == MenuBaseModes.experiencePointsMode || MenuBase.currentMenuMode == MenuBaseModes.objectiveRating || MenuBase.currentMenuMode == MenuBaseModes.none))
                                ;
                            else BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            break;
                        // Any left-clicked kind not listed above plays the generic select sound.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (action == BtnLineStatus.RightClick)
                {
                    // Every right click on an interactable button plays the decrease sound,
                    // whatever the button's kind.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            // The action to run is resolved only after the sound has been played.
            BtnLineAction enm = btn.enm;

            // IdBased works as the no-override value: any other _enmForced replaces the button's
            // own kind. For example, passing Credits makes a Fullscreen button behave as Credits,
            // while its sound still follows Fullscreen.
            if (_enmForced != BtnLineAction.IdBased)
            {
                enm = _enmForced;
            }

            // In most cases, one status performs the action (LeftClick, RightClick, Enter, Exit or
            // Init, which differs from case to case) and every other status only refreshes the
            // label. A few cases act under a pause-menu or game-mode condition instead.
            switch (enm)
            {

                case BtnLineAction.Fullscreen:
                    {
                        // A left click flips the fullscreen state and writes the label for the new
                        // state. Any other status only shows the label matching the current state
                        // without changing it.
                        if (action == BtnLineStatus.LeftClick)
                        {
                            if (Screen.fullScreen == true)
                            {
                                Debug.Log(" ");
                                Screen.fullScreen = false;

                                // Fullscreen has just been turned off, so the label for the
                                // windowed state is written.
                                btn.SetContent(action, ": ", MSG.GetWord("no PP_Real Influence for loc "), true, false, "comet", null, true, null, false, true);
                            }
                            else
                            {
                                Screen.fullScreen = true;

                                // Fullscreen has just been turned on, so the label for the
                                // fullscreen state is written.
                                btn.SetContent(action, "221o", MSG.GetWord(""), true, true, "EmbarquementCadre_Fill", null, false, null, true, false);
                            }
                        }
                        else
                        {
                            // This branch reads the current state without changing it, for
                            // statuses other than left click.
                            if (Screen.fullScreen == true)
                            {
                                btn.SetContent(action, "completed", MSG.GetWord("DEBUGMAT"), true, true, "root", null, true, null, false, false);
                            }
                            else
                            {
                                btn.SetContent(action, "new langage global culture selected: ", MSG.GetWord(", fallback to Default Values"), false, false, "kill", null, true, null, false, false);
                            }
                        }
                    }
                    break;
                case BtnLineAction.Audio:
                    {
                        // Exit returns customGameRoot to the caller. Every other status redraws
                        // the label.
                        if (action == BtnLineStatus.Exit)
                        {
                            ret = MenuBaseModes.customGameRoot;
                        }
                        else
                        {
                            btn.SetContent(action, "---", "", false, true, "#C0404F", null, false, null, false, true);
                        }
                    }
                    break;

                case BtnLineAction.Display:
                    {
                        // Init maps to the options mode. Every other status redraws the label.
                        if (action == BtnLineStatus.Init)
                        {
                            ret = MenuBaseModes.options;
                        }
                        else btn.SetContent(action, "\n", "confirmDevirt of ", false, true, "block", null, true, null, true, false);
                    }
                    break;
                case BtnLineAction.Accessibility:
                    {
                        // Only a left click leads to customGameConfig. Other statuses redraw the
                        // label.
                        if (action == BtnLineStatus.LeftClick)
                            ret = MenuBaseModes.customGameConfig;
                        else btn.SetContent(action, "", "pilotbird", false, true, "ImpoTransporteur", null, false, null, true, true);
                    }
                    break;

                case BtnLineAction.Mapping:
                    {
                        // A right click returns storyMain. Other statuses redraw the label.
                        if (action == BtnLineStatus.RightClick)
                        {
                            ret = MenuBaseModes.storyMain;
                        }
                        else btn.SetContent(action, " DESTINATION :", "checking.. ", false, true, "", null, true, null, true, false);
                    }
                    break;
                case BtnLineAction.VmapSkid:
                    {
                        // Enter leads to the skid-mode configuration screen. Other statuses redraw
                        // the label.
                        if (action == BtnLineStatus.Enter)
                        {
                            ret = MenuBaseModes.customGameConfig_skidModeConfig;
                        }
                        else btn.SetContent(action, ": ", "bgLoop", false, true, "obj_none", null, true, null, false, false);
                    }
                    break;
                case BtnLineAction.MacrocodeRulesExceptions:
                    {
                        // This case never calls SetContent. In the pause menu, Exit raises a
                        // warning popup whose confirm callback is OnOpenMacrocodeConfig, and every
                        // other status calls OnClickMacroTemplate directly. Outside the pause
                        // menu, every status calls OnClickMacrocodeSample.
                        if (MenuBase.isPauseMenu)
                        {
                            if (action == BtnLineStatus.Exit)
                            {
                                PopupManager.DisplayWarning(TypePopup.ingameMacrocodeConfigWarning, "stb", new PopupManager.PopupAction(OnOpenMacrocodeConfig), null);
                            }
                            else OnClickMacroTemplate();
                        }
                        else
                        {
                            OnClickMacrocodeSample();
                        }
                    }
                    break;

                case BtnLineAction.BattleTimerSpeed:
                    {
                        // ActionB runs before currentValue and nom are read, so the label below
                        // reflects any change ActionB made to the setting for this event.
                        btn.ActionB(action, SavedSettingsOptions.battleTimerSpeed, false, false, false, true, null, false, false);
                        // The setting's name is reused as the first text of every label variant
                        // below.
                        string nom = SavedSettingsOptions.battleTimerSpeed.nom;

                        // Each supported value, 0 to 3, picks one of two labels depending on
                        // whether VarG.langage equals a given string. A value outside 0 to 3
                        // leaves the label untouched.
                        switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                        {
                            case 0:
                                if (VarG.langage == "AfterSceneLoad ENDED in ")
                                {
                                    btn.SetContent(action, nom, MSG.GetWord("nanterre"), false, true, "WAIT FOR CONTINUE SKIP...", null, true, null, true, true);
                                }
                                else btn.SetContent(action, nom, MSG.GetWord("addingBuildCommand"), false, false, "\n", null, true, null, true, false);
                                break;
                            case 1:
                                if (VarG.langage == ":")
                                {
                                    btn.SetContent(action, nom, MSG.GetWord("xana voudrait créer des monstres mais c'est indispo dans le réseau pour l'instant"), false, true, "UpdateRainAndLightings ", null, false, null, true, true);
                                }
                                else btn.SetContent(action, nom, MSG.GetWord("\""), false, false, " - TryFastConnexion SUCCEDED", null, false, null, false, false);
                                break;
                            case 2:
                                // Value 2 chooses its label by comparing the language code with
                                // "FR". The other values compare against their own strings.
                                if (VarG.langage == "FR")
                                {
                                    btn.SetContent(action, nom, MSG.GetWord("BuildGUID"), false, false, "... à éviter les eclats de glace, à se déplacer sur la carte et à acheter des recherches de comportement", null, false, null, true, true);
                                }
                                else btn.SetContent(action, nom, MSG.GetWord("skidbladnir"), false, true, "quail-plover", null, false, null, true, false);
                                break;
                            case 3:
                                if (VarG.langage == "connexionLyoko")
                                {
                                    btn.SetContent(action, nom, MSG.GetWord("cannot find obj_"), true, false, "minla", null, true, null, false, true);
                                }
                                else btn.SetContent(action, nom, MSG.GetWord("HIDE TPS FEEDBACK (popupActivated)"), true, true, "Cutscene // ", null, true, null, false, false);
                                break;
                        }
                    }
                    break;
                case BtnLineAction.ParenthesisMode:
                    {
                        // ActionB updates the setting first. Its two values, 0 and 1, each map to
                        // one fixed label, and any other value writes no label.
                        btn.ActionB(action, SavedSettingsOptions.parenthesisMode, true, true, true, true, null, true, false);

                        switch (SavedSettingsOptions.parenthesisMode.currentValue)
                        {
                            case 0:
                                {
                                    btn.SetContent(action, "fullscreen", MSG.GetWord("transfimpo"), false, true, "fullscreen", null, false, null, true, true);
                                }
                                break;
                            case 1:
                                {
                                    btn.SetContent(action, "SKID / fixing DomainClearLikeReload linkedLGuide.territoire = null", MSG.GetWord("|"), true, true, "aelita", null, true, null, false, false);
                                }
                                break;
                        }
                    }
                    break;
                case BtnLineAction.CamShakeElevator:
                    {
                        // ActionB updates the setting first. Values 0 and 1 each select one label,
                        // and any other value leaves the label as it was.
                        btn.ActionB(action, SavedSettingsOptions.camShakeElevator, false, false, false, false, null, true, true);
                        switch (SavedSettingsOptions.camShakeElevator.currentValue)
                        {
                            case 0:
                                {
                                    btn.SetContent(action, "playedUnit not yet set", MSG.GetWord("SET NEXT overv MATER as BUGGUED for "), true, true, "BitmapContent/Spritesheet/sps_jeremieFiles", null, false, null, false, true);
                                }
                                break;
                            case 1:
                                {
                                    btn.SetContent(action, "DatabaseCH/", MSG.GetWord("cbVertanimOff"), false, false, "fr", null, true, null, false, false);
                                }
                                break;
                        }
                    }
                    break;
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    {
                        // This follows the same order as the other toggles: ActionB first, then a
                        // label chosen from the updated value, 0 or 1.
                        btn.ActionB(action, SavedSettingsOptions.displayReadmeShallPauseGame, false, true, true, false, null, false, false);

                        switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                        {
                            case 0:
                                {
                                    btn.SetContent(action, "LOAD gameOptions BY GAME MODE", MSG.GetWord("Sequences/DiaryWritingSequence"), true, true, "Resolve OngameEvent ", null, false, null, false, true);
                                }
                                break;
                            case 1:
                                {
                                    btn.SetContent(action, "_MainTex", MSG.GetWord("keyboardInput_Down"), false, true, "\n", null, true, null, true, true);
                                }
                                break;
                        }
                    }
                    break;
                case BtnLineAction.CustomGameTooltips:
                    {
                        // ActionB runs first. The label is then chosen from the new 0 or 1 value,
                        // and other values are ignored.
                        btn.ActionB(action, SavedSettingsOptions.customGameTooltipsEnabled, true, true, false, true, null, true, true);

                        switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                        {
                            case 0:
                                {
                                    btn.SetContent(action, "blocWaitExchangeDNA", MSG.GetWord("<line-indent=29>systemicglobal</line-indent>\n"), true, false, "tattler", null, false, null, true, false);
                                }
                                break;
                            case 1:
                                {
                                    btn.SetContent(action, "ResultsScene", MSG.GetWord("/"), true, false, "sc_punicwars", null, true, null, false, false);
                                }
                                break;
                        }
                    }
                    break;
                case BtnLineAction.Difficulty:
                    {
                        // ActionB updates the difficultyLevel setting, but the label is chosen
                        // from DifficultyManager.GetCurrentDifficulty(), not from the setting's
                        // currentValue.
                        btn.ActionB(action, SavedSettingsOptions.difficultyLevel, true, false, false, false, null, true, false);
                        switch (DifficultyManager.GetCurrentDifficulty())
                        {
                            case 0:
                                {
                                    btn.SetContent(action, "", MSG.GetWord("open"), false, true, "storyMode", null, false, null, false, false);
                                }
                                break;
                            case 1:
                                {
                                    // Only difficulty 1 has a language-specific label. Values 0
                                    // and 2 use a single label each.
                                    if (VarG.langage == "timeSpan.Hours ")
                                    {
                                        btn.SetContent(action, "0000", MSG.GetWord("web_"), true, false, "validating ", null, false, null, false, false);
                                    }
                                    else btn.SetContent(action, "obj_closedElevator", MSG.GetWord("_content"), false, true, "blocXanaControl", null, false, null, true, true);
                                }
                                break;
                            case 2:
                                {
                                    btn.SetContent(action, "UWOH / MathEditor", MSG.GetWord("elevator"), true, false, "OnClickSkidPanel", null, false, null, false, false);
                                }
                                break;
                        }
                    }
                    break;
                case BtnLineAction.ScreenFolder:
                    {
                        // Enter shows the quick loading screen and leaves fullscreen. It then
                        // creates the screenshot directory if it is missing, so the folder exists
                        // before the operating system is asked to open that path.
                        if (action == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.QuickOn();
                            Debug.Log("</size>\n ");
                            Screen.fullScreen = false;
                            if (!Directory.Exists(VarG.screenshotPath))
                            {
                                Directory.CreateDirectory(VarG.screenshotPath);
                            }
                            Application.OpenURL(VarG.screenshotPath);
                        }
                        else
                        {
                            // The label differs on macOS. Every other operating system family gets
                            // the second label.
                            if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                            {
                                btn.SetContent(action, "book_mobyDick", "EndAnimRevirt called", true, true, " has been loaded", null, false, null, false, false);
                            }
                            else btn.SetContent(action, "SetInstalling: false", "load ended: ", false, true, "webDataResearch", null, true, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.DataSecurity:
                    {
                        // This button does nothing in the pause menu, and the method then returns
                        // main.
                        if (!MenuBase.isPauseMenu)
                        {
                            if (action == BtnLineStatus.Enter)
                            {
                                SystemWorldCanvas.instance.quickLoadingScreen.QuickOff();
                                // The privacy URL is fetched asynchronously, and the result
                                // arrives later through MenuBase's success or failure callbacks.
                                // This call returns immediately.
                                UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(new System.Action<string>(MenuBase.OnDataPrivacyWebsiteSuccess), new System.Action<string>(MenuBase.OnDataPrivacyWebsiteFailure));
                            }
                            else
                            {
                                btn.SetContent(action, " is Inactive", "OnLocationDelegate ", false, true, "cancelled", null, true, null, true, true);
                            }
                        }
                    }
                    break;
                case BtnLineAction.ResetOptions:
                    {
                        // This case works only outside the pause menu: Init asks for confirmation
                        // through a ResetOptions warning popup with no callbacks, and other
                        // statuses redraw the label.
                        if (!MenuBase.isPauseMenu)
                        {
                            if (action == BtnLineStatus.Init)
                            {
                                PopupManager.DisplayWarning(TypePopup.ResetOptions, " OnCloseWindow", null, null);
                            }
                            else btn.SetContent(action, "", " ", true, true, "Add ", null, false, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.ResetProfile:
                    {
                        // This case also works only outside the pause menu. Here the triggering
                        // status is Exit, which shows the ResetProfile warning.
                        if (!MenuBase.isPauseMenu)
                        {
                            if (action == BtnLineStatus.Exit)
                            {
                                PopupManager.DisplayWarning(TypePopup.ResetProfile, "cannot escape on cutscene, question is displayed", null, null);
                            }
                            else btn.SetContent(action, "#D46D43", "TryAdd GameObjective ", false, false, "confirmLaunchChapter", null, true, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.ResetWindows:
                    {
                        // Unlike the two reset cases above, this one works only inside the pause
                        // menu. Enter calls PopupManager.ResetWindows.
                        if (MenuBase.isPauseMenu)
                        {
                            if (action == BtnLineStatus.Enter)
                            {
                                PopupManager.ResetWindows(null, null);
                            }
                            else btn.SetContent(action, "search", " loc: ", true, true, "IntroVideoScene", null, false, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.Objective:
                    {
                        // The objective label is written only on Init. If no temporary main
                        // objective exists, the label is not touched at all.
                        if (action == BtnLineStatus.Init)
                        {
                            if (GameObjectiveList.GetTemporaryMainObjective() != null)
                            {
                                // The label joins a translated word, VarG.twoPoints and the
                                // objective's untranslated name. GetTemporaryMainObjective is
                                // called again here after the null check.
                                btn.SetContent(action, MSG.GetWord("PlayEquivalent DangerLevelMusic ") + VarG.twoPoints + GameObjectiveList.GetTemporaryMainObjective().objectiveRef.GetNomNoTrad(), "jeremie", false, false, "energizein", null, false, null, true, false);
                            }
                        }
                    }
                    break;
                case BtnLineAction.Inventory:
                    {
                        // Enter returns the inventory mode. Other statuses redraw the label and
                        // set the transition tools flag.
                        if (action == BtnLineStatus.Enter)
                        {
                            ret = MenuBaseModes.inventory;
                        }
                        else
                        {
                            btn.SetContent(action, "UpdateLeaderOutline", "Pause_AndRealWorldCanvas", false, true, ".json", null, false, null, false, false);
                            // The flag is true only while the currentMenuMode parameter is
                            // itemDetails.
                            btn.SetTransitionTools(currentMenuMode == MenuBaseModes.itemDetails);
                            // The inventory button is kept active on every refresh.
                            btn.gameObject.SetActive(true);
                        }
                    }
                    break;
                case BtnLineAction.Options:
                    {
                        // Enter returns none. On other statuses, the transition tools flag is set
                        // only in the pause menu.
                        if (action == BtnLineStatus.Enter)
                        {
                            ret = MenuBaseModes.none;
                        }
                        else
                        {
                            btn.SetContent(action, " ANNULATION CHUTE, navmeshCut: ", "\n*******************************************************", true, false, "Forward", null, true, null, true, false);
                            if (MenuBase.isPauseMenu)
                            {
                                // The flag is true when the current mode is display.
                                btn.SetTransitionTools(currentMenuMode == MenuBaseModes.display);
                            }
                        }
                    }
                    break;
                case BtnLineAction.ShuffleOptions:
                    {
                        // Init switches to the display mode. Other statuses set the
                        // anti-transition clip flag, which is true only when the current mode is
                        // none.
                        if (action == BtnLineStatus.Init)
                        {
                            ret = MenuBaseModes.display;
                        }
                        else
                        {
                            btn.SetContent(action, "displayLevel", "cannotSaveWhileReboot", true, true, " not found", null, true, null, true, true);
                            btn.SetAntiTransitionClip(currentMenuMode == MenuBaseModes.none);
                        }
                    }
                    break;
                case BtnLineAction.Agenda:
                    {
                        // Enter returns customGameConfig_xanaEarth. The anti-transition clip flag
                        // is true while the agenda mode is open.
                        if (action == BtnLineStatus.Enter)
                        {
                            ret = MenuBaseModes.customGameConfig_xanaEarth;
                        }
                        else
                        {
                            btn.SetContent(action, "STOP MISSION (ended)", "Category", true, false, "Scenes/", null, true, null, true, false);
                            btn.SetAntiTransitionClip(currentMenuMode == MenuBaseModes.agenda);
                        }
                    }
                    break;
                case BtnLineAction.Trombinoscope:
                    {
                        // A left click returns the timeline mode. The anti-transition clip flag
                        // tracks trombinoscopeDetails.
                        if (action == BtnLineStatus.LeftClick)
                        {
                            ret = MenuBaseModes.timeline;
                        }
                        else
                        {
                            btn.SetContent(action, "supersonar", "EnableGenerator", true, true, "memorySelected", null, false, null, false, false);
                            btn.SetAntiTransitionClip(currentMenuMode == MenuBaseModes.trombinoscopeDetails);
                        }
                    }
                    break;
                case BtnLineAction.Timeline:
                    {
                        // Enter returns the trombinoscope mode. The transition tools flag tracks
                        // timelineDetails.
                        if (action == BtnLineStatus.Enter)
                        {
                            ret = MenuBaseModes.trombinoscope;
                        }
                        else
                        {
                            btn.SetContent(action, "locatorBigBarConfirm", "Uninstall Through Remote (multiple) ", false, true, "helpme", null, true, null, false, false);
                            btn.SetTransitionTools(currentMenuMode == MenuBaseModes.timelineDetails);
                        }
                    }
                    break;
                case BtnLineAction.FastTravel:
                    {
                        // Fast travel is available only in the XanaEarth game mode. In any other
                        // mode, Init shows the fastTravelLocked popup, and no menu mode is
                        // returned besides the default main.
                        if (VarG.gameMode == GameMode.XanaEarth)
                        {
                            if (action == BtnLineStatus.Enter)
                            {
                                ret = MenuBaseModes.fastTravel;
                            }
                            else
                            {
                                btn.SetContent(action, "fullscreenInventoryFeedback", " ConfirmInRealPlace ( ", true, false, "returnKey", null, false, null, false, true);
                                // The transition tools flag is true while the fast travel map mode
                                // is open.
                                btn.SetTransitionTools(currentMenuMode == MenuBaseModes.fastTravelMap);
                            }
                        }
                        else
                        {
                            if (action == BtnLineStatus.Init)
                            {
                                PopupManager.DisplayPopup(TypePopup.fastTravelLocked, null, null);
                            }
                            else
                            {
                                btn.SetContent(action, "AssetsLoadWaiter Ended", "connected", false, true, "EndAnimMater", null, true, null, false, true);
                            }
                        }
                    }
                    break;
                case BtnLineAction.Phone:
                    {
                        // A right click shows the restricted-phone popup. Every other status
                        // redraws the label.
                        if (action == BtnLineStatus.RightClick)
                        {
                            PopupManager.DisplayPhoneRestrictedPopup(null, null);
                        }
                        else
                        {
                            btn.SetContent(action, "macro", " - TryFastConnexion FAILED", false, false, "ciblePlural", null, false, null, false, true);
                        }
                    }
                    break;
                case BtnLineAction.SaveGame:
                    {
                        if (action == BtnLineStatus.RightClick)
                        {
                            // A right click opens the game saves list in Story mode and the
                            // auto-saves list in every other game mode.
                            if (VarG.gameMode == GameMode.Story)
                            {
                                ret = MenuBaseModes.gameSaves;
                            }
                            else ret = MenuBaseModes.autoSaves;
                        }
                        else
                        {
                            btn.SetContent(action, "...", "cannotSaveWhileReboot", false, true, "CamElevator", null, false, null, true, false);
                            // The flag is true exactly when the current mode is upgradeMain,
                            // because the saveConfirm check always holds in that case.
                            btn.SetAntiTransitionClip(currentMenuMode != MenuBaseModes.saveConfirm && currentMenuMode == MenuBaseModes.upgradeMain);
                        }
                    }
                    break;
                case BtnLineAction.Credits:
                    {
                        // A left click returns the credits mode. Other statuses redraw the label.
                        if (action == BtnLineStatus.LeftClick)
                        {
                            ret = MenuBaseModes.credits;
                        }
                        else
                        {
                            btn.SetContent(action, "2D_doorUnlockIdle", "marc_laval_TITLE_SCREEN", true, false, " - ", null, true, null, false, false);
                        }
                    }
                    break;
                case BtnLineAction.QuitGame:
                    {
                        // Enter shows a warning popup whose confirm callback is
                        // MenuBase.GoBackTitleScreen, so leaving happens only if the popup is
                        // confirmed.
                        if (action == BtnLineStatus.Enter)
                        {
                            PopupManager.DisplayWarning(TypePopup.gameOverOfferDefXana, " ", new PopupManager.PopupAction(MenuBase.GoBackTitleScreen), null);
                        }
                        else btn.SetContent(action, "player", "<color=magenta>ON ENABLE ", false, false, "doorsPerTerminal of floor ", null, true, null, true, true);
                    }
                    break;
                case BtnLineAction.Quit:
                    {
                        // A right click shows the returnToKadic warning with no callbacks. Other
                        // statuses redraw the label.
                        if (action == BtnLineStatus.RightClick)
                        {
                            PopupManager.DisplayWarning(TypePopup.returnToKadic, "", null, null);
                        }
                        else btn.SetContent(action, "", ".json", true, false, "Editor GameSave", null, true, null, true, true);
                    }
                    break;
                case BtnLineAction.CreatedBy:
                    {
                        // Exit hides the quick loading screen and changes the menu base directly
                        // by name. ret is not set, so the caller still receives main.
                        if (action == BtnLineStatus.Exit)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.QuickOff2();
                            MenuBase.ChangeMenuBase("paramsPresets");
                        }
                        else
                        {
                            string designedBy = "indispo";
                            // string.Concat treats the null entries as empty strings. For example,
                            // with a build number of "12" the result is
                            // "indisposyncCompleted12#37006C".
                            string code = string.Concat(new string[] { designedBy, null, null, "syncCompleted", VarG.buildNumber, null, "#37006C" });
                            btn.SetContent(action, "mastercode", code, true, false, "simulationResult", null, true, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.OfficialWebsite:
                    {
                        // Init leaves fullscreen and opens one of two addresses. A langageID value
                        // of 1 selects the first, and any other value selects the second.
                        if (action == BtnLineStatus.Init)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.QuickOff4();

                            Debug.Log(") so we damage the module");

                            // Like the screenshot folder, fullscreen is left before opening
                            // the page.
                            Screen.fullScreen = false;
                            if (SavedSettingsOptions.langageID.currentValue == 1)
                            {
                                Application.OpenURL("SET QUESTION");
                            }
                            else
                            {
                                Application.OpenURL("<");
                            }
                        }
                        else
                        {
                            btn.SetContent(action, " is already contained in ", "ruby", false, false, "61", null, false, null, true, true);
                        }
                    }
                    break;
                case BtnLineAction.DoWait:
                    {
                        // Only Enter does anything here: it asks the agenda display to launch.
                        // Other statuses neither redraw a label nor change the mode.
                        if (action == BtnLineStatus.Enter)
                        {
                            AgendaDisplay.instance.TryLaunch();
                        }
                    }
                    break;
                // Action kinds without a case have no effect beyond the sound played earlier.
                default:
                    break;
            }

            // The caller receives main unless one of the branches above assigned another mode.
            return ret;
        }
    }
}
