/*
 * Turns one interaction with a menu row into its side effects and into the menu mode the caller
 * should switch to. TriggerButtonAction first plays a feedback sound: on Init the sound depends on
 * the row's action, and on RightClick it is a decrease sound. This happens only when _b and its bt
 * are present and bt is interactable. It then picks the action to run, which is _b.enm unless a
 * forced action is passed. Depending on the status, each case rewrites the row via SetContent,
 * changes a setting or the screen, opens a popup or link, or sets the returned mode. The result
 * starts as MenuBaseModes.main and changes only where a case assigns it, so callers get main for
 * every other status.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using IFSCL.Save;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// _b is the row being handled and blAction is the interaction status; Init, Enter, Exit,
        /// LeftClick and RightClick are the ones tested. currentMenuMode is the caller's mode, and
        /// it is read only to compute the unlock and flag triggers passed to the row. _enmForced
        /// defaults to IdBased, which means the row's own action is used. The return value is the
        /// mode to switch to, which is main unless a case assigns another.
        /// </summary>
        public static MenuBaseModes TriggerButtonAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Fallback result. A case that reacts to one status leaves this as main for all the
            // others, so a Credits row returns main on Init and chipMapCarthageToilet only on
            // Exit.
            MenuBaseModes mtMenuMode_byDefault = MenuBaseModes.main;
            // Sound is gated on interactability, but the dispatch below is not. A row that is not
            // interactable still has its content set and its actions run; it just makes no sound.
            if(_b != null && _b.bt != null && _b.bt.interactable)
            {
                // The sound is picked by row type only on Init. Of the other statuses, only
                // RightClick makes a sound, and Enter, Exit and LeftClick are silent here.
                if (blAction == BtnLineStatus.Init)
                {
                    switch (_b.enm)
                    {
                        // IdBased rows use the option-select sound. IdBased is also the default of
                        // _enmForced, where it means no override.
                        case BtnLineAction.IdBased: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect); break;
                        case BtnLineAction.Inventory: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.Options:
                            // Options sounds like a tab while a pause menu instance exists, and
                            // like an option selection on the main menu.
                            if (MenuBasePause.pauseInstance)
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            }
                            break;
                        case BtnLineAction.Objective: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.Difficulty: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect); break;
                        // QuitGame and ShuffleOptions share the custom-game selection sound.
                        case BtnLineAction.QuitGame: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect); break;
                        case BtnLineAction.ShuffleOptions: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect); break;
                        // Replays, Event, FastTravel, SaveGame, WorldMap and Phone all reuse the
                        // tab sound, as Inventory and Objective do above.
                        case BtnLineAction.Replays: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.Event: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.FastTravel: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.SaveGame: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.WorldMap: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.Phone: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab); break;
                        case BtnLineAction.Back:
                            if (MenuBasePause.pauseInstance)
                            {
                                // This tests the static MenuBase.currentMenuMode, not the
                                // currentMenuMode parameter. In the pause menu, Back is silent
                                // while that mode is one of the ten listed here, for example
                                // saveGameMenu or main; in any other mode the return sound plays.
                                // Outside the pause menu it always plays.
                                if (!(MenuBase.currentMenuMode == MenuBaseModes.saveGameMenu || MenuBase.currentMenuMode == MenuBaseModes.configMenu || MenuBase.currentMenuMode == MenuBaseModes.replaysMenu || MenuBase.currentMenuMode == MenuBaseModes.worldMap || MenuBase.currentMenuMode == MenuBaseModes.agenda_Event || MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_general || MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_rules || MenuBase.currentMenuMode == MenuBaseModes.phoneMenu || MenuBase.currentMenuMode == MenuBaseModes.flashRed || MenuBase.currentMenuMode == MenuBaseModes.main))
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                }
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                            break;
                        // DoWait gets the option-select sound on Init, just before its action case
                        // also reacts to Init below.
                        case BtnLineAction.DoWait: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect); break;

                        // Any action without its own sound entry, such as Fullscreen, Audio or
                        // Credits, falls back to the generic select sound.
                        default: BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect); break;
                    }
                }
                else
                {
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        // RightClick plays the same decrease sound whatever the row's action.
                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                    }
                }
            }

            // The sound above was chosen from _b.enm. A forced action replaces the value only from
            // here on, so the sound and the action can come from different actions.
            BtnLineAction hechoEnm = _b.enm;
            if (_enmForced != BtnLineAction.IdBased) { hechoEnm = _enmForced; }
            // Each case watches one status, which triggers its effect or mode change. Every other
            // status, Init included, usually refreshes the row through SetContent. Actions with no
            // case fall through untouched and return main.
            switch (hechoEnm)
            {
                /// <summary>
                /// UI component for option "FullScreen"
                /// </summary>
                case BtnLineAction.Fullscreen:
                    {
                        // click on Fullscreen
                        if(blAction == BtnLineStatus.Enter)
                        {
                            // Enter toggles Screen.fullScreen and rewrites the row for the new
                            // state in the same call, so the label is right without waiting for
                            // another refresh.
                            if (Screen.fullScreen == true)
                            {
                                Debug.Log(")");
                                Screen.fullScreen = false;
                                _b.SetContent(blAction, "KbCameraRotate",  MSG.GetWord("NOTFOUND"),  true, false, "obj_none", null, false, null, false, false);
                            }
                            else
                            {
                                Screen.fullScreen = true;
                                _b.SetContent(blAction, "Holo3D_transporter",  MSG.GetWord("upload"), true, false, "cloneSelect", null, false, null, true, false);
                            }
                        }
                        else
                        {
                            // Other statuses only describe the present state. Reading
                            // Screen.fullScreen each time keeps the row in step with fullscreen
                            // changes made elsewhere, such as by the folder and website rows
                            // below.
                            if (Screen.fullScreen == true)
                            {
                                _b.SetContent(blAction, "arena",  MSG.GetWord("exe"),  true, true, "unknown", null, true, null, true, true);
                            }
                            else
                            {
                                _b.SetContent(blAction, "terre",  MSG.GetWord("book_redOctober"), false, false, "glassesJeremy", null, false, null, false, false);
                            }
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Audio"
                /// </summary>
                case BtnLineAction.Audio:
                    {
                        // Only Exit changes the mode, returning flashRed. Any other status
                        // refreshes the row and returns main.
                        if (blAction == BtnLineStatus.Exit)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.flashRed;
                        }
                        else
                        {
                            _b.SetContent(blAction, "ConsoleCodeAnm",  "Grounded", false, false, "", null, true, null, true, false);
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Display"
                /// </summary>
                case BtnLineAction.Display:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // Exit assigns main, which is also the fallback. Both branches
                            // therefore return main, and they differ only in whether the row
                            // content is refreshed.
                            mtMenuMode_byDefault = MenuBaseModes.main;
                        }
                        else
                        {
                            _b.SetContent(blAction, "A",  "cercleAnimGros2", false, false, "laptop", null, true, null, true, true);
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Accessibility"
                /// </summary>
                case BtnLineAction.Accessibility:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // Exit returns portalRoom as the next mode.
                            mtMenuMode_byDefault = MenuBaseModes.portalRoom;
                        }
                        else
                        {
                            _b.SetContent(blAction, " - ",  "HealthScan/", true, true, "$presetModified", null, false, null, false, true);
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Mapping"
                /// </summary>
                case BtnLineAction.Mapping:
                    {
                        // Unlike most rows, this one switches on Init rather than Exit. It returns
                        // shuffleOptions as soon as the row is initialised, and later statuses
                        // only refresh its text.
                        if (blAction == BtnLineStatus.Init)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.shuffleOptions;
                        }
                        else
                        {
                            _b.SetContent(blAction, "_EmissionColor",  "methodType", true, false, "[load] ", null, true, null, false, false);
                        }
                       break;
                    }

                case BtnLineAction.VmapSkid:
                    {
                        // Here LeftClick returns confirmationHide; other statuses only refresh the
                        // row's text.
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.confirmationHide;
                        }
                        else
                        {
                            _b.SetContent(blAction, " | direct=",  "devirt on closeTunnel GUIDECheck ", true, true, "Remove overv CreatureUnique", null, false, null, true, true);
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option Macrocode Rules/Exceptions
                /// </summary>
                case BtnLineAction.MacrocodeRulesExceptions:
                    {
                        // In the pause menu, Exit only asks for confirmation, and
                        // ApplyMacroRulesExcepToCurrentGame runs if the popup invokes it. Other
                        // statuses there store the parameter with currentGame set to true. Outside
                        // the pause menu, every status, Init included, stores it in the saves
                        // profile with the default argument.
                        if (MenuBase.isPauseMenu)
                        {
                            if (blAction == BtnLineStatus.Exit)
                            {
                                // The apply method is handed to the popup as a delegate, so
                                // nothing is applied to the running game at this point.
                                PopupManager.DisplayWarning(TypePopup.conf_ApplyMacroRulesExcep, "</color>", new PopupManager.PopupAction(ApplyMacroRulesExcepToCurrentGame), null);
                            }
                            else
                            {
                                SetMacroRulesExcepParameterInSavesProfile(currentGame: true);
                            }
                        }
                        else
                        {
                            SetMacroRulesExcepParameterInSavesProfile();
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Battle Timer Speed"
                /// </summary>
                case BtnLineAction.BattleTimerSpeed:
                    {
                        // The first SetContent call binds the row to the saved option object. The
                        // switch below then writes a second SetContent whose text depends on the
                        // value.
                        _b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed, true, true, true, true, null, false, false);

                        string option = SavedSettingsOptions.battleTimerSpeed.nom;
                        // The cached name becomes the row title in each branch below, and the
                        // cached value picks one of the four labels.
                        int myValue = SavedSettingsOptions.battleTimerSpeed.currentValue;

                        // Only values 0 to 3 get a second call; any other value keeps just the
                        // option-bound content. Each branch also compares VarG.langage with a
                        // literal, so a given value shows one of two texts. For example, value 2
                        // with a language string other than the tested one takes the else branch.
                        switch(myValue)
                        {
                            case 0: if(VarG.langage == "agenda") { _b.SetContent(blAction, option, MSG.GetWord("maze"), false, true, " ", null, false, null, true, true); }else{ _b.SetContent(blAction, option, MSG.GetWord("meduse"), true, false, "transLG SET NULL (SCAN look)", null, false, null, true, false); }  break;
                            case 1: if(VarG.langage == " redefinition openHauteur: ") { _b.SetContent(blAction, option, MSG.GetWord(") to dateTime: "), false, true, "cannot find grid for ostarget ", null, false, null, false, false); }else{ _b.SetContent(blAction, option, MSG.GetWord("END\n"), false, false, "", null, false, null, true, true); }  break;
                            case 2: if(VarG.langage == "7") { _b.SetContent(blAction, option, MSG.GetWord("cdCannotBeBurned"), false, false, "Play Music of ", null, true, null, true, true); }else{ _b.SetContent(blAction, option, MSG.GetWord("visual_unstableSector"), true, false, " ", null, false, null, false, true); }  break;
                            case 3: if(VarG.langage == "maze") { _b.SetContent(blAction, option, MSG.GetWord(".json"), true, true, "CREATUREUNIQUE/", null, true, null, true, true); }else{ _b.SetContent(blAction, option, MSG.GetWord("flagSprites"), false, false, " - Show", null, true, null, false, true); }  break;
                        }
                        break;
                    }

                /// <summary>
                /// UI component for option "Parenthesis Mode"
                /// </summary>
                case BtnLineAction.ParenthesisMode:
                    {
                        // This is a two-state option. Values 0 and 1 each add a label, and any
                        // other value leaves only the option-bound content from the first call.
                        _b.SetContent(blAction, SavedSettingsOptions.parenthesisMode, true, false, true, false, null, true, false);
                        switch (SavedSettingsOptions.parenthesisMode.currentValue)
                        {
                            case 0: _b.SetContent(blAction, "", MSG.GetWord("elevator"), true, true, "", null, false, null, false, true); break;
                            case 1: _b.SetContent(blAction, "white", MSG.GetWord("devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);"), false, true, "CurrentGame loaded from save, we byPass steps initialization", null, true, null, true, false); break;
                        }
                        break;
                    }

                /// <summary>
                /// UI component for option "Camera shake during elevator's travel"
                /// </summary>
                case BtnLineAction.CamShakeElevator:
                    {
                        // As with the parenthesis option, only values 0 and 1 overwrite the
                        // content after binding.
                        _b.SetContent(blAction, SavedSettingsOptions.camShakeElevator, false, false, true, false, null, true, false);
                        switch (SavedSettingsOptions.camShakeElevator.currentValue)
                        {
                            case 0: _b.SetContent(blAction, "francolin", MSG.GetWord("mistletoebird"), false, false, "RTCam_SkidControl", null, true, null, false, true); break;
                            case 1: _b.SetContent(blAction, "", MSG.GetWord("clickToContinue"), true, true, "JumpToDestinationMarker", null, true, null, false, true); break;
                        }
                        break;
                    }

                /// <summary>
                /// UI component for option "Display Readme When Game Starts"
                /// </summary>
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    {
                        _b.SetContent(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, false, false, false, null, false, false);

                        // The label comes from the saved value, 0 or 1; other values keep only the
                        // bound content.
                        switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                        {
                            case 0: _b.SetContent(blAction, "[Readme_CMD/monoscan]", MSG.GetWord("EXIT_HIERARCHY from LINK "), true, false, "MasterCodeVerify", null, false, null, true, false); break;
                            case 1: _b.SetContent(blAction, "quail-dove", MSG.GetWord("mixamorig_Head"), true, true, "side of unit ", null, false, null, true, false); break;
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Enable Tooltips 'Hand'" in Custom Games
                /// </summary>
                case BtnLineAction.CustomGameTooltips:
                    {
                        _b.SetContent(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, false, false, null, false, false);

                        // Same two-state pattern: the option is bound first, then the label for 0
                        // or 1 is applied.
                        switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                        {
                            case 0: _b.SetContent(blAction, "", MSG.GetWord(" couldn't be found for  "), false, false, "{0:0000}", null, true, null, true, false); break;
                            case 1: _b.SetContent(blAction, "arena", MSG.GetWord("IN DESTRUCTION"), true, false, "VirtualShell ", null, false, null, true, true); break;
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Difficulty"
                /// </summary>
                case BtnLineAction.Difficulty:
                    {
                        // The bound option is difficultyLevel, but the label is chosen from
                        // DifficultyManager.GetCurrentDifficulty(). The text shown therefore
                        // follows the manager's value. Levels 0 to 2 have text, and level 1 also
                        // depends on the language string.
                        _b.SetContent(blAction, SavedSettingsOptions.difficultyLevel, false, true, false, true, null, false, true);

                        switch (DifficultyManager.GetCurrentDifficulty())
                        {
                            case 0: _b.SetContent(blAction, "aelita", MSG.GetWord("creation de monstres par Xana annulée: territoire en destruction"), false, false, "", null, false, null, true, false); break;
                            case 1: if(VarG.langage == "bulbul") { _b.SetContent(blAction, "<color=white>", MSG.GetWord(" "), false, false, "LOOK ", null, true, null, false, false); }else{ _b.SetContent(blAction, "instance is NULL - SystemWorldCanvas non instancié?", MSG.GetWord("Pause_AndRealWorldCanvas"), true, true, "book_programmingRules", null, false, null, false, false); }  break;
                            case 2: _b.SetContent(blAction, "antbird", MSG.GetWord("waitForSkinnedMeshToEnd loading"), true, true, "MenuScene", null, true, null, false, false); break;
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option:"Screenshot Folder"
                /// </summary>
                case BtnLineAction.ScreenFolder:
                    {
                        // LeftClick shows the waiting screen, leaves fullscreen and makes sure the
                        // folder exists. It then hands the path to Application.OpenURL. Other
                        // statuses only refresh the label.
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.TriggerOpenGenericWaitingScreen();

                            Debug.Log("{0:0000}");
                            Screen.fullScreen = false;

                            // CreateDirectory also makes any missing parent folders. The Exists
                            // check skips the call when the folder is already present, so the path
                            // passed to OpenURL exists either way.
                            if (!System.IO.Directory.Exists(VarG.screenshotPath))
                            {
                                System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                            }

                            Application.OpenURL(VarG.screenshotPath);
                        }
                        else
                        {
                            // The row text on macOS differs from the text on other systems.
                            if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                            {
                                _b.SetContent(blAction, " attempts",  "should be FPS before",  true, false, "<color=#76CB9E>", null, true, null, true, false);
                            }
                            else
                            {
                                _b.SetContent(blAction, "", "true", false, false, "added", null, false, null, true, true);
                            }
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option:"Confidentiality" (Secure Data Policy)
                /// </summary>
                case BtnLineAction.DataSecurity:
                    {
                        // This only acts outside the pause menu. In the pause menu every status
                        // does nothing and returns main.
                        if (MenuBase.isPauseMenu == false)
                        {
                            if (blAction == BtnLineStatus.Exit)
                            {
                                SystemWorldCanvas.instance.quickLoadingScreen.TriggerOpenGenericWaitingScreen();
                                // The URL arrives later through a callback.
                                // MenuBase.OnPrivacyUrlFetched handles success and
                                // OnPrivacyFetchError handles failure, both after the waiting
                                // screen has been opened.
                                DataPrivacy.FetchPrivacyUrl(MenuBase.OnPrivacyUrlFetched, MenuBase.OnPrivacyFetchError);
                            }
                            else
                            {
                                _b.SetContent(blAction, " ", "researchXCompleted", false, false, "hyperscan", null, false, null, false, false);
                            }
                        }
                       break;
                    }

                /// <summary>
                /// UI component for option "Reset Options"
                /// </summary>
                case BtnLineAction.ResetOptions:
                    {
                        // This only acts outside the pause menu. LeftClick shows an information
                        // popup with no action delegate, so this branch resets nothing itself.
                        if (MenuBase.isPauseMenu == false)
                        {
                            if (blAction == BtnLineStatus.LeftClick)
                            {
                                PopupManager.DisplayWarning(TypePopup.impossibleInfo, "<line-indent=29>systemicload</line-indent>\n", null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "b",  "carthage", false, true, "firewall", null, true, null, true, true);
                            }
                        }
                        break;
                    }

                /// <summary>
                /// UI component for option "Reset Profile"
                /// </summary>
                case BtnLineAction.ResetProfile:
                    {
                        // This only acts outside the pause menu. LeftClick opens the final
                        // confirmation popup for clearing progression, with no action delegate,
                        // and the mode stays main.
                        if (MenuBase.isPauseMenu == false)
                        {
                            if (blAction == BtnLineStatus.LeftClick)
                            {
                                PopupManager.DisplayWarning(TypePopup.conf_ClearAccountProgression_Final, "exiting tower ", null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "",  "Volume Component on ", false, true, "_Interpolation", null, false, null, false, false);
                            }
                        }
                        break;
                    }

                /// <summary>
                /// UI component for option "Reset Windows"
                /// </summary>
                case BtnLineAction.ResetWindows:
                    {
                        // Unlike the two reset rows above, this works only inside the pause menu.
                        // It reacts to Init, so the prompt opens as soon as the row is
                        // initialised.
                        if(MenuBase.isPauseMenu == true)
                        {
                            if(blAction == BtnLineStatus.Init)
                            {
                                PopupManager.DisplayPromptUserConfParameter(null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "Monitor",  " activée par ", true, false, "besra", null, true, null, false, true);
                            }
                        }
                        break;
                    }

                /// <summary>
                /// UI component for text:"Objective" in Pause Menu
                /// </summary>
                case BtnLineAction.Objective:
                    {
                        // The row is filled only on Init, and only when an objective list exists.
                        // The text is a translated prefix, then VarG.twoPoints, then the current
                        // objective's title. Every other status leaves the row as it was.
                        if(blAction == BtnLineStatus.Init && GameObjectiveList.instance != null)
                        {
                            _b.SetContent(blAction, MSG.GetWord("controlLeft") + VarG.twoPoints + GameObjectiveList.instance.objectiveRef.GetTitle(), "", false, false, "#878787", null, false, null, true, false);
                        }
                        break;
                    }

                /// <summary>
                /// UI component for text:"Inventory" in Pause Menu
                /// </summary>
                case BtnLineAction.Inventory:
                    {
                        // Enter redirects to the inventory. Any other status sets the content and
                        // unlock flag and then keeps the button active, so the row is visible after
                        // setup.
                        if(blAction == BtnLineStatus.Enter)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.inventoryRedirect;
                        }
                        else
                        {
                            _b.SetContent(blAction, "Cutscene // CameraBrain.instance not found",  "open", true, true, "all", null, false, null, true, true);
                            // The inventory unlock trigger is true only while the caller is in
                            // storyCarthage.
                            _b.SetSpecialTrigger_InventoryUnlocked(currentMenuMode == MenuBaseModes.storyCarthage);
                            _b.gameObject.SetActive(true);
                        }
                        break;
                    }

                /// <summary>
                /// UI component for text:"Options"
                /// </summary>
                case BtnLineAction.Options:
                    {
                        // Exit returns main. Other statuses refresh the row, and only in the pause
                        // menu do they also set the options flag, which is true when the caller's
                        // mode is mapping.
                        if (blAction == BtnLineStatus.Exit)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.main;
                        }
                        else
                        {
                            _b.SetContent(blAction, "https://localhost", " -- ", false, false, "D", null, false, null, false, true);

                            if (MenuBase.isPauseMenu)
                            {
                                _b.SetSpecialTrigger_OptionsFlag(currentMenuMode == MenuBaseModes.mapping);
                            }
                        }
                        break;
                    }

                /// <summary>
                /// UI component for text:"Shuffle Options"
                /// </summary>
                case BtnLineAction.ShuffleOptions:
                    {
                        // Enter returns main. Other statuses refresh the row and set the shuffle
                        // flag, which is true only while the caller is already in shuffleOptions.
                        if(blAction == BtnLineStatus.Enter)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.main;
                        }
                        else
                        {
                            _b.SetContent(blAction, " ", "LeftShift", true, false, "é", null, true, null, false, false);
                            _b.SetSpecialTrigger_shuffleOptionsFlag(currentMenuMode == MenuBaseModes.shuffleOptions);
                        }
                       break;
                    }

                case BtnLineAction.Agenda:
                    {
                        // Init returns agenda_Event, so this row switches mode on initialisation.
                        // Other statuses refresh it and set the unlock trigger from whether the
                        // caller is in chipChangeOrder.
                        if (blAction == BtnLineStatus.Init)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.agenda_Event;
                        }
                        else
                        {
                            _b.SetContent(blAction, "s ",  "incorrectValue", false, false, "PLAYERNAME", null, true, null, true, false);
                            _b.SetSpecialTrigger_Unlock_agenda_FilmNoir(currentMenuMode == MenuBaseModes.chipChangeOrder);
                        }
                       break;
                    }

                case BtnLineAction.Trombinoscope:
                    {
                        // Enter returns displayCorruptedMap. Other statuses refresh the row and
                        // unlock it only while the caller is in xanaRetrieving.
                        if(blAction == BtnLineStatus.Enter)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.displayCorruptedMap;
                        }
                        else
                        {
                            _b.SetContent(blAction, "init game parameters",  "burning", false, true, "_BaseColor", null, true, null, true, false);
                            _b.SetSpecialTrigger_Unlock_Trombinoscope(currentMenuMode == MenuBaseModes.xanaRetrieving);
                        }
                       break;
                    }

                case BtnLineAction.Timeline:
                    {
                        // LeftClick returns display. Other statuses refresh the row and unlock it
                        // only while the caller is in activityItems.
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            mtMenuMode_byDefault = MenuBaseModes.display;
                        }
                        else
                        {
                            _b.SetContent(blAction, "xanaRetrieving",  "reims", false, false, "restaurer", null, true, null, false, false);
                            _b.SetSpecialTrigger_Unlock_Timeline(currentMenuMode == MenuBaseModes.activityItems);
                        }
                        break;
                    }

                /// <summary>
                /// Set Fast Travel Option
                /// </summary>
                case BtnLineAction.FastTravel:
                    {
                        // In custom games, Init returns chipCallsLog, and other statuses refresh
                        // the row with an unlock tied to chipCallsLog_debug. In every other game
                        // mode the row never changes mode: LeftClick shows a popup and other
                        // statuses show a different label.
                        if (VarG.gameMode == GameMode.Custom)
                        {
                            if (blAction == BtnLineStatus.Init)
                            {
                                mtMenuMode_byDefault = MenuBaseModes.chipCallsLog;
                            }
                            else
                            {
                                _b.SetContent(blAction, "taldalor",  "clickToContinue", false, false, "Components", null, true, null, false, true);
                                _b.SetSpecialTrigger_UnlockFastTravel(currentMenuMode == MenuBaseModes.chipCallsLog_debug);
                            }
                        }
                        else
                        {
                            if (blAction == BtnLineStatus.LeftClick)
                            {
                                // The popup gets no action delegate, so clicking here only informs
                                // and the mode stays main.
                                PopupManager.DisplayFutureOnlyPopup(TypePopup.indispoVersion, null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "over", "", false, true, "curassow", null, false, null, true, false);
                            }
                        }
                       break;
                    }

                case BtnLineAction.Phone:
                    {
                        // LeftClick opens ConfigSwitchMenu with both arguments null; the returned
                        // mode stays main.
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            PopupManager.ConfigSwitchMenu(null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, " ", "FOUND ", false, true, " | charCount=", null, true, null, true, true);
                        }
                        break;
                    }

                case BtnLineAction.SaveGame:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // Exit picks the next mode from the game mode. Story returns
                            // mainMenu_miniMap, and every other mode returns chipMessages.
                            mtMenuMode_byDefault = VarG.gameMode == GameMode.Story ? MenuBaseModes.mainMenu_miniMap : MenuBaseModes.chipMessages;
                        }
                        else
                        {
                            _b.SetContent(blAction, "navs", "unbuild", false, false, "$", null, true, null, false, true);
                            // The save row is unlocked when the caller is in either chipOptions or
                            // saveGameMenu.
                            _b.SetSpecialTrigger_Unlock_Save(currentMenuMode == MenuBaseModes.chipOptions || currentMenuMode == MenuBaseModes.saveGameMenu);
                        }
                       break;
                    }

                case BtnLineAction.Credits:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // Exit returns chipMapCarthageToilet; other statuses only refresh the
                            // text.
                            mtMenuMode_byDefault = MenuBaseModes.chipMapCarthageToilet;
                        }
                        else
                        {
                            _b.SetContent(blAction, "carteGraph_distributeEnd", "configTransfertTourC", true, false, "I", null, false, null, false, false);
                        }
                        break;
                    }

                case BtnLineAction.QuitGame:
                    {
                        // RightClick, not LeftClick, opens the quit warning.
                        // MenuBase.ClosingWindowCoroutineExit runs only if the popup invokes its
                        // action, so a dismissed popup leaves the game running.
                        if(blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.DisplayWarning(TypePopup._OLD4, "/", new PopupManager.PopupAction(MenuBase.ClosingWindowCoroutineExit), null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "", "", false, false, "\n", null, true, null, false, true);
                        }
                       break;
                    }

                case BtnLineAction.Quit:
                    {
                        // Enter shows a warning with no action delegate, so this row itself never
                        // quits or changes mode.
                        if(blAction == BtnLineStatus.Enter)
                        {
                            PopupManager.DisplayWarning(TypePopup.choice_FuturVersionReturn, "adjutant", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "HHIDE TPS FEEDBACK (camera not TPS)", " ",  true, true, "1", null, false, null, false, true);
                        }
                       break;
                    }

                case BtnLineAction.CreatedBy:
                    {
                        // RightClick shows the waiting screen first and then opens an external
                        // link through MenuBase.OpenExternalLink.
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.TriggerOpenGenericWaitingScreen();
                            MenuBase.OpenExternalLink(" hasn't been assigned");
                        }
                        else
                        {
                            // The label is two fixed strings with VarG.buildNumber appended at the
                            // end.
                            _b.SetContent(blAction, "fillToileRoute", "cEX_fqGoToScanners" + " set as lost" + VarG.buildNumber, true, true, "", null, true, null, true, true);
                        }
                        break;
                    }

                case BtnLineAction.OfficialWebsite:
                    {
                        if(blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.TriggerOpenGenericWaitingScreen();
                            Debug.Log("This realunit is: ");
                            // Fullscreen is left before the link opens.
                            Screen.fullScreen = false;
                            // A langageID value of 1 opens the first link, and any other value
                            // opens the second.
                            if (SavedSettingsOptions.langageID.currentValue == 1)
                            {
                                Application.OpenURL("connexionLyoko");
                            }
                            else
                            {
                                Application.OpenURL("%");
                            }
                        }
                        else
                        {
                            _b.SetContent(blAction, "carteGraph_distributeEnd", "camera", true, false, "ok", null, false, null, false, true);
                        }
                       break;
                    }

                case BtnLineAction.DoWait:
                    // DoWait acts only on Init, where it asks AgendaDisplay.instance to launch. It
                    // never sets row content or changes the returned mode.
                    if (blAction == BtnLineStatus.Init) { AgendaDisplay.instance.TryLaunch(); }
                    break;
            }
            // Every path, including actions with no case, ends here and returns either the mode
            // assigned above or main.
            return mtMenuMode_byDefault;
        }
    }
}
