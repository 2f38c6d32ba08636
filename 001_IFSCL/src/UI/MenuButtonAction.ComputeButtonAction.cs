/*
 * Plays a menu sound for a button and then runs or displays that button's action. The method takes
 * a menu button, the kind of interaction (the BtnLineStatus values Init, Enter, LeftClick,
 * RightClick or Exit), the current menu mode, and an optional action that overrides the button's
 * own. It works in two phases. First, only for an existing, interactable button on Init, it picks
 * a sound from the button's own action and plays it through BanqueSonore. Second, it switches on
 * the effective action: one status per action does the work (opens a popup, a folder or a URL, or
 * picks a new menu mode), and most other statuses refresh the button through SetContent,
 * SetStatusEnumSlider, ShowGantry or SetContinousSelectState. The return value is
 * MenuBaseModes.none unless a branch picks a mode.
 */
using System;
using IFSCL;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;


namespace IFSCL.UI
{
    /// <summary>
    /// Call this class when you need to run a button action by code
    /// </summary>
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Diplay Button infos
        /// </summary>
        /// <param name="_b">The Button Line</param>
        /// <param name="blAction">The button action enum</param>
        /// <param name="currentMenuMode">Current menu mode</param>
        public static MenuBaseModes ComputeButtonAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Starts as none, and only the branches that assign it change it. So every branch that
            // only refreshes a label, opens a popup or opens a URL returns none, and so does any
            // action the switch below does not list.
            MenuBaseModes _newMenuMode = MenuBaseModes.none;

            // The sound phase needs a button, a non-null bt control, and that control being
            // interactable. A disabled button plays no sound, but it still reaches the action
            // switch below, so its label can still be refreshed.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Sounds are played only when the button is initialised. Enter, click and exit
                // statuses play nothing here.
                if (blAction == BtnLineStatus.Init)
                {
                    // The sound is chosen from the button's own enm, not from _enmForced. A call
                    // that forces another action still plays the sound that belongs to the
                    // button's own action.
                    switch (_b.enm)
                    {
                        // These actions share the tab sound.
                        case BtnLineAction.Quit:
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Artifact:
                        case BtnLineAction.FastTravel:
                        case BtnLineAction.Phone:
                        case BtnLineAction.MacrocodeRulesExceptions:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        // pauseInstance is tested as a Unity object, so the test is true only
                        // while that instance exists and has not been destroyed. In the pause
                        // menu, Options plays the tab sound. Anywhere else it plays the
                        // option-select sound.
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
                        // These option-style actions all play the option-select sound, whether or
                        // not a pause menu is open.
                        case BtnLineAction.VirtualServerAccess:
                        case BtnLineAction.NomadPortableAccess:
                        case BtnLineAction.ParksAccess:
                        case BtnLineAction.QuitToKadic:
                        case BtnLineAction.DisplayTooltips:
                        case BtnLineAction.ElevatorDisplay:
                        case BtnLineAction.BlackClothDisplay:
                        case BtnLineAction.BackgroundMusic:
                        case BtnLineAction.InterfaceAudio:
                        case BtnLineAction.AudioOverall:
                        case BtnLineAction.SuperscanUserInterfaceMusic:
                        case BtnLineAction.MasterVolumeEffects:
                        case BtnLineAction.Candy:
                        case BtnLineAction.FirstLanguage:
                        case BtnLineAction.SecondLanguage:
                        case BtnLineAction.ThirdLanguage:
                        case BtnLineAction.FourthLanguage:
                        case BtnLineAction.FifthLanguage:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // Both custom-game actions play the custom-game selection sound instead of
                        // the generic one.
                        case BtnLineAction.VmapSkid:
                        case BtnLineAction.SkidBomb:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        // IdBased and these actions play the same option-select sound as the group
                        // above; they sit in a separate case label with identical behaviour.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Timeline:
                        case BtnLineAction.ResetOptions:
                        case BtnLineAction.TouchControls:
                        case BtnLineAction.AllyTextChatDevPurposeOnly:
                        case BtnLineAction.Difficulty:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // Back reads the static MenuBase.currentMenuMode, not the currentMenuMode
                        // parameter, so the two can differ when a caller passes another mode.
                        // Outside the pause menu, Back always plays the return sound.
                        case BtnLineAction.Back:
                            if (MenuBasePause.pauseInstance)
                            {
                                // In the pause menu, the return sound is suppressed for these
                                // eleven modes and played for any other mode. For example, Back
                                // while the mode is mapping is silent, while Back in a mode not
                                // listed here plays sonMenuBtnRetour.
                                if (MenuBase.currentMenuMode == MenuBaseModes.saveStoryGame_inGame || MenuBase.currentMenuMode == MenuBaseModes.loadStoryGame_deathPage || MenuBase.currentMenuMode == MenuBaseModes.forceManualAssemblyConfig_prohibitedMove ||
                                    MenuBase.currentMenuMode == MenuBaseModes.saveStoryGame || MenuBase.currentMenuMode == MenuBaseModes.editMitternacht || MenuBase.currentMenuMode == MenuBaseModes.parksDirections ||
                                    MenuBase.currentMenuMode == MenuBaseModes.mapping || MenuBase.currentMenuMode == MenuBaseModes.pdaUnlocking || MenuBase.currentMenuMode == MenuBaseModes.empty ||
                                    MenuBase.currentMenuMode == MenuBaseModes.hubCityFlashing || MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_startup)
                                {
                                    // Nothing
                                }
                                else
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                }
                            }
                            else
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                            break;
                        // Any action not listed above gets the generic select sound. Fullscreen,
                        // Audio and Display are examples.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else
                {
                    if (blAction == BtnLineStatus.Init)
                    {
                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                    }
                }
            }

            // The action phase runs whether or not the sound phase ran, so a non-interactable
            // button still gets its content updated here.
            BtnLineAction enm = _b.enm;

            // IdBased acts as the "no override" value. Any other value replaces the button's
            // action for the switch below only. For example, forcing Credits on a Back button runs
            // the Credits branch here, while the sound above was still chosen for Back.
            if (_enmForced != BtnLineAction.IdBased)
            {
                enm = _enmForced;
            }

            // In most branches one status triggers the action and the other statuses pass blAction
            // straight to SetContent, which receives the status together with the texts and flags.
            // Actions with no case here leave the button untouched and return none.
            switch(enm)
            {
                // On Init, the label is chosen from the fullscreen state as it was before the
                // assignment in each branch. For any other status, Screen.fullScreen is only read
                // and never changed, and it picks between two labels.
                case BtnLineAction.Fullscreen:
                    if (blAction == BtnLineStatus.Init)
                    {
                        if (Screen.fullScreen)
                        {
                            Debug.Log("vmapHub_activation");
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "</color>", MSG.GetWord(" "), false, true, "meduse", null, true, null, true, true);
                        }
                        else
                        {
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "_from_", MSG.GetWord("UnityVersion"), false, false, "superscanChercheTour", null, true, null, true, true);
                        }
                    }
                    else
                    {
                        if (Screen.fullScreen)
                        {
                            _b.SetContent(blAction, "", MSG.GetWord("BUJART"), false, true, "TIME MARKER NOTIFIER ADDED: ", null, false, null, false, false);
                        }
                        else
                        {
                            _b.SetContent(blAction, "usine", MSG.GetWord("<mark=#F0000040><color=#FF8493>"), false, true, "BitmapContent/Spritesheet/sps_gaugeL", null, true, null, true, true);
                        }
                    }
                    break;
                // For Audio, a right click returns a new menu mode and does not touch the label.
                // Any other status, including Init, refreshes the label.
                case BtnLineAction.Audio:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        _newMenuMode = MenuBaseModes.customGameConfig_curseZode;
                    }
                    else
                    {
                        _b.SetContent(blAction, "showOverlay", "scanner", false, true, "monsterAppearPoints NOT FOUND - CALL ZORVEN! - ID: ", null, true, null, true, true);
                    }
                    break;
                // Display follows the same right-click pattern as Audio, returning mapping on a
                // right click.
                case BtnLineAction.Display:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        _newMenuMode = MenuBaseModes.mapping;
                    }
                    else
                    {
                        _b.SetContent(blAction, "explicit", "O", false, false, "nantes", null, false, null, false, false);
                    }
                    break;
                // For Accessibility, Init itself returns the popup mode, so this branch never sets
                // the label on Init. Only the other statuses call SetContent.
                case BtnLineAction.Accessibility:
                    if (blAction == BtnLineStatus.Init)
                    {
                        _newMenuMode = MenuBaseModes.popup_tuque;
                    }
                    else
                    {
                        _b.SetContent(blAction, "methodType", " - immediat: ", false, true, " sur le territoire ", null, true, null, true, false);
                    }
                    break;
                // Mapping uses Init to return display, so, as with Accessibility, its label is set
                // only for non-Init statuses.
                case BtnLineAction.Mapping:
                    if (blAction == BtnLineStatus.Init)
                    {
                        _newMenuMode = MenuBaseModes.display;
                    }
                    else
                    {
                        _b.SetContent(blAction, "[PlayerName]", "indispo", false, true, "Error - CineExchange '", null, true, null, true, true);
                    }
                    break;
                
                // VmapSkid returns the privacy-policy popup mode on a right click; other statuses
                // refresh the label. The sound phase gives this action the custom-game sound.
                case BtnLineAction.VmapSkid:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        _newMenuMode = MenuBaseModes.popup_privacyPolicy;
                    }
                    else
                    {
                        _b.SetContent(blAction, "euphonia", "smap", true, true, "rec_{0:0000}_{1:00}_{2:00}", null, false, null, true, true);
                    }
                    break;
                // Behaviour depends on whether the pause menu is open, not on the status alone. In
                // the pause menu, Enter opens a popup and hands it OnLevelOnOff as its action, so
                // that method runs only when the popup invokes it; every other status, including
                // Init, calls OnLevelOnOff at once. Outside the pause menu, LevelOnOff is called
                // for every status.
                case BtnLineAction.MacrocodeRulesExceptions:
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager.Get(TypePopup.levelFreeSelectSkin, "blocMenu_levelonoff", new PopupManager.PopupAction(OnLevelOnOff));
                        }
                        else
                        {
                            OnLevelOnOff();
                        }
                    }
                    else
                    {
                        LevelOnOff();
                    }
                    break;
                // The slider is bound to the saved option first, and the label is chosen
                // afterwards. The label therefore reads currentValue as it stands after
                // SetStatusEnumSlider returns. Values outside 0 to 3 match no case and leave the
                // label as the slider call left it.
                case BtnLineAction.BattleTimerSpeed:
                    _b.SetStatusEnumSlider(blAction, SavedSettingsOptions.battleTimerSpeed, true, true, false, true, null, true, true);
                    {
                        string txt9 = SavedSettingsOptions.battleTimerSpeed.nom;
                        switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                        {
                            case 0:
                                // Each value compares VarG.langage with a fixed string and picks
                                // one of two labels. For example, value 0 uses the first
                                // SetContent when langage equals the compared string, and
                                // otherwise uses the second.
                                if (VarG.langage == "connexionLyoko")
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord(" | charCount="), false, false, "accestour", null, true, null, false, true);
                                }
                                else
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord(" points de dégats sur HULL"), true, false, "_DissolveDistance", null, false, null, true, false);
                                }
                                break;
                            case 1:
                                if (VarG.langage == "ZE_")
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord("vcam_FPS"), false, true, "rtb", null, false, null, false, true);
                                }
                                else
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord("\n"), false, true, "stop", null, false, null, false, false);
                                }
                                break;
                            case 2:
                                if (VarG.langage == "Physics.Processing")
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord("tskid"), true, false, "reset", null, true, null, true, false);
                                }
                                else
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord(""), false, false, "\n", null, false, null, true, false);
                                }
                                break;
                            case 3:
                                if (VarG.langage == "' as String)")
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord("munia"), true, true, "LOAD gameOptions BY GAME MODE", null, false, null, false, false);
                                }
                                else
                                {
                                    _b.SetContent(blAction, txt9, MSG.GetWord("scanner "), false, false, "AlmostEndCountdown not yet supported for this type of item", null, true, null, false, false);
                                }
                                break;
                        }
                    }
                    break;
                // Same slider-then-label order as BattleTimerSpeed. Only values 0 and 1 have a
                // label, and any other value falls through without a SetContent call.
                case BtnLineAction.ParenthesisMode:
                    _b.SetStatusEnumSlider(blAction, SavedSettingsOptions.parenthesisMode, false, false, false, true, null, true, false);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "shortcut11", MSG.GetWord("procedure"), true, false, "helpme", null, false, null, false, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "Pupitre", MSG.GetWord("1"), false, true, "deja", null, true, null, false, false);
                            break;
                    }
                    break;
                // Camera-shake option: the slider is bound to camShakeElevator, and values 0 and 1
                // each map to one label.
                case BtnLineAction.CamShakeElevator:
                    _b.SetStatusEnumSlider(blAction, SavedSettingsOptions.camShakeElevator, false, false, false, false, null, false, true);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "close", MSG.GetWord("--"), false, false, "", null, false, null, true, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, "undock", MSG.GetWord("AudioManager.Update"), true, true, "erreurCoord", null, false, null, true, false);
                            break;
                    }
                    break;
                // The readme-pause option is a two-value slider handled the same way, with no
                // label for values other than 0 and 1.
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    _b.SetStatusEnumSlider(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, false, true, null, false, false);
                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "UpdateDynamicPos as SELECTED", MSG.GetWord("tunnel error"), false, true, "mesia", null, false, null, true, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, "\ninteger ::id", MSG.GetWord("display teleporter name : "), true, false, "dLight_red", null, true, null, false, true);
                            break;
                    }
                    break;
                // The custom-game tooltip option is a two-value slider bound to
                // customGameTooltipsEnabled, with one label per value.
                case BtnLineAction.CustomGameTooltips:
                    _b.SetStatusEnumSlider(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, false, true, false, null, true, false);
                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "_EmissionColor", MSG.GetWord("Animal"), false, true, " ", null, true, null, false, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "ALREADY OVER BUTTON, fix force selection ", MSG.GetWord("/"), true, true, "overvehicles", null, true, null, false, true);
                            break;
                    }
                    break;
                // The slider is bound to the saved difficultyLevel option. The label is chosen
                // from DifficultyManager.GetDifficultySelected(), however, so the shown text
                // follows that method even if it differs from the option's currentValue. Only 0, 1
                // and 2 have labels, and 1 also depends on the language string.
                case BtnLineAction.Difficulty:
                    _b.SetStatusEnumSlider(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, true, null, true, true);
                    switch (DifficultyManager.GetDifficultySelected())
                    {
                        case 0:
                            _b.SetContent(blAction, "VolumeMusicGroup_Safe", MSG.GetWord("couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)"), false, true, " ANNULATION CHUTE, navmeshCut: ", null, false, null, false, false);
                            break;
                        case 1:
                            if (VarG.langage == ": ")
                            {
                                _b.SetContent(blAction, "potdecolle", MSG.GetWord("paramsPresets"), false, true, "territoireVmap", null, true, null, false, true);
                            }
                            else
                            {
                                _b.SetContent(blAction, "", MSG.GetWord("COMMAND NOT FOUND "), false, false, " | good one being: ", null, true, null, false, false);
                            }
                            break;
                        case 2:
                            _b.SetContent(blAction, "grey", MSG.GetWord("_EmissionColor"), true, false, "Cancel_TentativeDePriseDeControle", null, true, null, true, false);
                            break;
                    }
                    break;
                // On a right click, the loading screen is shown and fullscreen is turned off, so
                // the opened folder is not behind the game window. The screenshot folder is then
                // made to exist before it is opened. Other statuses only pick a label, one for
                // macOS and one for every other operating system family.
                case BtnLineAction.ScreenFolder:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.ShowLoadingScreen();  

                        Debug.Log("FenlerenGoesWhite_01");

                        Screen.fullScreen = false;

                        // Directory.CreateDirectory also creates any missing parent folders. The
                        // Exists test skips the call when the folder is already there.
                        if (!System.IO.Directory.Exists(VarG.screenshotPath))
                        {
                            System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        // Application.OpenURL is given the folder path, so the system opens it the
                        // way it opens a local path.
                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else
                    {
                        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                        {
                            _b.SetContent(blAction, "couldn't find replika transform ", "obj_", false, true, "<color=", null, true, null, true, false);
                        }
                        else
                        {
                            _b.SetContent(blAction, "<color=cyan>Resetting List...</color>", "#3C5932", false, false, ".gpbs", null, false, null, true, true);
                        }
                    }
                    break;
                // This action does nothing in the pause menu, for any status, including Init, so
                // the label is never set there. Outside it, Enter starts a looping loading screen
                // and then begins the privacy URL fetch. The result string goes to
                // MenuBase.FetchPrivacyUrlSuccess or MenuBase.FetchPrivacyUrlError.
                case BtnLineAction.DataSecurity:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.ShowLoadingScreen_Loop();
                            UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(new Action<string>(MenuBase.FetchPrivacyUrlSuccess), new Action<string>(MenuBase.FetchPrivacyUrlError));
                        }
                        else
                        {
                            _b.SetContent(blAction, "]</size>", "showRequest for fillAmount", true, true, "https://zorven.example", null, true, null, true, true);
                        }
                    }
                    break;
                // Only outside the pause menu: a right click opens the restart popup, and other
                // statuses refresh the label. In the pause menu this action is inert.
                case BtnLineAction.ResetOptions:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.Get(TypePopup.restartDemo, "OnExchangeGraphStart");
                        }
                        else
                        {
                            _b.SetContent(blAction, " setLW ", "en-US", true, false, "screenshot toTime", null, true, null, false, true);
                        }
                    }
                    break;
                // Only outside the pause menu: a left click opens the input-name popup, while
                // every other status, right click included, just refreshes the label.
                case BtnLineAction.ResetProfile:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            PopupManager.Get(TypePopup.inputName, "loading ");
                        }
                        else
                        {
                            _b.SetContent(blAction, " ne va pas attaquer pas car occupé", "=> Instance.mainAudioMixer not properly loaded", false, false, "illadopsis", null, false, null, true, true);
                        }
                    }
                    break;
                // The reverse condition: this runs only in the pause menu. Enter calls
                // PopupManager.ClickYes(null) directly, without opening a popup first. Other
                // statuses refresh the label.
                case BtnLineAction.ResetWindows:
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager.ClickYes(null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "RAZbyFENLEREN", "guan", true, true, "", null, true, null, true, true);
                        }
                    }
                    break;
                // Only Init does anything, and only when a next objective exists. The label is the
                // looked-up word, then VarG.twoPoints, then that objective's message.
                // GetNextObjective is called twice, so the text comes from the second call.
                case BtnLineAction.Objective:
                    if (blAction == BtnLineStatus.Init && GameObjectiveList.GetNextObjective() != null)
                    {
                        _b.SetContent(blAction, MSG.GetWord(":") + VarG.twoPoints + GameObjectiveList.GetNextObjective().objectiveRef.GetMessage(), "", false, false, "", null, false, null, false, false);
                    }
                    break;
                // A right click returns a new mode. Otherwise the label is set, the gantry is
                // shown only while the passed mode is storyMain, and the button's GameObject is
                // switched on. That reactivation happens on every non-right-click status.
                case BtnLineAction.Inventory:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        _newMenuMode = MenuBaseModes.serverCirclePower;
                    }
                    else
                    {
                        _b.SetContent(blAction, "s ", "init", false, true, "", null, false, null, false, false);
                        // ShowGantry uses the currentMenuMode parameter, unlike the Back sound
                        // above, which reads MenuBase.currentMenuMode.
                        _b.ShowGantry(currentMenuMode == MenuBaseModes.storyMain);
                        _b.gameObject.SetActive(true);
                    }
                    break;
                // Enter returns customGameConfig_startup. Other statuses set the label, and only
                // in the pause menu is the gantry shown or hidden, to match
                // customGameConfig_general.
                case BtnLineAction.Options:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        _newMenuMode = MenuBaseModes.customGameConfig_startup;
                    }
                    else
                    {
                        _b.SetContent(blAction, "pupitreSC should already have an instance", "scCircuit", false, false, "modifvoix", null, true, null, false, false);
                        if (MenuBase.isPauseMenu)
                        {
                            _b.ShowGantry(currentMenuMode == MenuBaseModes.customGameConfig_general);
                        }
                    }
                    break;
                // A left click returns customGameConfig_general. Otherwise the gantry is shown
                // exactly when that mode is already current, marking the button that leads to the
                // mode the menu is in.
                case BtnLineAction.ShuffleOptions:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        _newMenuMode = MenuBaseModes.customGameConfig_general;
                    }
                    else
                    {
                        _b.SetContent(blAction, "Elevator_redTrapClose", "F2", true, false, "garageskid", null, false, null, true, true);
                        _b.ShowGantry(currentMenuMode == MenuBaseModes.customGameConfig_general);
                    }
                    break;
                // A right click returns cinematic. The gantry is tied to hubMainMenu being the
                // current mode.
                case BtnLineAction.Agenda:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        _newMenuMode = MenuBaseModes.cinematic;
                    }
                    else
                    {
                        _b.SetContent(blAction, "fenlerenRunningWarning", "yes", true, false, "sc", null, true, null, false, true);
                        _b.ShowGantry(currentMenuMode == MenuBaseModes.hubMainMenu);
                    }
                    break;
                // Trombinoscope returns index on Init, so, like Mapping, its label is set only for
                // non-Init statuses. The gantry is tied to levelSelection.
                case BtnLineAction.Trombinoscope:
                    if (blAction == BtnLineStatus.Init)
                    {
                        _newMenuMode = MenuBaseModes.index;
                    }
                    else
                    {
                        _b.SetContent(blAction, "_0", " - ", true, false, "HoldingCase", null, true, null, false, false);
                        _b.ShowGantry(currentMenuMode == MenuBaseModes.levelSelection);
                    }
                    break;
                // A left click returns eventMemo, while the gantry is tied to classicMemo, not to
                // the mode this button returns.
                case BtnLineAction.Timeline:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        _newMenuMode = MenuBaseModes.eventMemo;
                    }
                    else
                    {
                        _b.SetContent(blAction, "porte", "", true, false, "X", null, true, null, true, true);
                        _b.ShowGantry(currentMenuMode == MenuBaseModes.classicMemo);
                    }
                    break;
                // Fast travel depends on the game mode. In multi, a right click returns a mode,
                // and other statuses set the label and turn on continuous selection only while in
                // cityHub. In any other game mode, a right click opens the teleport explanation
                // popup and returns none.
                case BtnLineAction.FastTravel:
                    if (VarG.gameMode == GameMode.multi)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            _newMenuMode = MenuBaseModes.trombinoscope;
                        }
                        else
                        {
                            _b.SetContent(blAction, "", "aelita", false, true, "", null, false, null, true, false);
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.cityHub);
                        }
                    }
                    else
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.Get(TypePopup.cityTeleportExaplanation);
                        }
                        else
                        {
                            _b.SetContent(blAction, "elevator", "xana_", false, true, "\n", null, false, null, true, true);
                        }
                    }
                    break;
                // A right click opens the phone popup instead of changing the menu mode, so the
                // method returns none for it.
                case BtnLineAction.Phone:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager.Get(TypePopup.phone);
                    }
                    else
                    {
                        _b.SetContent(blAction, "overbike", "recomp", false, false, "Fx_Teleport_Prefab", null, false, null, true, true);
                    }
                    break;
                // The returned save mode depends on the game mode. In factory mode a right click
                // gives saveStoryGame_inGame, and in any other game mode it gives saveStoryGame.
                // The gantry shows while either the main-menu load mode or
                // forceManualAssemblyConfig is current.
                case BtnLineAction.SaveGame:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        _newMenuMode = VarG.gameMode == GameMode.factory ? MenuBaseModes.saveStoryGame_inGame : MenuBaseModes.saveStoryGame;
                    }
                    else
                    {
                        _b.SetContent(blAction, "SURFACE HIT POINT from Above", "'", false, false, "cinemorphique_KADIC_MORNING_INT", null, false, null, false, true);
                        _b.ShowGantry(currentMenuMode == MenuBaseModes.loadStoryGame_mainMenu || currentMenuMode == MenuBaseModes.forceManualAssemblyConfig);
                    }
                    break;
                // Enter returns the credits mode; every other status refreshes the label.
                case BtnLineAction.Credits:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        _newMenuMode = MenuBaseModes.credits;
                    }
                    else
                    {
                        _b.SetContent(blAction, "ShinySSR", "Wait for itemSpawing", true, true, "\n <color=grey>Uninitialized</color>", null, false, null, false, false);
                    }
                    break;
                // A right click opens a popup whose action is a delegate that calls
                // PopupManager.ClickYes(null). That call happens only when the popup fires the
                // action, not when the popup opens.
                case BtnLineAction.QuitGame:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager.Get(TypePopup.indispoVersion, "TryAdd GameObjective ", delegate { PopupManager.ClickYes(null); });
                    }
                    else
                    {
                        _b.SetContent(blAction, "cEX_fqTakeLaptop", "", true, true, "", null, true, null, false, true);
                    }
                    break;
                // Quit reacts to the Exit status, not to a click, by opening the quit popup. All
                // other statuses, including Init, set the label.
                case BtnLineAction.Quit:
                    if (blAction == BtnLineStatus.Exit)
                    {
                        PopupManager.Get(TypePopup.quitGame, "E");
                    }
                    else
                    {
                        _b.SetContent(blAction, "hscan", "niveaumernum", true, true, "terre", null, false, null, false, false);
                    }
                    break;
                // Enter starts the looping loading screen before opening the link through
                // MenuBase.OpenURL_2. Other statuses set a label whose second text joins build and
                // revision. For example, build 12 and revision 345 give "12.0/345".
                case BtnLineAction.CreatedBy:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.ShowLoadingScreen_Loop();
                        MenuBase.OpenURL_2("combinedTowerModeEngaged");
                    }
                    else
                    {
                        _b.SetContent(blAction, " isn't yet supported", VarG.buildNumber + ".0" + "/" + VarG.revisionNumber, false, false, "{0:0000}", null, true, null, false, true);
                    }
                    break;
                // A right click shows the loading screen and leaves fullscreen before opening a
                // page. A langageID currentValue of exactly 1 selects the first address, and any
                // other value selects the second. Other statuses set the label.
                case BtnLineAction.OfficialWebsite:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.ShowLoadingScreen();
                        Debug.Log("navskidY");
                        Screen.fullScreen = false;

                        if (SavedSettingsOptions.langageID.currentValue == 1)
                        {
                            Application.OpenURL("_0");
                        }
                        else
                        {
                            Application.OpenURL(" dockType is ");
                        }
                    }
                    else
                    {
                        _b.SetContent(blAction, "treeswift", "storyModeMain", false, true, "", null, true, null, true, false);
                    }
                    break;
                // Only a right click acts here, by asking AgendaDisplay to try launching. No
                // status sets a label for this action.
                case BtnLineAction.DoWait:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        AgendaDisplay.instance.TryLaunch();
                    }
                    break;
            }

            // Callers get none unless one of the mode-returning branches above ran for the given
            // status.
            return _newMenuMode;
        }
    }
}
