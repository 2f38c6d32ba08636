/*
 * Handles one event on a menu button and returns the menu mode the caller should switch to. A
 * single static method first plays a feedback sound for interactable buttons on Exit and Init
 * events. It then picks the action to run: the button's own action, unless a forced one is passed.
 * Each action either does its work on one triggering event (changing fullscreen, opening a folder
 * or URL, showing a popup, loading a scene, choosing a new mode) or rewrites the button's label
 * through SetContent for every other event. It reads shared state such as Screen.fullScreen,
 * SavedSettingsOptions values, VarG fields and MenuBase's pause flag and current mode, and returns
 * MenuBaseModes.main whenever no branch picks another mode.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.IO;
using IFSCL.Save;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Runs one button event and returns the mode to go to. Any path that does not assign a
        /// mode, including every plain label refresh, returns MenuBaseModes.main. Leaving
        /// _enmForced at IdBased means the button's own enm is used.
        /// </summary>
        public static MenuBaseModes ExecuteAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // The default result. Each case below only overwrites it on the event that triggers a
            // navigation.
            MenuBaseModes uitoModeReturn = MenuBaseModes.main;

            //Test for exit sound
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Only Exit events get the per-action sounds below. Init plays the decrease sound
                // instead, and any other event plays nothing here.
                if (blAction == BtnLineStatus.Exit)
                {
                    // The sound is chosen from the button's own enm, before _enmForced is applied.
                    // A forced call therefore sounds like the button it is made on, not like the
                    // action that runs.
                    switch (_b.enm)
                    {
                        case BtnLineAction.Inventory:
                        case BtnLineAction.StayCoherent_ContextChangedPending:
                        case BtnLineAction.Relaunch:
                        case BtnLineAction.zotPlayRatTail:
                        case BtnLineAction.number_tempus_he_has_come:
                        case BtnLineAction.number_tempus_restrixit_tempus_his_outimum:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        case BtnLineAction.Options:
                            // Options uses the tab sound while a pause instance exists, and the
                            // option-select sound otherwise.
                            if (MenuBasePause.pauseInstance)
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            else
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        case BtnLineAction.StayCoherent_UpdateLoop:
                        case BtnLineAction.StayCoherent_RemoveAllLoop:
                        case BtnLineAction.Custom_LoadASave:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Setting_AutoSave:
                        case BtnLineAction.Setting_KeepEverythingInMap:
                        case BtnLineAction.Setting_Dlahcay:
                        case BtnLineAction.Setting4_ObjectiveListType:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        case BtnLineAction.Back:
                            // The return sound is suppressed only when a pause instance exists and
                            // the static MenuBase.currentMenuMode is one of the listed modes. In
                            // every other combination it plays. This test reads the static mode,
                            // not the currentMenuMode parameter.
                            if (!MenuBasePause.pauseInstance || !(MenuBase.currentMenuMode == MenuBaseModes.factionEvolution_evolved_general || MenuBase.currentMenuMode == MenuBaseModes.respectFactionBack_battleTop || MenuBase.currentMenuMode == MenuBaseModes.invinciblePC_general || MenuBase.currentMenuMode == MenuBaseModes.pcSetUnderCarZero_0_Mult || MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_load || MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_startup || MenuBase.currentMenuMode == MenuBaseModes.enableAI_0_Required || MenuBase.currentMenuMode == MenuBaseModes.alwaysInvisible_general_newGlitch || MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_rules || MenuBase.currentMenuMode == MenuBaseModes.shuffleOptions))
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                            break;
                        // Any action not listed above plays the generic select sound on Exit.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.Init)
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
            }

            // IdBased cannot itself be forced, because it is the value that means "no override".
            // For example, with _b.enm = Quit and _enmForced = Credits, the Credits branch runs,
            // but the Exit sound above was the Quit default.
            BtnLineAction realEnum = _b.enm;
            if (_enmForced != BtnLineAction.IdBased)
                realEnum = _enmForced;

            // Most cases follow the same shape: one event (RightClick, LeftClick, Enter, Init or
            // Exit, depending on the case) does the work, and the remaining events pass blAction
            // on to SetContent to refresh the label.
            switch (realEnum)
            {
                // A right click toggles fullscreen and writes the label for the new state.
                case BtnLineAction.Fullscreen:

                    if (blAction == BtnLineStatus.RightClick)
                    {
                        if (Screen.fullScreen)
                        {
                            Debug.Log("");

                            Screen.fullScreen = false;
                            // The label is written right after the state change, so it describes
                            // the new fullscreen mode.
                            _b.SetContent(blAction, "DF_day0206", MSG.GetWord("_Color"), true, true, "_Interpolation", null, false, null, true, false);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            _b.SetContent(blAction, "carthage", MSG.GetWord("#ADA700"), false, false, "blocMenu_levelonoff", null, false, null, true, true);
                        }
                    }
                    else
                    {
                        // On events other than RightClick the fullscreen state is only read to
                        // pick the label, and is left unchanged.
                        if (Screen.fullScreen)
                        {
                            _b.SetContent(blAction, "sps_scanner_green_", MSG.GetWord("XRDeviceModel"), true, false, "A", null, true, null, false, false);
                        }
                        else
                        {
                            _b.SetContent(blAction, " terrainSurvol shouldn't be static", MSG.GetWord("potdecolle"), false, false, "monarch", null, false, null, false, false);
                        }
                    }
                    break;

                // A right click only picks the next mode and does not refresh the label on that
                // event.
                case BtnLineAction.Language:

                    if (blAction == BtnLineStatus.RightClick)
                        uitoModeReturn = MenuBaseModes.interfaceDisabled;
                    else
                        _b.SetContent(blAction, "A", "\n", false, true, "$presetModified", null, false, null, true, true);
                    break;

                // Same pattern as Language: RightClick navigates and every other event rewrites
                // the label.
                case BtnLineAction.TradeLanguage:

                    if (blAction == BtnLineStatus.RightClick)
                    {
                        uitoModeReturn = MenuBaseModes.storyMain;
                    }
                    else
                    {
                        _b.SetContent(blAction, "  HIDE ENDS", "", true, true, "</color>", null, true, null, false, false);
                    }
                    break;

                // Inventory triggers on LeftClick, unlike the right-click cases above.
                case BtnLineAction.Inventory:

                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        uitoModeReturn = MenuBaseModes.respectGame_boostFaction_GoFast;
                    }
                    else
                    {
                        _b.SetContent(blAction, "pl", "TIBERIUS", false, true, "scStatus_Off", null, true, null, false, false);
                    }
                    break;

                // This branch is reached when the button's enm is IdBased and nothing was forced.
                // It triggers on Init rather than on a click.
                case BtnLineAction.IdBased:
                    if (blAction == BtnLineStatus.Init)
                    {

                        uitoModeReturn = MenuBaseModes.customGameConfig_general;
                    }
                    else
                    {
                        _b.SetContent(blAction, "locID_", " - ", true, false, "decryptIncomplete", null, true, null, true, false);
                    }
                    break;


                // RightClick opens the phone mode. Other events only rewrite the label.
                case BtnLineAction.Goto_Phone:

                    if (blAction == BtnLineStatus.RightClick)
                    {
                        uitoModeReturn = MenuBaseModes.phone;
                    }
                    else
                    {
                        _b.SetContent(blAction, "DESCR", "inventory", false, false, "scannerIndiv_Loading", null, true, null, false, true);
                    }
                    break;

                // No label is ever written here. In the pause menu a right click shows a popup
                // with Continue as its callback, and every other event calls Back(). Outside the
                // pause menu every event calls Back().
                case BtnLineAction.Custom_ReturnToPauseMainMenu: //Return

                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.TryDisplayPopup(TypePopup.ANY_crealDCCALA2, "empecheXana", Continue, null);
                        }
                        else
                        {
                            Back();
                        }
                    }
                    else
                    {
                        Back();
                    }
                    break;

                // CheckForNextButton handles the value change for this setting first. The label is
                // then picked from the resulting currentValue. Only values 0 to 3 rewrite it, so
                // any other value keeps whatever CheckForNextButton left.
                case BtnLineAction.Custom_Speedtimer://Multi speeds for timer

                    _b.CheckForNextButton(blAction, SavedSettingsOptions.battleTimerSpeed, false, true, false, false, null, false, true);

                    // The setting's nom is read once and used as the first label argument in all
                    // four cases.
                    string str2 = SavedSettingsOptions.battleTimerSpeed.nom;
                    // Each value has two label variants, and the choice depends on VarG.langage.
                    // For example, with currentValue 2 and a VarG.langage that does not match, the
                    // second SetContent of case 2 runs.
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                    {
                        case 0:
                            if (VarG.langage == "presetEditor")
                                _b.SetContent(blAction, str2, MSG.GetWord(" has been loaded"), false, true, "enumCombine", null, true, null, true, true);
                            else
                                _b.SetContent(blAction, str2, MSG.GetWord("[X]"), true, true, "Fx_Teleport_Prefab", null, true, null, false, false);
                            break;

                        case 1:
                            if (VarG.langage == "_HDRColor")
                                _b.SetContent(blAction, str2, MSG.GetWord("/"), true, true, "", null, true, null, true, false);
                            else
                                _b.SetContent(blAction, str2, MSG.GetWord("\n <color="), true, true, "% <<", null, false, null, false, false);
                            break;

                        case 2:
                            if (VarG.langage == "EnableMaze")
                                _b.SetContent(blAction, str2, MSG.GetWord("initialized"), true, false, "ê", null, false, null, false, true);
                            else
                                _b.SetContent(blAction, str2, MSG.GetWord("OnWhiteScreen_3"), true, false, "ReadmeScene", null, true, null, false, true);
                            break;

                        case 3:
                            if (VarG.langage == " - currentLoc = ")
                                _b.SetContent(blAction, str2, MSG.GetWord("objectiveFoundOutsideGS - calling elevator"), false, true, "emplacements", null, false, null, false, true);
                            else
                                _b.SetContent(blAction, str2, MSG.GetWord("elevator"), true, false, "DPI", null, true, null, false, false);
                            break;
                    }
                    break;

                // SetButtonContentFromBool writes the default label for this setting. Only
                // currentValue 0 then overwrites it with a specific SetContent, and every other
                // value keeps the default.
                case BtnLineAction.Custom_Parenthesis://Parenthesis in custom menu

                    _b.SetButtonContentFromBool(blAction, SavedSettingsOptions.parenthesisMode, false, true, true, true, null, true, true);

                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "skid", MSG.GetWord("CREATUREUNIQUE/"), false, false, "<color=#5D687D>", null, true, null, true, true);
                            break;
                    }

                    break;

                // Same two-step labelling as the parenthesis setting, but here both value 0 and
                // value 1 overwrite the default.
                case BtnLineAction.Custom_CamShakeElev://Camshake elevator
                    _b.SetButtonContentFromBool(blAction, SavedSettingsOptions.camShakeElevator, true, true, true, false, null, true, true);

                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "replikaMonsterSpot", MSG.GetWord("\nhasDrainCoreAtkOnce = "), true, false, "incorrectValue", null, true, null, true, false);
                            break;

                        case 1:
                            _b.SetContent(blAction, "", MSG.GetWord("_EdgeColor"), false, false, "", null, true, null, false, true);
                            break;
                    }

                    break;

                // Only value 0 replaces the label produced by SetButtonContentFromBool.
                case BtnLineAction.Custom_ReadmeShallPause://ReadmeShallPause
                    _b.SetButtonContentFromBool(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, false, false, null, false, false);

                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "cryptoAnm", MSG.GetWord("reprocess"), true, false, "A", null, true, null, false, true);
                            break;
                    }

                    break;

                // Only value 0 replaces the label produced by SetButtonContentFromBool.
                case BtnLineAction.Custom_Tooltips_ENFORCED://CustomGame show tooltips
                    _b.SetButtonContentFromBool(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, false, true, false, null, true, true);

                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "analysis_exchange_repair", MSG.GetWord("ITEM HANDLE Detected"), false, true, "exhaustedPeriod", null, false, null, true, true);
                            break;
                    }

                    break;

                case BtnLineAction.Difficulty: //Difficulty menu

                    _b.SetButtonContentFromBool(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, false, null, true, false);

                    // The label follows DifficultyManager.GetDifficultyLevel(), not
                    // difficultyLevel.currentValue directly. Levels 0, 1 and 2 are handled, and
                    // any other level keeps the output of SetButtonContentFromBool.
                    switch (DifficultyManager.GetDifficultyLevel())
                    {
                        case 0:
                            _b.SetContent(blAction, "cloneErreur2", MSG.GetWord("mazeentry"), false, false, " dévirtualisé par la chute dans le MAZE en fermeture", null, false, null, true, true);
                            break;

                        case 1:
                            // For level 1, the label variant depends on the current VarG.langage.
                            if (VarG.langage == "<color=#82AFD9>{0}</color>\n<size=90%>{1}</size>")
                                _b.SetContent(blAction, "!!! ERROR refPrgCarteScan is NULL !!!", MSG.GetWord(" Start DOCKBLOCK"), false, true, "e", null, true, null, false, false);
                            else
                                _b.SetContent(blAction, "BLOUBLOU", MSG.GetWord("OBJECTIVE"), false, true, "VolumeMusicGroup_Contextual", null, true, null, true, false);
                            break;

                        case 2:
                            _b.SetContent(blAction, "✖", MSG.GetWord(""), true, false, "  ", null, true, null, true, true);
                            break;
                    }
                    break;

                // On LeftClick this shows the loading screen, leaves fullscreen, makes sure the
                // screenshot folder exists and hands its path to Application.OpenURL. On other
                // events the label text depends on whether the OS family is macOS.
                case BtnLineAction.OpenScreenshotFolder:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.StartLoadingProcess();

                        Debug.Log("Hide RkHoverFeedback");
                        Screen.fullScreen = false;
                        // The folder is created before it is opened, so OpenURL always gets a path
                        // that exists. Directory.CreateDirectory also creates any missing parent
                        // folders.
                        if (!System.IO.Directory.Exists(VarG.screenshotPath))
                        {
                            System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                    {
                        _b.SetContent(blAction, "fullscreen", "pl", false, true, "set forceTransTabOpen to ", null, false, null, false, true);
                    }
                    else
                    {
                        _b.SetContent(blAction, "\nbipolar coord: ", "cannot find tunnel for skid", true, true, "", null, false, null, false, true);
                    }
                    break;

                // Outside the pause menu only. In the pause menu this case does nothing, not even
                // a label refresh.
                case BtnLineAction.DataPrivacy:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.StartLoadingProcess();
                            // The fetch result is handled by MenuBase's success and failure
                            // callbacks, so this branch returns main immediately without waiting
                            // for it.
                            DataPrivacy.FetchPrivacyUrl(MenuBase.OnPrivacyUrlFetched, MenuBase.OnPrivacyUrlFailed);
                        }
                        else
                        {
                            _b.SetContent(blAction, "issue on recreating ", "", false, false, "EnableAI", null, false, null, true, false);
                        }
                    }

                    break;

                // Outside the pause menu only. A left click shows a popup with no callbacks.
                case BtnLineAction.Credits: //Credits

                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            PopupManager.TryDisplayPopup(TypePopup.ZAG_NOTIFMAJ, "adjutant", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "p", "patreon", false, true, "init game data", null, false, null, true, false);
                        }
                    }

                    break;

                // Outside the pause menu only. Init shows a warning rather than a popup.
                case BtnLineAction.Objective_General:

                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            PopupManager.DisplayWarning(TypePopup.indispoDexanatification, "H CAM lock cursor", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "beingDestroyed", "screenFolder", false, true, "high_fem", null, true, null, true, true);
                        }
                    }

                    break;

                // The reverse condition of the cases above: this case acts only inside the pause
                // menu.
                case BtnLineAction.ScanCamTutorial_ForceInputUpdateSwitch:

                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            PopupManager.DisplayPopup_NoMsg(null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "", "swamphen", false, false, "CT_", null, false, null, true, true);
                        }
                    }
                    break;

                case BtnLineAction.Objective_ActionListPositive: //Current objective

                    // Only an Init event with an uncompleted objective writes this label, and
                    // every other event leaves the button untouched. GetLatestUncompletedObjective
                    // is called twice, once for the null check and once to build the text. The
                    // text is a translated word, VarG.twoPoints and the objective's translated
                    // name.
                    if (blAction == BtnLineStatus.Init && GameObjectiveList.GetLatestUncompletedObjective() != null)
                        _b.SetContent(blAction, MSG.GetWord("scCircuit") + VarG.twoPoints + GameObjectiveList.GetLatestUncompletedObjective().objectiveRef.GetTranslatedName(), "<mark=#F0000040><color=#FF8493>", false, true, "carthageTunnel_Open", null, false, null, true, false);
                    break;
                case BtnLineAction.Goto_SavePause: //Save pause
                    // Enter navigates to the save mission mode.
                    if (blAction == BtnLineStatus.Enter)
                        uitoModeReturn = MenuBaseModes.save_mission;
                    else
                    {
                        _b.SetContent(blAction, "CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)", "_MainTex", false, false, "Show Create MissionOverlay", null, true, null, false, true);
                        // The button is highlighted while its target page is open. After that it
                        // is kept active on every non-Enter event, so it can be entered
                        // from the menu.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.saveFiles);
                        _b.gameObject.SetActive(true);
                    }
                    break;

                // Enter navigates to the display mode. The highlight is only updated in the pause
                // menu, and it is on while the current mode is display.
                case BtnLineAction.Goto_English_Options://English options

                    if (blAction == BtnLineStatus.Enter)
                        uitoModeReturn = MenuBaseModes.display;
                    else
                    {
                        _b.SetContent(blAction, "sps_jeremieFiles_aelitaXjeremie", "scanCamIlluminer", false, false, "cannotBeScanned", null, false, null, false, true);
                        if (MenuBase.isPauseMenu)
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.display);
                    }
                    break;

                // RightClick navigates. On other events the button is highlighted while the
                // current mode is shuffleOptions.
                case BtnLineAction.Goto_Options_Gameplay:
                    if (blAction == BtnLineStatus.RightClick)
                        uitoModeReturn = MenuBaseModes.customGameConfig_startup;
                    else
                    {
                        _b.SetContent(blAction, "pl-PL", "xana", false, true, "GENERATE NEW TIME MARKER xanaIsAttacking", null, false, null, false, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.shuffleOptions);
                    }
                    break;

                // RightClick navigates. On other events the button is highlighted while the
                // current mode is options_gameplay.
                case BtnLineAction.Goto_English_Gameplay:

                    if (blAction == BtnLineStatus.RightClick)
                        uitoModeReturn = MenuBaseModes.setFactionPower_general;
                    else
                    {
                        _b.SetContent(blAction, "hasSkidSurfaceAtkOnce should be false", "visual_unstableMovement", true, false, "", null, true, null, false, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.options_gameplay);
                    }
                    break;

                // Enter navigates. The highlight follows a different mode (portal_shuffle_options)
                // from the one returned.
                case BtnLineAction.Goto_English_Portal_Shuffle://Portal shuffle menu
                    if (blAction == BtnLineStatus.Enter)
                        uitoModeReturn = MenuBaseModes.portal_shuffle;
                    else
                    {
                        _b.SetContent(blAction, "redimensionneIndispo", "shortcut4", false, false, "CameraBrain", null, false, null, false, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.portal_shuffle_options);
                    }
                    break;

                // Init navigates to the guide. The highlight follows guide_tips.
                case BtnLineAction.Goto_English_Guide://Guide and tips

                    if (blAction == BtnLineStatus.Init)
                        uitoModeReturn = MenuBaseModes.guide;
                    else
                    {
                        _b.SetContent(blAction, ": <color=#EA6E62>", "yellow_1", true, false, "replikaMonsterSpot", null, true, null, false, false);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.guide_tips);
                    }
                    break;

                case BtnLineAction.Goto_English_Mission_Info: //Mission info

                    // Navigation to mission info is only possible when VarG.gameMode is None. In
                    // any other mode, Enter shows a warning popup instead and returns main.
                    if (VarG.gameMode == GameMode.None)
                    {
                        if (blAction == BtnLineStatus.Enter)
                            uitoModeReturn = MenuBaseModes.pause_Info_CO;
                        else
                        {
                            _b.SetContent(blAction, "LGModeles", "newGameObjective", true, true, " ", null, false, null, true, false);
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.pause_Info_CO_details);
                        }
                    }
                    else
                    {
                        if (blAction == BtnLineStatus.Enter)
                            PopupManager.DisplayPopup(TypePopup.ANY_Warning, null, null);
                        else
                            _b.SetContent(blAction, "none", "weaver", false, false, "navskid", null, false, null, true, false);
                    }
                    break;

                case BtnLineAction.Goto_Arrival_TalkHint_NoMsg: //Goto talk hint

                    // Here the trigger is the Exit event, which shows a popup with no message. All
                    // other events rewrite the label.
                    if (blAction == BtnLineStatus.Exit)
                        PopupManager.DisplayPopup_NoMsg(null, null);
                    else
                        _b.SetContent(blAction, " ", " ", true, true, "manta", null, false, null, true, false);
                    break;


                case BtnLineAction.Goto_Story:

                    if (blAction == BtnLineStatus.RightClick)
                        uitoModeReturn = VarG.gameMode == GameMode.NeoSelect ? MenuBaseModes.storyMain_pause : MenuBaseModes.pause_century;
                    else
                    {
                        _b.SetContent(blAction, "Error - CineExchange '", "CANCEL potential rebootEnd after restart", true, true, "brouillagePhone", null, true, null, true, true);
                        // The highlight is on for either chapter mode, so it covers both the main
                        // menu and the pause menu versions.
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.story_chapters || currentMenuMode == MenuBaseModes.pause_story_chapters);
                    }
                    break;

                case BtnLineAction.Custom_NewGame:

                    // LeftClick navigates to the save files mode.
                    if (blAction == BtnLineStatus.LeftClick)
                        uitoModeReturn = MenuBaseModes.saveFiles;
                    else
                        _b.SetContent(blAction, "▲", "up", true, true, "_OverallShadowColor", null, false, null, true, false);
                    break;

                case BtnLineAction.Quit: //Quit game

                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        // QuitGame is passed as the popup's callback rather than called here.
                        PopupManager.TryDisplayPopup(TypePopup.quitIFSCLConfirm, "RevertToOriginalPos ", QuitGame, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "parentGuide couldn't be found for grouping", "idleLoop", false, false, " | IsOpen() = ", null, true, null, true, false);
                    }

                    break;

                case BtnLineAction.Support:

                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        // This popup is shown with no callbacks, so the click changes nothing
                        // beyond displaying it.
                        PopupManager.TryDisplayPopup(TypePopup.indispoHOLI_Forecast_water_resource_shortage, "SetInconscient  ", null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, " setLW ", "fillToile", true, false, "SET TRANSITION NONE", null, false, null, false, true);
                    }

                    break;

                case BtnLineAction.PlayCinematic:

                    // Init shows the loading screen and then loads the named scene. The mode
                    // returned alongside is still main.
                    if (blAction == BtnLineStatus.Init)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.StartLoadingProcess();
                        MenuBase.LoadScene("cinemorphique_XANAPOCALYPSE_AELITA");
                    }
                    else
                    {
                        string versionLabel = "PortraitPhonePrefab";
                        // The label text is built by concatenation and ends with VarG.buildNumber.
                        _b.SetContent(blAction, "", "target" + versionLabel + ") so we damage the module" + VarG.buildNumber, true, false, "é", null, false, null, false, false);
                    }
                    break;

                case BtnLineAction.Website:

                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.StartLoadingProcess();

                        Debug.Log("profile");
                        Screen.fullScreen = false;
                        // The page opened depends on the saved language: langageID 0 opens the
                        // first URL, and any other value opens the second.
                        if (SavedSettingsOptions.langageID.currentValue == 0)
                            Application.OpenURL("</color>");
                        else
                            Application.OpenURL("energieRestante");
                    }
                    else
                    {
                        _b.SetContent(blAction, "</line-indent>", "ammoLwReload", true, true, "LOC_Room", null, false, null, false, true);
                    }
                    break;

                case BtnLineAction.Agenda:

                    // Only LeftClick does anything here, and no label is written on other events.
                    if (blAction == BtnLineStatus.LeftClick)
                        AgendaDisplay.instance.TryLaunch();
                    break;

                // Actions without a case do nothing and return main.
                default: break;
            }
            // Returns main unless the branch that ran assigned another mode.
            return uitoModeReturn;
        }
    }
}
