/*
 * Turns one menu-button event into a click sound plus the button's effect. The method receives a
 * button, the status of the event and the current menu mode. When the button is interactable and
 * the status is All or Init, it first plays a sound chosen from the button's enm. It then picks an
 * action key, the button's own enm unless a forced one is given, and switches on it. Most branches
 * either return a MenuBaseModes for the caller to move to, or rewrite the button's label and value
 * text, often from a SavedSettingsOptions entry or VarG state; a few toggle full screen, open a
 * folder or URL, show a popup or start the agenda.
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
        /// _enmForced uses IdBased as its "no override" value, so a caller can't force the IdBased
        /// branch onto a button whose enm is something else. The currentMenuMode parameter drives
        /// the selected-state calls further down. The sound block instead reads the static
        /// MenuBase.currentMenuMode, so the two can differ.
        /// </summary>
        public static MenuBaseModes __BB_OBFUSCATOR_19(MenuButton _b, BtnLineStatus blAction,
            MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // The button and status are copied into _b2 before use. The Story_ContinueGame branch
            // later passes a method of _b2 to a popup as its callback, which binds that callback
            // to this instance and the two values set here.
            var _b2 = new lu();
            _b2._b = _b;
            _b2.blAction = blAction;
            // Stays none unless a branch assigns a mode, so the caller sees "no navigation" for
            // every label refresh and every direct action.
            var menuBaseModes = MenuBaseModes.none;
            // Sound is gated on the button, its bt member and that member's interactable flag. A
            // non-interactable button still gets its label refreshed and its action run below.
            // Only the All and Init statuses make a sound.
            if (_b2._b != null && _b2._b.bt != null && _b2._b.bt.interactable)
            {
                if (_b2.blAction == BtnLineStatus.All)
                {
                    var BtnLineAction = _b2._b.enm;
                    // The numeric test splits the enum between the two switches. Members whose
                    // value is 122 or less can reach the first switch. langageID and larger values
                    // go to the else branches. A case listed in the first switch for a member
                    // valued above 122 can never match, so renumbering BtnLineAction changes which
                    // sound plays.
                    if ((int)BtnLineAction <= 122)
                    {
                        switch (BtnLineAction)
                        {
                            case BtnLineAction.IdBased:
                            case BtnLineAction.Difficulty:
                                // IdBased and Difficulty share the option-select sound; any member
                                // not listed falls to the plain select sound at the default.
                                BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                break;
                            case BtnLineAction.Inventory:
                            case BtnLineAction.HolomapSound:
                            case BtnLineAction.Back:
                            case BtnLineAction.Story_ContinueGame:
                            case BtnLineAction.Start:
                                // These tab-like buttons play the tab sound through
                                // PlayOneShot_Menu rather than through the play method used by
                                // most other cases.
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                break;
                            case BtnLineAction.Options:
                                // While a pause menu instance exists, Options plays the tab sound.
                                // Without one, it plays the option-select sound through a
                                // different play method.
                                if (MenuBasePause.pauseInstance)
                                {
                                    BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.menuBtnTab);
                                }
                                else
                                {
                                    BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                }

                                break;
                            case BtnLineAction.OfficialWebsite:
                                if (MenuBasePause.pauseInstance)
                                {
                                    // In a pause menu, these ten modes of MenuBase.currentMenuMode
                                    // silence the click entirely. The break leaves the switch
                                    // before any sound is played.
                                    if (MenuBase.currentMenuMode == MenuBaseModes.customGame_mods ||
                                        MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_mods ||
                                        MenuBase.currentMenuMode == MenuBaseModes.quitMenuConfirm ||
                                        MenuBase.currentMenuMode == MenuBaseModes.quitGameConfirm ||
                                        MenuBase.currentMenuMode == MenuBaseModes.back ||
                                        MenuBase.currentMenuMode == MenuBaseModes.options ||
                                        MenuBase.currentMenuMode == MenuBaseModes.sixSlotsSave ||
                                        MenuBase.currentMenuMode == MenuBaseModes.loadStoryGameAuto ||
                                        MenuBase.currentMenuMode == MenuBaseModes.storyModeStepsConfirm ||
                                        MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_startup)
                                    {
                                        break;
                                    }

                                    BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnRetour);
                                    break;
                                }

                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                break;
                            case BtnLineAction.loadStoryGame:
                            case BtnLineAction.StoryMode:
                                // loadStoryGame and StoryMode share the custom-game select sound
                                // with langageID in the next branch.
                                BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                                break;
                            default:
                                BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnSelect);
                                break;
                        }
                    }
                    else if (BtnLineAction == BtnLineAction.langageID)
                    {
                        // langageID is tested before the second switch, so it takes the
                        // custom-game select sound and is not treated as a plain select.
                        BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                    }
                    else
                    {
                        // This switch serves members valued above 122; anything it does not list
                        // gets the plain select sound.
                        switch (BtnLineAction)
                        {
                            case BtnLineAction.DisplayReadmeShallPauseGame:
                            case BtnLineAction.Credits:
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                break;
                            case BtnLineAction.MiniGame:
                            case BtnLineAction.PadX:
                            case BtnLineAction.developerMode:
                                BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                break;
                            default:
                                BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnSelect);
                                break;
                        }
                    }
                }
                else if (_b2.blAction == BtnLineStatus.Init)
                {
                    // Init plays the decrease sound. Statuses other than All and Init, such as
                    // LeftClick or Esc, play nothing in this block.
                    BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            // The key decides the branch below. When a forced action is given, the button's own
            // enm is ignored, so one button can show or run another action's behaviour.
            var key = _b2._b.enm;
            if (_enmForced != BtnLineAction.IdBased)
            {
                key = _enmForced;
            }

            // In most cases one status triggers the action and every other status redraws the
            // button. The triggering status differs per case. For example, CustomGameMedium with
            // LeftClick returns loadStoryGame, while the same button with Init only rewrites its
            // label and returns none.
            switch (key)
            {
                case BtnLineAction.FullScreen:
                {
                    // Only Esc changes the setting. It flips Screen.fullScreen and writes the
                    // label for the new state. Starting from full screen, Esc sets it to false and
                    // takes the first label call. Starting windowed, it sets true and takes the
                    // second.
                    if (_b2.blAction == BtnLineStatus.Esc)
                    {
                        if (Screen.fullScreen)
                        {
                            Debug.Log("AddAP_fromReload _ DoExists:");
                            Screen.fullScreen = false;
                            _b2._b.__BB_OBFUSCATOR_5(_b2.blAction, "There's already a scyphoza mode enabled ",
                                MSG.__BB_OBFUSCATOR_11("puppy_"), true, false, "navskidS", null, false, null, false,
                                true);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            _b2._b.__BB_OBFUSCATOR_34(_b2.blAction, "Cutscene // cant Find base",
                                MSG.GetWord("SET CARTHAGE INTERFACE USER "), false, true, "frolion", null, false, null,
                                false, true);
                        }
                    }
                    else if (Screen.fullScreen)
                    {
                        // Non-Esc statuses only redraw the label from the current
                        // Screen.fullScreen value without changing it.
                        _b2._b.__BB_OBFUSCATOR_34(_b2.blAction, "getQuery(method) , call owner.writePespond(",
                            MSG.GetWord("evirt"), false, false, "g", null, false, null, true, false);
                    }
                    else
                    {
                        _b2._b.SetContent(_b2.blAction, "URL_workWithFloppy", MSG.__BB_OBFUSCATOR_11("dLight_night"),
                            false, true, "figbird", null, false, null, false, false);
                    }

                    break;
                }
                case BtnLineAction.CustomGameMedium:
                {
                    if (_b2.blAction == BtnLineStatus.LeftClick)
                    {
                        // Only LeftClick navigates; every other status, Init included, refreshes
                        // the label.
                        menuBaseModes = MenuBaseModes.loadStoryGame;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_33(_b2.blAction, "0:", "  hourEnergyValue= ", true, false,
                            "_Interpolation", null, false, null, false, true);
                    }

                    break;
                }
                case BtnLineAction.louverRight:
                {
                    if (_b2.blAction == BtnLineStatus.Init)
                    {
                        // Init returns none, the same as the default. On this button, Init
                        // therefore neither navigates nor updates the label, while every other
                        // status redraws it.
                        menuBaseModes = MenuBaseModes.none;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_72(_b2.blAction, "<color=#E75BA1>[<b>", "| Camp Dominant ", false,
                            false, "cartescann - OnScanCalled for NULL LW", null, true, null, true, true);
                    }

                    break;
                }
                case BtnLineAction.CustomGameEasy:
                {
                    if (_b2.blAction == BtnLineStatus.Esc)
                    {
                        // Esc on this button navigates to the custom-game steps mode; other
                        // statuses redraw it.
                        menuBaseModes = MenuBaseModes.stepsCustomGame_mode;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_72(_b2.blAction, "buffer location cannot be found",
                            "Awake RealPlayerParams in scene: ", false, true, "cannotSaveWhileTowerActivating", null,
                            true, null, false, false);
                    }

                    break;
                }
                case BtnLineAction.IdBased:
                {
                    if (_b2.blAction == BtnLineStatus.Esc)
                    {
                        // Reached when the key is IdBased, meaning no override was given and the
                        // button's enm is itself IdBased.
                        menuBaseModes = MenuBaseModes.options;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_5(_b2.blAction, "/", "ATCCGC", true, true, "\n", null, true, null,
                            false, true);
                    }

                    break;
                }
                case BtnLineAction.ForceCarthage:
                {
                    if (_b2.blAction == BtnLineStatus.Start)
                    {
                        // Start opens the forced story steps mode; every other status only
                        // refreshes the label.
                        menuBaseModes = MenuBaseModes.storyModeStepsForceCarthage;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, "fix opening selection", "_", false, true,
                            "setLGuidecontrol_meduseFonctions_", null, false, null, false, true);
                    }

                    break;
                }
                case BtnLineAction.Story_ContinueGame:
                {
                    // In a pause menu, All asks for confirmation through a YesNo popup before
                    // continuing, while other statuses call a method of _b2 at once. Outside a
                    // pause menu, a different _b2 method runs for every status.
                    if (MenuBase.isPauseMenu)
                    {
                        if (_b2.blAction == BtnLineStatus.All)
                        {
                            PopupManager.__BB_OBFUSCATOR_105(TypePopup.YesNo, "</",
                                new PopupManager.PopupAction(_b2.__BB_OBFUSCATOR_8), null);
                        }
                        else
                        {
                            _b2.__BB_OBFUSCATOR_0();
                        }
                    }
                    else
                    {
                        _b2.__BB_OBFUSCATOR_16();
                    }

                    break;
                }
                case BtnLineAction.Mapping:
                {
                    // The setting object is handed to the button first; the label text below is
                    // then picked from its current value. A value outside 0 to 3 matches no case,
                    // so only this first call affects the button.
                    _b2._b.__BB_OBFUSCATOR_26(_b2.blAction,
                        SavedSettingsOptions.battleTimerSpeed, false, false, false, true, null, true, false);
                    var sLabel = SavedSettingsOptions.battleTimerSpeed.nom;
                    var currentValue = SavedSettingsOptions.battleTimerSpeed.currentValue;
                    switch (currentValue)
                    {
                        case 0:
                            if (VarG.langage == "DbgForceOpenWithEnergy")
                            {
                                _b2._b.__BB_OBFUSCATOR_29(_b2.blAction, sLabel,
                                    MSG.GetWord("hopper3D_sphere"), false, false, "cormorant", null, false, null,
                                    true, false);
                            }
                            else
                            {
                                _b2._b.SetContent(_b2.blAction, sLabel,
                                    MSG.GetWord("No lt_notReallyDead to erase"), false, true, "targetCountry", null,
                                    true, null, false, false);
                            }

                            break;
                        case 1:
                            if (VarG.langage == "magpie-robin")
                            {
                                _b2._b.__BB_OBFUSCATOR_51(_b2.blAction, sLabel,
                                    MSG.GetWord("_FadeFresnel_Shadows"), false, false, "DisableFreezeTime_Complete",
                                    null, false, null, true, false);
                            }
                            else
                            {
                                _b2._b.__BB_OBFUSCATOR_83(_b2.blAction, sLabel, MSG.__BB_OBFUSCATOR_11("infront"),
                                    false, false, "identify", null, false, null, false, true);
                            }

                            break;
                        case 2:
                            if (VarG.langage == "unload ended: ")
                            {
                                _b2._b.__BB_OBFUSCATOR_83(_b2.blAction, sLabel,
                                    MSG.__BB_OBFUSCATOR_43("Ouverturesuite "), true, true,
                                    "customGameConfig_overview", null, true, null, true, true);
                            }
                            else
                            {
                                _b2._b.__BB_OBFUSCATOR_29(_b2.blAction, sLabel,
                                    MSG.__BB_OBFUSCATOR_43("GameScene.gVirtData.territoire ==> "), false, true,
                                    "GetTerritoireMontagne", null, false, null, false, false);
                            }

                            break;
                        case 3:
                        {
                            if (VarG.langage == "cette fonction n'aurait pas du être appellée")
                            {
                                _b2._b.__BB_OBFUSCATOR_40(_b2.blAction, sLabel, MSG.__BB_OBFUSCATOR_11("sissi"),
                                    false, false, " IsVirt() ", null, false, null, true, true);
                            }
                            else
                            {
                                _b2._b.__BB_OBFUSCATOR_72(_b2.blAction, sLabel,
                                    MSG.__BB_OBFUSCATOR_11("AWAKE menubase "), true, true, "", null, false, null,
                                    true, true);
                            }

                            break;
                        }
                    }

                    break;
                }
                case BtnLineAction.Audio:
                {
                    // The same pattern applies to parenthesisMode with two values. Values other
                    // than 0 and 1 leave only this first call's effect.
                    _b2._b.__BB_OBFUSCATOR_35(_b2.blAction,
                        SavedSettingsOptions.parenthesisMode, true, false, false, true, null, true, false);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b2._b.__BB_OBFUSCATOR_83(_b2.blAction, "aix-en-provence",
                                MSG.__BB_OBFUSCATOR_11("' as String)"), false, false, " ", null, true, null, false,
                                true);
                            break;
                        case 1:
                            _b2._b.__BB_OBFUSCATOR_83(_b2.blAction, " completed",
                                MSG.__BB_OBFUSCATOR_11("Vantor's Lyoko Interface, Bel Orrin "), false, false,
                                "Shaders/Ramp/SpriteColorRamp", null, false, null, false, false);
                            break;
                    }

                    break;
                }
                case BtnLineAction.Display:
                {
                    // camShakeElevator follows the two-value pattern, with a different set of
                    // flags passed to the setting call than Audio uses.
                    _b2._b.__BB_OBFUSCATOR_35(_b2.blAction,
                        SavedSettingsOptions.camShakeElevator, false, false, true, false, null, true, true);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b2._b.__BB_OBFUSCATOR_34(_b2.blAction, "delmas", MSG.__BB_OBFUSCATOR_11("#FFAD7E"), true,
                                false, "chapterID", null, true, null, false, true);
                            break;
                        case 1:
                            _b2._b.__BB_OBFUSCATOR_83(_b2.blAction, " - ", MSG.__BB_OBFUSCATOR_11("O"), true, false,
                                "<i><color=#ABCEE7FF><size=80%>", null, false, null, false, false);
                            break;
                    }

                    break;
                }
                case BtnLineAction.WaitMode:
                {
                    _b2._b.__BB_OBFUSCATOR_120(_b2.blAction,
                        SavedSettingsOptions.displayReadmeShallPauseGame, false, true, true, true, null, false, true);
                    // Only 0 and 1 get a label; any other stored value leaves the text from the
                    // setting call alone.
                    var localLanguageAsString = SavedSettingsOptions.displayReadmeShallPauseGame.currentValue;
                    if (localLanguageAsString != 0)
                    {
                        if (localLanguageAsString == 1)
                        {
                            _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, "VolumeMaster", MSG.GetWord("mixamorig_"), false,
                                true, "", null, false, null, true, true);
                        }
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_5(_b2.blAction, "[X]", MSG.__BB_OBFUSCATOR_43("HumanoidIdle"), true,
                            true, "ani", null, true, null, true, false);
                    }

                    break;
                }
                case BtnLineAction.DevMode:
                {
                    _b2._b.__BB_OBFUSCATOR_120(_b2.blAction,
                        SavedSettingsOptions.customGameTooltipsEnabled, true, true, true, true, null, false, false);
                    // Same 0 or 1 handling as the previous case, applied to
                    // customGameTooltipsEnabled.
                    var sLanguage = SavedSettingsOptions.customGameTooltipsEnabled.currentValue;
                    if (sLanguage != 0)
                    {
                        if (sLanguage == 1)
                        {
                            _b2._b.__BB_OBFUSCATOR_40(_b2.blAction, "TryAttack chanceHit: ", MSG.GetWord("locID_"),
                                true, false, "Open phone for this LG", null, true, null, true, false);
                        }
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_33(_b2.blAction, "OFF", MSG.GetWord("dangerLevel_"), true, false,
                            "cryptoStarted", null, false, null, true, true);
                    }

                    break;
                }
                case BtnLineAction.CustomGameHard:
                {
                    _b2._b.__BB_OBFUSCATOR_89(_b2.blAction, SavedSettingsOptions.difficultyLevel, true, true, false,
                        false, null, false, true);
                    // The label follows the value returned by DifficultyManager rather than
                    // difficultyLevel.currentValue read directly. A result of 1 also depends on
                    // VarG.langage, and results above 2 set no label.
                    var alphaStory = DifficultyManager.__BB_OBFUSCATOR_16();
                    switch (alphaStory)
                    {
                        case 0:
                            _b2._b.__BB_OBFUSCATOR_5(_b2.blAction, "START INSTALLATION\n",
                                MSG.__BB_OBFUSCATOR_11("qualityUpdate"), true, false, ":", null, true, null, false,
                                false);
                            break;
                        case 1:
                            if (VarG.langage == "HYPERLINKS2404_EN-US")
                            {
                                _b2._b.__BB_OBFUSCATOR_29(_b2.blAction, "memoryCameraLoop",
                                    MSG.__BB_OBFUSCATOR_11("Open phone for this LG"), true, false, "HoldingCase",
                                    null, false, null, true, false);
                            }
                            else
                            {
                                _b2._b.__BB_OBFUSCATOR_40(_b2.blAction, "RealGuide ",
                                    MSG.__BB_OBFUSCATOR_43("default"), true, false, " Added to Repair", null, false,
                                    null, false, false);
                            }

                            break;
                        case 2:
                            _b2._b.__BB_OBFUSCATOR_29(_b2.blAction, "failed", MSG.__BB_OBFUSCATOR_11("_3D"), true,
                                false,
                                "xana voudrait créer des monstres mais c'est indispo dans le réseau pour l'instant",
                                null, true, null, false, true);
                            break;
                    }

                    break;
                }
                case BtnLineAction.ShuffleOptions:
                {
                    if (_b2.blAction == BtnLineStatus.Enter)
                    {
                        // Enter leaves full screen before the folder opens in the system file
                        // browser, so the browser window is not hidden behind the game.
                        SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_51();
                        Debug.Log("VarG.fkeys still NULL, majnames called too soon");
                        Screen.fullScreen = false;
                        // Directory.CreateDirectory also creates any missing parent folders, so
                        // OpenURL receives a path that exists.
                        if (!Directory.Exists(VarG.screenshotPath))
                        {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                    {
                        // macOS gets its own label text; every other operating system family takes
                        // the else branch.
                        _b2._b.__BB_OBFUSCATOR_29(_b2.blAction,
                            "coun't find web lead for ", "materCode", true, true, "[X]", null, false, null, true,
                            true);
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, "obj_", "transfert", false, false, "DoFxExit", null,
                            false, null, true, true);
                    }

                    break;
                }
                case BtnLineAction.OfficialWebsite:
                {
                    // Only outside the pause menu; in a pause menu this button neither acts nor
                    // redraws.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (_b2.blAction == BtnLineStatus.Check)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_18();
                            // Unity Analytics fetches the privacy URL asynchronously. The first
                            // MenuBase method receives the URL on success, and the second receives
                            // the error text on failure.
                            DataPrivacy.FetchPrivacyUrl(MenuBase.__BB_OBFUSCATOR_89, MenuBase.__BB_OBFUSCATOR_50);
                        }
                        else
                        {
                            _b2._b.__BB_OBFUSCATOR_34(_b2.blAction, "Sequences/HolovisSequence", " ", false, false,
                                "", null, false, null, true, true);
                        }
                    }

                    break;
                }
                case BtnLineAction.CreatedBy:
                {
                    if (!MenuBase.isPauseMenu)
                    {
                        if (_b2.blAction == BtnLineStatus.LeftClick)
                        {
                            // Outside the pause menu, LeftClick shows an information popup and
                            // other statuses redraw the label; in the pause menu nothing happens.
                            PopupManager.__BB_OBFUSCATOR_124(TypePopup.Information,
                                "gardien non détruit par le fenleren car il utilise son pouvoir", null, null);
                        }
                        else
                        {
                            _b2._b.__BB_OBFUSCATOR_40(_b2.blAction, "\n", "thanksHereSoon", false, false, "pasVirt",
                                null, true, null, true, true);
                        }
                    }

                    break;
                }
                case BtnLineAction.Difficulty:
                {
                    if (!MenuBase.isPauseMenu)
                    {
                        if (_b2.blAction == BtnLineStatus.All)
                        {
                            // Outside the pause menu, All shows a message popup; otherwise the
                            // label is redrawn.
                            PopupManager.__BB_OBFUSCATOR_107(TypePopup.Message, "0000", null, null);
                        }
                        else
                        {
                            _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, "OnOpeningWorldGrips",
                                "Sequences/DynamicTalkSequence", true, true, "skidbladnir", null, false, null, false,
                                true);
                        }
                    }

                    break;
                }
                case BtnLineAction.Update:
                {
                    // Unlike the cases above, this one acts only inside the pause menu. There, Esc
                    // opens a popup and other statuses redraw.
                    if (MenuBase.isPauseMenu)
                    {
                        if (_b2.blAction == BtnLineStatus.Esc)
                        {
                            PopupManager.__BB_OBFUSCATOR_96(null, null);
                        }
                        else
                        {
                            _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, "diffVirtNoRef", "monoscan", true, true, "",
                                null, true, null, true, false);
                        }
                    }

                    break;
                }
                case BtnLineAction.Serv1Btn:
                {
                    // Acts only on IsSelect while the objective list call returns an object; every
                    // other status leaves the button untouched.
                    if (_b2.blAction == BtnLineStatus.IsSelect && GameObjectiveList.__BB_OBFUSCATOR_0() != null)
                    {
                        // The label joins three parts with VarG.twoPoints between the first two,
                        // and the value text is a fixed literal.
                        _b2._b.__BB_OBFUSCATOR_83(_b2.blAction,
                            MSG.__BB_OBFUSCATOR_11("") + VarG.twoPoints +
                            GameObjectiveList.__BB_OBFUSCATOR_99().objectiveRef.__BB_OBFUSCATOR_34(),
                            "dna", false, false, "", null, false, null, false, false);
                    }

                    break;
                }
                case BtnLineAction.customGame:
                {
                    // Right click switches to the custom game screen. Otherwise the label
                    // refreshes, the button's selected look follows whether customGameConfig is
                    // current, and the button is then kept active.
                    if (_b2.blAction == BtnLineStatus.RightClick)
                    {
                        menuBaseModes = MenuBaseModes.customGame;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, "systemic", "LoadWithPreLoadedStep set to -1", true,
                            true, "\n", null, true, null, false, true);
                        _b2._b.__BB_OBFUSCATOR_15(currentMenuMode == MenuBaseModes.customGameConfig);
                        _b2._b.gameObject.SetActive(true);
                    }

                    break;
                }
                case BtnLineAction.exitSave:
                {
                    if (_b2.blAction == BtnLineStatus.Exit)
                    {
                        // Exit returns options; any other status redraws the label.
                        menuBaseModes = MenuBaseModes.options;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_33(_b2.blAction, "monoscan", "\n", true, false, "gnatwren", null, false,
                            null, false, false);
                        // The selected look is set only inside the pause menu, from whether
                        // customGameConfig_general is the mode passed in.
                        if (MenuBase.isPauseMenu)
                        {
                            _b2._b.__BB_OBFUSCATOR_141(currentMenuMode == MenuBaseModes.customGameConfig_general);
                        }
                    }

                    break;
                }
                case BtnLineAction.shuffleOptions_custom:
                {
                    if (_b2.blAction == BtnLineStatus.Start)
                    {
                        menuBaseModes = MenuBaseModes.shuffleOptions;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_51(_b2.blAction, "spawned_", "", false, true, "", null, true, null,
                            false, false);
                        _b2._b.__BB_OBFUSCATOR_102(currentMenuMode == MenuBaseModes.shuffleOptions);
                    }

                    break;
                }
                case BtnLineAction.Creator3:
                {
                    if (_b2.blAction == BtnLineStatus.Start)
                    {
                        // Start returns loadCustomGame; the selected look elsewhere follows
                        // loadCustomGameConfig.
                        menuBaseModes = MenuBaseModes.loadCustomGame;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_33(_b2.blAction, "Turn",
                            "<line-indent=29>fragmentends</line-indent>\n", false, false, "system", null, false, null,
                            true, true);
                        _b2._b.__BB_OBFUSCATOR_15(currentMenuMode == MenuBaseModes.loadCustomGameConfig);
                    }

                    break;
                }
                case BtnLineAction.Creator4:
                {
                    if (_b2.blAction == BtnLineStatus.RightClick)
                    {
                        // RightClick opens the bestiary, and the button shows as selected while
                        // bestiaryDetails is the passed mode.
                        menuBaseModes = MenuBaseModes.bestiary;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_119(_b2.blAction, " ", "[X3]", false, true, "obj_", null, false, null,
                            false, false);
                        _b2._b.__BB_OBFUSCATOR_102(currentMenuMode == MenuBaseModes.bestiaryDetails);
                    }

                    break;
                }
                case BtnLineAction.Inventory:
                {
                    if (_b2.blAction == BtnLineStatus.Start)
                    {
                        // Start opens the inventory, and the button shows as selected while
                        // inventoryDetails is the passed mode.
                        menuBaseModes = MenuBaseModes.inventory;
                    }
                    else
                    {
                        _b2._b.SetContent(_b2.blAction, "clone", "cryptoStarted", false, true, "' NOT FOUND", null,
                            true, null, false, true);
                        _b2._b.__BB_OBFUSCATOR_102(currentMenuMode == MenuBaseModes.inventoryDetails);
                    }

                    break;
                }
                case BtnLineAction.Serv3Btn:
                {
                    // Behaviour depends on the game mode. In custom games, Esc navigates and other
                    // statuses redraw and track storyCarthage. In any other mode, Init shows a
                    // notice popup and other statuses redraw.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        if (_b2.blAction == BtnLineStatus.Esc)
                        {
                            menuBaseModes = MenuBaseModes.storyModeCustom;
                        }
                        else
                        {
                            _b2._b.__BB_OBFUSCATOR_51(_b2.blAction, "fr-FR", "letter", false, true, "SET TEXT ", null,
                                true, null, true, false);
                            // The continuous select state is on while the passed mode is
                            // storyCarthage and off otherwise.
                            _b2._b.SetContinousSelectState(currentMenuMode == MenuBaseModes.storyCarthage);
                        }
                    }
                    else if (_b2.blAction == BtnLineStatus.Init)
                    {
                        PopupManager.__BB_OBFUSCATOR_18(TypePopup.Notice, null, null);
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_5(_b2.blAction, "OnDriversUpdate",
                            " - clearShots.ChildCameras.Length is equal to 0", true, false, "loadChapter", null, true,
                            null, true, false);
                    }

                    break;
                }
                case BtnLineAction.Creator2:
                {
                    if (_b2.blAction == BtnLineStatus.All)
                    {
                        // All opens a popup with no extra arguments; other statuses redraw the
                        // label.
                        PopupManager.__BB_OBFUSCATOR_65(null, null);
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_34(_b2.blAction, "obtient", "MenuScene", false, false, "mango", null,
                            true, null, true, true);
                    }

                    break;
                }
                case BtnLineAction.Tool_unlock_allSixSlotsAutoSaves:
                {
                    if (_b2.blAction == BtnLineStatus.Exit)
                    {
                        // Exit in a story game returns storySaveSlots; in any other game mode,
                        // custom included, it returns performanceProfiling.
                        menuBaseModes = VarG.gameMode == GameMode.Story
                            ? MenuBaseModes.storySaveSlots
                            : MenuBaseModes.performanceProfiling;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_72(_b2.blAction, "Pluriel", "targetCountry", true, true, " REVEILLER",
                            null, true, null, true, false);
                        // Selected while the passed mode is either storyModeSteps or saveSlots.
                        _b2._b.__BB_OBFUSCATOR_141(currentMenuMode == MenuBaseModes.storyModeSteps ||
                                                   currentMenuMode == MenuBaseModes.saveSlots);
                    }

                    break;
                }
                case BtnLineAction.CustomGameConfig_version:
                {
                    if (_b2.blAction == BtnLineStatus.Init)
                    {
                        // Init returns performanceProfiling; every other status redraws the label.
                        menuBaseModes = MenuBaseModes.performanceProfiling;
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_51(_b2.blAction, "bgLoop", "blocSupersmoke", true, false, "Mountain",
                            null, true, null, false, false);
                    }

                    break;
                }
                case BtnLineAction.CustomGameConfig_tools_notes:
                {
                    if (_b2.blAction == BtnLineStatus.Esc)
                    {
                        // Esc shows a popup whose callback is a method reached through lv.bsz;
                        // other statuses redraw.
                        PopupManager.__BB_OBFUSCATOR_41(TypePopup._OLD4, "laptopOpenClose_Interact",
                            new PopupManager.PopupAction(lv.bsz.__BB_OBFUSCATOR_36), null);
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_29(_b2.blAction, "RadioStation", "custom page", true, false,
                            "tinkerbird", null, true, null, true, true);
                    }

                    break;
                }
                case BtnLineAction.CustomGameConfig_tools_perf:
                {
                    if (_b2.blAction == BtnLineStatus.Init)
                    {
                        // Init shows an error popup; other statuses redraw the label.
                        PopupManager.DisplayWarning(TypePopup.Error, "couldn't find puzzleSequence in the scene",
                            null, null);
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_34(_b2.blAction, "questionMAXLIMITREACHED", "description", true, false,
                            "totalFictionalTime", null, true, null, true, true);
                    }

                    break;
                }
                case BtnLineAction.ExternalLink:
                {
                    if (_b2.blAction == BtnLineStatus.Start)
                    {
                        // Start shows the quick loading screen before handing a string to
                        // MenuBase.
                        SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_57();
                        MenuBase.__BB_OBFUSCATOR_116("UpdateLightRoom_Intensity to loc: ");
                    }
                    else
                    {
                        var socialLabel = "Social_";
                        // string.Concat treats null entries as empty, so the value text is
                        // "Social_", then the literal, then VarG.buildNumber.
                        _b2._b.__BB_OBFUSCATOR_33(_b2.blAction, "confirmation, y'a moins de ",
                            string.Concat(new string[]
                            {
                                null,
                                socialLabel,
                                null,
                                "trying to get issueLine number ",
                                null,
                                VarG.buildNumber
                            }),
                            true, false, "UpdateLeaderOutline", null, false, null, false, true);
                    }

                    break;
                }
                case BtnLineAction.OfficialDiscord:
                {
                    if (_b2.blAction == BtnLineStatus.LeftClick)
                    {
                        // Full screen is left before the browser opens.
                        SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_24();
                        Debug.Log("cannot teleport to destination, teleportSave is null");
                        Screen.fullScreen = false;
                        // A langageID value of 1 opens the first URL; every other value, including
                        // 0, opens the second.
                        if (SavedSettingsOptions.langageID.currentValue == 1)
                        {
                            Application.OpenURL("mango");
                        }
                        else
                        {
                            Application.OpenURL("mezieres");
                        }
                    }
                    else
                    {
                        _b2._b.__BB_OBFUSCATOR_5(_b2.blAction, "openCloseX", "shortcut9", true, true, "_BaseMap", null,
                            false, null, false, false);
                    }

                    break;
                }
                case BtnLineAction.Agenda:
                {
                    // Only All launches the agenda; other statuses do nothing and no label is
                    // drawn for this button.
                    if (_b2.blAction == BtnLineStatus.All)
                    {
                        AgendaDisplay.instance.TryLaunch();
                    }

                    break;
                }
            }

            // Returns none unless the branch taken assigned a mode.
            return menuBaseModes;
        }
    }
}
