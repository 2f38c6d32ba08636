/*
 * Turns one menu button event into feedback and a menu mode to return. For Press or RightClick on
 * an interactable button it first plays a menu sound. It then dispatches on the button's action,
 * or on a forced one, to refresh the button's content, change settings, open popups or folders, or
 * pick a mode. It reads shared state from MenuBase (pause flag and current mode), the VarG globals
 * and the SavedSettingsOptions entries, and returns main whenever no case picks another mode.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using TMPro;
using IFSCL.Save;

namespace IFSCL.UI
{
public partial class MenuButtonAction
{
    /// <summary>
    /// Handles one event (blAction) for button _b and returns the menu mode the caller should move
    /// to. currentMenuMode is the caller's mode and only drives the per-button state calls in the
    /// second switch; the sound step reads MenuBase.currentMenuMode instead. If _enmForced is
    /// anything other than IdBased, it replaces the button's own action for the dispatch step. The
    /// sound choice always uses _b.enm.
    /// </summary>
    public static MenuBaseModes __BB_OBFUSCATOR_25(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
    {
        // Default return value. Cases that only refresh content, or that end in a popup or a URL,
        // leave it as main. Only cases that assign result send the caller to another mode.
        MenuBaseModes result = MenuBaseModes.main;
        // Sound is played only when the button, its UI Button component and its interactable flag
        // all check out. The dispatch switch below runs whatever this check finds.
        if (_b != null && _b.bt != null && _b.bt.interactable)
        {
            // Only Press and RightClick make a sound here. Click, Confirm, Init, Refresh and the
            // other statuses reach the dispatch switch silently.
            if (blAction == BtnLineStatus.Press)
            {
                switch (_b.enm)
                {
                    case BtnLineAction.Inventory:
                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                        break;
                    // Options uses the tab sound inside the pause menu, where
                    // MenuBasePause.pauseInstance is set, and the option-select sound elsewhere.
                    case BtnLineAction.Options:
                        if (MenuBasePause.pauseInstance)
                        {
                            BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.menuBtnTab);
                        }
                        else
                        {
                            BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                        }
                        break;
                    case BtnLineAction.ConfigStartup:
                        BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                        break;
                    // IdBased shares the option-select sound with Difficulty. It is also the
                    // default of _enmForced, which means no override.
                    case BtnLineAction.IdBased:
                    case BtnLineAction.Difficulty:
                        BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                        break;
                    // Back-type button. In the pause menu the return sound is suppressed while
                    // MenuBase.currentMenuMode is one of the listed modes, including none. For
                    // example, paused in options, pressing it plays nothing; paused in inventory,
                    // it plays sonMenuBtnRetour. Outside the pause menu it always plays.
                    case BtnLineAction.ResumeGameButtonPlus:
                        if (MenuBasePause.pauseInstance)
                        {
                            if (MenuBase.currentMenuMode != MenuBaseModes.loadSave && MenuBase.currentMenuMode != MenuBaseModes.options && MenuBase.currentMenuMode != MenuBaseModes.trombinoscopeMenu && MenuBase.currentMenuMode != MenuBaseModes.phone && MenuBase.currentMenuMode != MenuBaseModes.customGame_holodeck_treelvl && MenuBase.currentMenuMode != MenuBaseModes.shuffleOptions && MenuBase.currentMenuMode != MenuBaseModes.shuffleOptions && MenuBase.currentMenuMode != MenuBaseModes.mispelMenu && MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_gamerule && MenuBase.currentMenuMode != MenuBaseModes.none)
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                        }
                        else
                        {
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                        }
                        break;
                    default:
                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                        break;
                }
            }
            else if (blAction == BtnLineStatus.RightClick)
            {
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
            }
        }
        // The forced action, when given, decides the behaviour below. For example, passing Audio
        // with RightClick returns options_sound even if the button's own action is Credits.
        BtnLineAction enm = _b.enm;
        if (_enmForced != BtnLineAction.IdBased)
        {
            enm = _enmForced;
        }
        switch (enm)
        {
            case BtnLineAction.Fullscreen:
            {
                // On Click the screen mode is toggled and the content call then matches the new
                // state. After leaving fullscreen it shows the windowed content, after entering it
                // the fullscreen content. Any other status only refreshes the content for the
                // current Screen.fullScreen value.
                if (blAction == BtnLineStatus.Click)
                {
                    if (Screen.fullScreen)
                    {
                        Debug.Log("");
                        Screen.fullScreen = false;
                        _b.__BB_OBFUSCATOR_119(blAction, "\n<color=yellow>", MSG.__BB_OBFUSCATOR_43("storyModeCarthage"), false, true, "Shaders/Dissolve/SpriteColorDissolveBorderTextureDarken", null, true, null, false, false);
                        break;
                    }
                    Screen.fullScreen = true;
                    _b.__BB_OBFUSCATOR_72(blAction, " ", MSG.GetWord("capRotationTarget : "), true, false, ".", null, true, null, false, false);
                    break;
                }
                else
                {
                    if (Screen.fullScreen)
                    {
                        _b.__BB_OBFUSCATOR_29(blAction, "*******************************************", MSG.GetWord("territoireVmap"), false, true, " cannot find REALGUIDE | WorldType= ", null, true, null, false, false);
                        break;
                    }
                    _b.SetContent(blAction, "°", MSG.__BB_OBFUSCATOR_11("tskid"), true, true, "DiaryFolder_DB", null, true, null, false, true);
                    break;
                }
            }
            case BtnLineAction.Audio:
            {
                // RightClick opens the sound options mode. Every other status only refreshes the
                // row's content.
                if (blAction == BtnLineStatus.RightClick)
                {
                    result = MenuBaseModes.options_sound;
                    break;
                }
                _b.__BB_OBFUSCATOR_51(blAction, "CamTransporterLoop", "system", true, true, "Weather", null, true, null, false, false);
                break;
            }
            case BtnLineAction.Display:
            {
                // Click goes to the display mode. Every other status redraws the button.
                if (blAction == BtnLineStatus.Click)
                {
                    result = MenuBaseModes.display;
                    break;
                }
                _b.__BB_OBFUSCATOR_83(blAction, "cathedrale", "undock", false, true, "Start PreLW_Devirt /origin: ", null, false, null, false, true);
                break;
            }
            case BtnLineAction.Accessibility:
            {
                if (blAction == BtnLineStatus.RightClick)
                {
                    result = MenuBaseModes.accessibility;
                    break;
                }
                _b.__BB_OBFUSCATOR_40(blAction, "closeAllWindows_byShutdown", "#304793", false, false, "<mspace=18>", null, true, null, true, true);
                break;
            }
            case BtnLineAction.Mapping:
            {
                // Exit is the status that returns the mapping mode here, unlike Click or Press in
                // neighbouring cases. Changing which status a case reacts to changes how the row
                // is reached.
                if (blAction == BtnLineStatus.Exit)
                {
                    result = MenuBaseModes.mapping;
                    break;
                }
                _b.__BB_OBFUSCATOR_5(blAction, "LyokoGuidePrefab", " target ", true, false, "hyperscanSetToGlobal", null, true, null, false, true);
                break;
            }
            case BtnLineAction.VmapSkid:
            {
                // Press returns customGameConfig_xanaLyoko. Otherwise only the content is
                // refreshed.
                if (blAction == BtnLineStatus.Press)
                {
                    result = MenuBaseModes.customGameConfig_xanaLyoko;
                    break;
                }
                _b.__BB_OBFUSCATOR_72(blAction, "actionAlreadyPerformed", "", false, false, " | asOpened=", null, false, null, true, true);
                break;
            }
            case BtnLineAction.MacrocodeRulesExceptions:
            {
                if (MenuBase.isPauseMenu)
                {
                    // Confirm opens the pauseReconnexion popup. Its callback plays a sound only
                    // when the answer is true, then clears the warning with TypePopup.NONE in both
                    // cases. Other statuses in pause go to MenuButtonAction.openinputFunc with the
                    // same button and status.
                    if (blAction == BtnLineStatus.Confirm)
                    {
                        PopupManager.__BB_OBFUSCATOR_105(TypePopup.pauseReconnexion, "connectionInProgress", delegate(bool b)
                        {
                            if (b)
                            {
                                BanqueSonore.instance.data.mauvaisMotPourRentrer.UIPlay();
                            }
                            PopupManager.DisplayWarning(TypePopup.NONE, "", null, null);
                        }, null);
                        break;
                    }
                    MenuButtonAction.openinputFunc(_b, blAction);
                    break;
                }
                else
                {
                    _b.__BB_OBFUSCATOR_31();
                    break;
                }
            }
            case BtnLineAction.BattleTimerSpeed:
            {
                // The setting row is first passed to _b together with the SavedSettingsOptions
                // entry. The label is then chosen from the entry's currentValue after that call.
                // For example, with a value of 2 the language test picks between the two calls of
                // that branch. A value outside 0–3 gets no label call.
                _b.__BB_OBFUSCATOR_78(blAction, SavedSettingsOptions.battleTimerSpeed, false, true, false, true, null, false, true);
                string nom = SavedSettingsOptions.battleTimerSpeed.nom;
                switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                {
                    case 0:
                        // Each value compares VarG.langage with a literal and uses one of two
                        // label calls. Both pass the setting's nom as the first text.
                        if (VarG.langage == "connectionEstablished")
                        {
                            _b.__BB_OBFUSCATOR_72(blAction, nom, MSG.__BB_OBFUSCATOR_11("sunbird"), false, false, "<line-indent=29>", null, true, null, false, false);
                        }
                        else
                        {
                            _b.__BB_OBFUSCATOR_119(blAction, nom, MSG.GetWord("UpdateDynamicPos as SELECTED"), false, false, "rec_{0:0000}_{1:00}_{2:00}_{3}", null, false, null, true, true);
                        }
                        break;
                    case 1:
                        if (VarG.langage == "sc_punicwars_2_place")
                        {
                            _b.__BB_OBFUSCATOR_83(blAction, nom, MSG.__BB_OBFUSCATOR_43("cannot find (or cannot teleport to) "), false, true, "CLICK actionType - 2 - ", null, true, null, true, true);
                        }
                        else
                        {
                            _b.__BB_OBFUSCATOR_119(blAction, nom, MSG.__BB_OBFUSCATOR_43(" / groundDistance "), false, false, "", null, false, null, false, false);
                        }
                        break;
                    case 2:
                        if (VarG.langage == " ")
                        {
                            _b.__BB_OBFUSCATOR_34(blAction, nom, MSG.GetWord("tryopenNS for"), false, true, "tunnel", null, true, null, true, false);
                        }
                        else
                        {
                            _b.__BB_OBFUSCATOR_29(blAction, nom, MSG.GetWord("_StatusTex"), true, true, "carteGraph_distributeEnd", null, true, null, true, true);
                        }
                        break;
                    case 3:
                        if (VarG.langage == "/ playerY =")
                        {
                            _b.SetContent(blAction, nom, MSG.__BB_OBFUSCATOR_43("TestScene_General"), false, false, "B_IsMoving", null, true, null, true, true);
                        }
                        else
                        {
                            _b.__BB_OBFUSCATOR_72(blAction, nom, MSG.GetWord("ManageLyokoGuides_OnMazeClosing"), false, false, "", null, false, null, false, true);
                        }
                        break;
                }
                break;
            }
            case BtnLineAction.ParenthesisMode:
            {
                // Two-state setting: currentValue 0 and 1 each get a label call. Any other value
                // leaves the row as the first call left it.
                _b.__BB_OBFUSCATOR_137(blAction, SavedSettingsOptions.parenthesisMode, false, false, false, true, null, true, false);
                int currentValue = SavedSettingsOptions.parenthesisMode.currentValue;
                if (currentValue != 0)
                {
                    if (currentValue == 1)
                    {
                        _b.__BB_OBFUSCATOR_34(blAction, "hyperscanCannotLocateUntilReset", MSG.GetWord("hopper3D_sphere"), false, false, " | wordToTranslate ", null, true, null, false, true);
                    }
                }
                else
                {
                    _b.__BB_OBFUSCATOR_119(blAction, "GamePreInit | Load DataLoader Addressables | Load StartObjects | Load AbstractReadmeScene | Load Programs", MSG.GetWord("world"), true, false, "dunbar", null, false, null, true, false);
                }
                break;
            }
            case BtnLineAction.CamShakeElevator:
            {
                // Same pattern as the other toggles. The entry is handed to _b first, then the
                // label is picked from currentValue 0 or 1.
                _b.__BB_OBFUSCATOR_89(blAction, SavedSettingsOptions.camShakeElevator, true, false, false, false, null, false, true);
                int currentValue = SavedSettingsOptions.camShakeElevator.currentValue;
                if (currentValue != 0)
                {
                    if (currentValue == 1)
                    {
                        _b.__BB_OBFUSCATOR_83(blAction, "territoireVmap", MSG.__BB_OBFUSCATOR_11("embarquement"), true, false, " -- ", null, false, null, false, true);
                    }
                }
                else
                {
                    _b.__BB_OBFUSCATOR_40(blAction, "incorrectValue", MSG.__BB_OBFUSCATOR_43(""), false, false, "transMode", null, true, null, true, false);
                }
                break;
            }
            case BtnLineAction.DisplayReadmeShallPauseGame:
            {
                // Calls ActionB with the readme-pause setting, then labels the row for value 1 or
                // 0. Other values get no label.
                _b.ActionB(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, true, true, false, null, false, false);
                int currentValue = SavedSettingsOptions.displayReadmeShallPauseGame.currentValue;
                if (currentValue != 0)
                {
                    if (currentValue == 1)
                    {
                        _b.__BB_OBFUSCATOR_72(blAction, "", MSG.__BB_OBFUSCATOR_11("\n infinite wait"), false, true, "indispo", null, true, null, true, false);
                    }
                }
                else
                {
                    _b.__BB_OBFUSCATOR_29(blAction, "targetOriginPivot NULL ERROR", MSG.__BB_OBFUSCATOR_43("icPersoAnimOn"), true, false, "Upsilon Corporation", null, false, null, true, false);
                }
                break;
            }
            case BtnLineAction.CustomGameTooltips:
            {
                // Tooltip toggle: the setting call comes first, then the label for 0 or 1, with
                // nothing for any other value.
                _b.__BB_OBFUSCATOR_78(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, true, true, false, null, true, true);
                int currentValue = SavedSettingsOptions.customGameTooltipsEnabled.currentValue;
                if (currentValue != 0)
                {
                    if (currentValue == 1)
                    {
                        _b.__BB_OBFUSCATOR_33(blAction, "towerAnim_scan", MSG.__BB_OBFUSCATOR_43(" - OperateTourSupp "), false, true, "dnaIssueRevirtFrontNeeded", null, true, null, true, false);
                    }
                }
                else
                {
                    _b.__BB_OBFUSCATOR_72(blAction, ")", MSG.__BB_OBFUSCATOR_11("fileRecovered"), true, true, "laptopSpawnPos is NULL", null, false, null, true, true);
                }
                break;
            }
            case BtnLineAction.Difficulty:
            {
                _b.__BB_OBFUSCATOR_35(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, true, null, true, false);
                int num = DifficultyManager.__BB_OBFUSCATOR_88();
                if (num != 0)
                {
                    if (num != 1)
                    {
                        if (num == 2)
                        {
                            _b.__BB_OBFUSCATOR_34(blAction, "W", MSG.__BB_OBFUSCATOR_11("classified"), true, true, "START UPDATING", null, true, null, true, true);
                        }
                    }
                    else if (VarG.langage == "EmbarquementCadre_Translation")
                    {
                        _b.__BB_OBFUSCATOR_29(blAction, "terrainSurvol", MSG.__BB_OBFUSCATOR_11("Display Tooltip "), true, false, "loadingInProgress", null, false, null, false, true);
                    }
                    else
                    {
                        _b.SetContent(blAction, "\n", MSG.__BB_OBFUSCATOR_43(" / FromFENLEREN "), true, true, "Lancer detranslation ", null, false, null, false, true);
                    }
                }
                else
                {
                    _b.__BB_OBFUSCATOR_29(blAction, "more than 1 item is inside ", MSG.__BB_OBFUSCATOR_11(""), true, true, "skidFinalization", null, false, null, false, false);
                }
                break;
            }
            case BtnLineAction.ScreenFolder:
            {
                // LeftClick leaves fullscreen before opening the folder, then creates
                // VarG.screenshotPath if it is missing so that Application.OpenURL gets an
                // existing directory. Other statuses refresh the label, using a separate call on
                // macOS.
                if (blAction == BtnLineStatus.LeftClick)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_38();
                    Debug.Log("RENDRE ENERGIE POUR VEHICULE");
                    Screen.fullScreen = false;
                    if (!System.IO.Directory.Exists(VarG.screenshotPath))
                    {
                        System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                    }
                    Application.OpenURL(VarG.screenshotPath);
                    break;
                }
                if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                {
                    _b.__BB_OBFUSCATOR_40(blAction, "cuckoo-hawk", "Pupitre", true, false, "\n<line-indent=58>", null, true, null, false, true);
                    break;
                }
                _b.__BB_OBFUSCATOR_29(blAction, "0000.00", " opening, no shellConnexion found", true, false, "navskidY", null, false, null, true, false);
                break;
            }
            case BtnLineAction.DataSecurity:
            {
                if (MenuBase.isPauseMenu)
                {
                    break;
                }
                if (blAction == BtnLineStatus.Click)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_7();
                    UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(new Action<string>(MenuBase.__BB_OBFUSCATOR_116), new Action<string>(MenuBase.OnDPFailure));
                    break;
                }
                _b.__BB_OBFUSCATOR_29(blAction, "", "simulation", false, false, "MainCameraName", null, false, null, false, true);
                break;
            }
            case BtnLineAction.ResetOptions:
            {
                // Only available outside the pause menu. Confirm shows a warning popup and leaves
                // the mode at main.
                if (MenuBase.isPauseMenu)
                {
                    break;
                }
                if (blAction == BtnLineStatus.Confirm)
                {
                    PopupManager.__BB_OBFUSCATOR_37(TypePopup.NONE, "", null, null);
                    break;
                }
                _b.SetContent(blAction, "incorrectValue", "itemInstanceREF.itemRef.name = ", true, true, "HasCollided with ", null, true, null, true, true);
                break;
            }
            case BtnLineAction.ResetProfile:
            {
                // Also ignored in the pause menu. Exit shows the _OLD5 warning, and other statuses
                // redraw the row.
                if (MenuBase.isPauseMenu)
                {
                    break;
                }
                if (blAction == BtnLineStatus.Exit)
                {
                    PopupManager.DisplayWarning(TypePopup._OLD5, "", null, null);
                    break;
                }
                _b.__BB_OBFUSCATOR_34(blAction, "[LW]", "SystemMemorySize", true, false, "nethack", null, true, null, false, true);
                break;
            }
            case BtnLineAction.ResetWindows:
            {
                if (!MenuBase.isPauseMenu)
                {
                    break;
                }
                if (blAction == BtnLineStatus.Enter)
                {
                    PopupManager.__BB_OBFUSCATOR_65(null, null);
                    break;
                }
                _b.__BB_OBFUSCATOR_72(blAction, "DoKillTransform", "", true, true, "UserReportingClientVersion", null, true, null, false, true);
                break;
            }
            case BtnLineAction.Objective:
            {
                if (blAction == BtnLineStatus.Refresh && GameObjectiveList.__BB_OBFUSCATOR_99() != null)
                {
                    _b.__BB_OBFUSCATOR_72(blAction, MSG.GetWord("{") + VarG.twoPoints + GameObjectiveList.GetLatestUncompletedObjective().objectiveRef.__BB_OBFUSCATOR_25(), "", false, true, "", null, true, null, false, false);
                    break;
                }
                break;
            }
            case BtnLineAction.Inventory:
            {
                // Press returns the inventory mode. This is the same Press that played the tab
                // sound above. Other statuses set the content, pass whether the caller is in
                // inventoryMenu and make sure the button's GameObject is active.
                if (blAction == BtnLineStatus.Press)
                {
                    result = MenuBaseModes.inventory;
                    break;
                }
                _b.__BB_OBFUSCATOR_72(blAction, "CameraBrain", "VolumeMusicGroup_NoContextual", false, false, "visuelUHD_out", null, false, null, true, true);
                _b.__BB_OBFUSCATOR_67(currentMenuMode == MenuBaseModes.inventoryMenu);
                _b.gameObject.SetActive(true);
                break;
            }
            case BtnLineAction.Options:
            {
                // Init returns customGameConfig_startup. Otherwise the content is set, and only in
                // the pause menu a state call gets whether the caller is in mapping.
                if (blAction == BtnLineStatus.Init)
                {
                    result = MenuBaseModes.customGameConfig_startup;
                    break;
                }
                _b.SetContent(blAction, "", "exe", true, false, "camShakeElevator", null, true, null, true, false);
                if (MenuBase.isPauseMenu)
                {
                    _b.__BB_OBFUSCATOR_132(currentMenuMode == MenuBaseModes.mapping);
                    break;
                }
                break;
            }
            case BtnLineAction.ShuffleOptions:
            {
                // Init returns none. Otherwise the content is refreshed, and a state call gets
                // whether the caller is in mapping.
                if (blAction == BtnLineStatus.Init)
                {
                    result = MenuBaseModes.none;
                    break;
                }
                _b.__BB_OBFUSCATOR_51(blAction, "vireo", "monter", false, true, "commandes Input Caret", null, false, null, false, true);
                _b.__BB_OBFUSCATOR_102(currentMenuMode == MenuBaseModes.mapping);
                break;
            }
            case BtnLineAction.Agenda:
            {
                // Confirm goes to agendaMenus. Other statuses keep the button's continuous
                // selected state on while the caller is in the agenda mode.
                if (blAction == BtnLineStatus.Confirm)
                {
                    result = MenuBaseModes.agendaMenus;
                    break;
                }
                _b.__BB_OBFUSCATOR_40(blAction, "transBarreFill", "noAnswerAelita", true, true, "blocWaitExchangeDNA", null, true, null, true, false);
                _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.agenda);
                break;
            }
            case BtnLineAction.Trombinoscope:
            {
                // Click returns trombinoscope. Otherwise the button is redrawn and flagged while
                // the caller is in trombinoscopeMenu.
                if (blAction == BtnLineStatus.Click)
                {
                    result = MenuBaseModes.trombinoscope;
                    break;
                }
                _b.__BB_OBFUSCATOR_40(blAction, "\n", "beforeSceneLoad - ClearLikeDomainReload", false, false, "open", null, false, null, true, true);
                _b.__BB_OBFUSCATOR_102(currentMenuMode == MenuBaseModes.trombinoscopeMenu);
                break;
            }
            case BtnLineAction.Timeline:
            {
                // LeftClick returns timeline. Other statuses refresh the row and pass whether the
                // caller is in timelineMenu.
                if (blAction == BtnLineStatus.LeftClick)
                {
                    result = MenuBaseModes.timeline;
                    break;
                }
                _b.__BB_OBFUSCATOR_72(blAction, "Task_LOAD - List VideoDiaryFiles", "FindFromAdrift", false, true, "pointerD set", null, false, null, true, true);
                _b.__BB_OBFUSCATOR_53(currentMenuMode == MenuBaseModes.timelineMenu);
                break;
            }
            case BtnLineAction.FastTravel:
            {
                // Story mode treats this as a navigation button that returns fastTravelBN on
                // LeftClick. Every other game mode uses LeftClick to open the assistance popup and
                // leaves the mode at main.
                if (VarG.gameMode == GameMode.Story)
                {
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        result = MenuBaseModes.fastTravelBN;
                        break;
                    }
                    _b.SetContent(blAction, "UnityUserReportingPlatform.Post: {0} {1}", "memory", false, true, "doDefendTower - start", null, false, null, false, false);
                    _b.__BB_OBFUSCATOR_56(currentMenuMode == MenuBaseModes.phone_navigateThroughSite);
                    break;
                }
                else
                {
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        PopupManager.__BB_OBFUSCATOR_70(TypePopup.assistance, null, null);
                        break;
                    }
                    _b.__BB_OBFUSCATOR_119(blAction, "file://", "shellNotConnected", false, true, "UniversalRenderPipelineUtils reflection cache build failed. Maybe the API has changed? \n", null, true, null, true, false);
                    break;
                }
            }
            case BtnLineAction.Phone:
            {
                if (blAction == BtnLineStatus.Activate)
                {
                    PopupManager.__BB_OBFUSCATOR_86(null, null);
                    break;
                }
                _b.__BB_OBFUSCATOR_40(blAction, "softwareBlock", "frolion", true, true, "yes", null, true, null, true, true);
                break;
            }
            case BtnLineAction.SaveGame:
            {
                // Click picks the target by game mode. In replay mode it returns replayFile, in
                // any other mode savegame. Other statuses refresh the row and flag it while the
                // caller is in savegameMenu.
                if (blAction == BtnLineStatus.Click)
                {
                    result = ((VarG.gameMode != GameMode.replay) ? MenuBaseModes.savegame : MenuBaseModes.replayFile);
                    break;
                }
                _b.__BB_OBFUSCATOR_33(blAction, "devirtStep1 ", "navskid", false, false, "successfulSimMissing", null, true, null, false, true);
                _b.__BB_OBFUSCATOR_38(currentMenuMode != MenuBaseModes.controlsInvert && currentMenuMode == MenuBaseModes.savegameMenu);
                break;
            }
            case BtnLineAction.Credits:
            {
                // Click returns credits, and anything else redraws the button.
                if (blAction == BtnLineStatus.Click)
                {
                    result = MenuBaseModes.credits;
                    break;
                }
                _b.__BB_OBFUSCATOR_29(blAction, "taldalor", "completed", true, false, "TestScene_RealPlayer", null, true, null, false, false);
                break;
            }
            case BtnLineAction.QuitGame:
            {
                // Confirm opens a yes/no popup. The callback always clears the warning first. Only
                // on a true answer does it show the quick loading screen and call MenuBase.Quit,
                // so refusing simply closes the popup.
                if (blAction == BtnLineStatus.Confirm)
                {
                    PopupManager.__BB_OBFUSCATOR_41(TypePopup.qualityUpdating, ") Il a possiblement été détruit entre temps", delegate(bool b)
                    {
                        PopupManager.DisplayWarning(TypePopup.NONE, "", null, null);
                        if (b)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_49();
                            MenuBase.Quit();
                        }
                    }, null);
                    break;
                }
                _b.__BB_OBFUSCATOR_29(blAction, "xana_", "vCam_outPupitreRef", false, false, "setStoryConstant FALSE ", null, true, null, true, false);
                break;
            }
            case BtnLineAction.Quit:
            {
                // Exit shows the useHeadset popup with no callbacks, and other statuses set the
                // label.
                if (blAction == BtnLineStatus.Exit)
                {
                    PopupManager.__BB_OBFUSCATOR_112(TypePopup.useHeadset, "_EmissionColor", null, null);
                    break;
                }
                _b.__BB_OBFUSCATOR_40(blAction, "skid instance cannot be found", "remove Item : ", true, false, "notAvailableViaRemote", null, true, null, false, false);
                break;
            }
            case BtnLineAction.CreatedBy:
            {
                // Activate shows the quick loading screen before passing a literal to
                // MenuBase.OpenDPUrl. Other statuses build the label by appending VarG.buildNumber
                // to fixed text.
                if (blAction == BtnLineStatus.Activate)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_78();
                    MenuBase.OpenDPUrl("puffleg");
                    break;
                }
                _b.__BB_OBFUSCATOR_29(blAction, "unlockMainAXIS", ">>>>>>>TargetItself" + "standalone input module created" + "tpin" + VarG.buildNumber, false, true, "margin", null, false, null, true, false);
                break;
            }
            case BtnLineAction.OfficialWebsite:
            {
                // Confirm leaves fullscreen so the browser window is visible, then opens one of
                // two URL literals. Which one depends on whether the saved language setting
                // (langageID) is 1. Other statuses only refresh the label.
                if (blAction == BtnLineStatus.Confirm)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_40();
                    Debug.Log("manta");
                    Screen.fullScreen = false;
                    if (SavedSettingsOptions.langageID.currentValue == 1)
                    {
                        Application.OpenURL("4");
                        break;
                    }
                    Application.OpenURL(" at Y ");
                    break;
                }
                else
                {
                    _b.__BB_OBFUSCATOR_34(blAction, "monoscan", "sps_jeremieFiles_friends", true, true, "skid_commandsOrder2", null, true, null, true, true);
                    break;
                }
            }
            case BtnLineAction.DoWait:
            {
                // Exit asks AgendaDisplay.instance to try a launch. Every other status does
                // nothing, and the mode stays main.
                if (blAction == BtnLineStatus.Exit)
                {
                    AgendaDisplay.instance.TryLaunch();
                    break;
                }
                break;
            }
        }
        // The caller gets main unless a case above assigned another mode.
        return result;
    }
}
}
