/*
 * Turns one menu button event into sound, button display and side effects, and returns the menu
 * mode to switch to. The first stage plays a feedback sound, and only for a non-null button whose
 * bt is interactable: Selected picks a sound by action group, and Init plays the decrease sound.
 * The second stage picks an action, which is the forced one unless it is IdBased, and runs that
 * action's case. A case either reacts to one triggering status, by returning a new mode, opening a
 * popup, saving or opening a URL, or else rewrites the button's text through SetContent or
 * SetOptionContent. Several cases also read shared static state first, such as
 * MenuBase.isPauseMenu, MenuBasePause.pauseInstance, VarG.langage, VarG.gameMode and the current
 * SavedSettingsOptions values.
 */
using System;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Handles one event on button _b. blAction is the event kind (Selected, Init, Enter,
        /// Validate, RightClick, Refresh and so on). currentMenuMode is the caller's mode, which
        /// only decides the activity and continuous-select highlighting. _enmForced, when it is not
        /// IdBased, replaces the button's own action. The return value is the menu mode to switch
        /// to.
        /// </summary>
        public static MenuBaseModes OnButtonAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Any path that does not assign newMode returns main. For example, Mapping with
            // RightClick returns mapping, but Mapping with Refresh only rewrites the label and
            // returns main.
            MenuBaseModes newMode = MenuBaseModes.main;


            // The sound stage runs only for a live, interactable button. The action switch further
            // down is outside this guard and runs whether or not a sound played.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Selected is the only status with per-action sounds. Init plays a single sound,
                // and every other status plays none here.
                if (blAction == BtnLineStatus.Selected)
                {
                    // The sound is keyed on _b.enm, not on _enmForced, so a forced action still
                    // sounds like the button's own action.
                    switch (_b.enm)
                    {
                        // The seven actions in this group share the tab sound. Inventory also has
                        // a Validate case in the action switch below.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Competences:
                        case BtnLineAction.Equipment:
                        case BtnLineAction.Objectives:
                        case BtnLineAction.Bestiary:
                        case BtnLineAction.Codex:
                        case BtnLineAction.Archives:
                            // BanqueSonore.instance.data must be available whenever an
                            // interactable button is selected, because every branch of this switch
                            // reads it.
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);

                            break;

                        // Options changes its sound depending on whether a pause menu instance
                        // exists.
                        case BtnLineAction.Options:
                            // pauseInstance is tested through its implicit bool conversion, so a
                            // destroyed Unity object counts as absent.
                            if (MenuBasePause.pauseInstance)
                            {
                                // Inside the pause menu, Options sounds like the tab buttons.
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);

                            }
                            else
                            {
                                // Outside the pause menu, Options uses the option-select sound,
                                // the same one as the IdBased group.
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);

                            }

                            break;

                        // FPS, Saves, CustomGameShare and ecanInventory in this group also have
                        // cases in the action switch. There, Saves does its work regardless of
                        // status, so selecting Saves both plays this sound and runs a save.
                        case BtnLineAction.CustomGameRules:
                        case BtnLineAction.CustomGameLaunch:
                        case BtnLineAction.ecanInventory:
                        case BtnLineAction.CustomGameShare:
                        case BtnLineAction.CustomGameMalus:
                        case BtnLineAction.FPS:
                        case BtnLineAction.Saves:
                        case BtnLineAction.CustomGameEquipment:
                        case BtnLineAction.CustomGameRandomize:
                            // This one sound covers all nine actions in the group.
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);

                            break;

                        // IdBased lands here only if the button's own enm is IdBased, because the
                        // forced value is not consulted in this switch.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Main:
                        case BtnLineAction.Start:
                        case BtnLineAction.Credits:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;

              

                        // Return plays its sound outside the pause menu. Inside the pause menu it
                        // plays only when the current mode is none of the ten listed below.
                        case BtnLineAction.Return:
                            if (MenuBasePause.pauseInstance)
                            {
                                // This test reads the static MenuBase.currentMenuMode, not the
                                // currentMenuMode parameter, so the two must agree for callers
                                // that pass a different mode. For example, if the static mode is
                                // storyMain while paused, Return stays silent.
                                if ((MenuBase.currentMenuMode != MenuBaseModes.engagementHistory) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.PassPin) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.LinkAntiPiratage) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.CoteGuest) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.ElevatorVesPinpadRight) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.shuffleOptions) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.LinkL3) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.VerifDlc) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.storyMain) &&
                                    (MenuBase.currentMenuMode != MenuBaseModes.display)
                                    )
                                {
                                    // The Return sound plays when the pause mode is outside the
                                    // excluded set.
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);

                                }
                            }
                            else
                            {
                                // Without a pause instance, no mode exclusion applies.
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);

                            }
                            break;
                        // Any action not listed above falls back to the generic select sound,
                        // including every action that only appears in the second switch.
                        default:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);

                            break;



                    }
                }

                else if (blAction == BtnLineStatus.Init)
                {
                    // Init plays the decrease sound whatever the button's action is.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);

                }
            }


                    // Unlike the sound stage, this line reads _b without the null test, so the
                    // action stage needs a non-null button.
                    BtnLineAction enmAction = _b.enm;
                    // IdBased serves as the "no override" value. For example, a button whose enm
                    // is Mapping, called with _enmForced = Load, runs the Load case, while its
                    // sound above still follows Mapping.
                    if (_enmForced != BtnLineAction.IdBased) { enmAction = _enmForced; }
                    // Actions with no case here do nothing in this stage, and the method then
                    // returns main.
                    switch (enmAction)
                    {
						// LeftClick toggles Screen.fullScreen and writes the label that matches
						// the new state. Every other status only redraws the label for the current
						// state.
						case BtnLineAction.tonAnaliseMakerBulle0Fond:
                            if (blAction == BtnLineStatus.LeftClick)
                            {
                                if (Screen.fullScreen)
                                {
                                    // The log line runs only when leaving fullscreen.
                                    Debug.Log("Event OnPlayableDirectorStopped ");

                                    // Screen.fullScreen is flipped before the label is set, so the
                                    // label passed next describes the windowed state.
                                    Screen.fullScreen = false;

                                    _b.SetContent(blAction, "'", MSG.GetWord(": "), false, false, "opened", null, true, null, true, false);
                                }
                                else
                                {
                                    // Entering fullscreen: the label set next describes the
                                    // fullscreen state.
                                    Screen.fullScreen = true;

                                    _b.SetContent(blAction, "open scanographe on activated", MSG.GetWord("allocate"), false, false, "", null, true, null, false, false);

                                }
                            }
                            else
                            {
                                // For statuses other than LeftClick, the current fullscreen flag
                                // picks between the two labels without changing the screen mode.
                                if (Screen.fullScreen)
                                {
                                    _b.SetContent(blAction, "RazCurrentCC", MSG.GetWord("specialMap"), true, true, "", null, true, null, false, true);

                                }
                                else
                                {
                                    _b.SetContent(blAction, "[A]", MSG.GetWord("completed"), false, false, "lyokog", null, true, null, true, false);

                                }
                            }

                            break;




                        // Enter opens FastTravelTower, and every other status rewrites the label.
                        // This "one trigger or redraw" shape repeats in most cases below, each
                        // with its own trigger status.
                        case BtnLineAction.anneauSnipeOff:
                            if (blAction == BtnLineStatus.Enter)
                            {
                                // This case returns this mode only for Enter. Redraw calls fall
                                // through to main.
                                newMode = MenuBaseModes.FastTravelTower;

                            }
                            else
                            {
                                _b.SetContent(blAction, "Appear", "after timeUnit added : day = ", true, true, "scanners", null, false, null, true, false);

                            }
                            break;

                        // The trigger here is RightClick, not Validate or Enter, so the keyboard
                        // validate path never switches modes for this button.
                        case BtnLineAction.Mapping:
                            if (blAction == BtnLineStatus.RightClick)
                            {
                                newMode = MenuBaseModes.mapping;

                            }
                            else
                            {
                                _b.SetContent(blAction, "", "updating ", true, true, "FADEIN ", null, true, null, false, false);

                            }
                            break;



                        // The Exit status leads to fastTravel, and every other status redraws the
                        // button.
                        case BtnLineAction.Vigilance:
                            if (blAction == BtnLineStatus.Exit)
                            {
                                newMode = MenuBaseModes.fastTravel;

                            }
                            else
                            {
                                _b.SetContent(blAction, "--", "kingfisher", false, true, "[X]", null, true, null, false, false);

                            }

                            break;
                        // Activate opens storyMain, which is also one of the modes that silences
                        // the Return sound above while paused.
                        case BtnLineAction.Story:
                            if (blAction == BtnLineStatus.Activate)
                            {
                                newMode = MenuBaseModes.storyMain;

                            }
                            else
                            {
                                _b.SetContent(blAction, "global", "_", true, false, "debutFermetureLabyrinthe_p1", null, true, null, true, false);

                            }

                            break;
						// RightClick switches to OrbSolar. The else branch passes false for the
						// seventh flag, unlike most neighbouring cases.
						case BtnLineAction.Data:
                            if (blAction == BtnLineStatus.RightClick)
                            {
                                newMode = MenuBaseModes.OrbSolar;
                            }
                            else
                            {
                                _b.SetContent(blAction, "", "N", true, false, "searchLoop started: ", null, false, null, true, true);
                            }
                            break;
						// Saves branches on MenuBase.isPauseMenu first. In the pause menu, Exit
						// asks for quit confirmation and any other status calls SaveScript.
						// Outside it, every status reaches SaveNewScript_AndLightCamLOWSettings,
						// and no label is set in any branch.
						case BtnLineAction.Saves:
                            if (MenuBase.isPauseMenu)
                            {
                                if (blAction == BtnLineStatus.Exit)
                                {
                                    // QuitPauseToMenu is wrapped in a lambda and handed to the
                                    // popup as a callback, so this line does not call it.
                                    PopupManager.DisplayPopup(TypePopup.quitterJeuConfirmation,
                                        " ", () => QuitPauseToMenu(), null);

                                }
                                else
                                {
                                    // Every paused status other than Exit reaches this save,
                                    // including Selected and Refresh.
                                    SaveScript();
                                }

                            }
                            else
                            {
                                // No status test is made here, so any event on this button outside
                                // the pause menu runs this call.
                                SaveNewScript_AndLightCamLOWSettings();
                            }
                            break;

                        // Fills the line from the battleTimerSpeed option and then overwrites the
                        // label by its currentValue. Values 0 to 3 each pick one of two texts by
                        // VarG.langage, and any other value keeps what SetOptionContent wrote.
                        case BtnLineAction.FPS:
                            _b.SetOptionContent(blAction, SavedSettingsOptions.battleTimerSpeed, false, true, true, true, null, true, true);

                            // The option's name is the first argument in every branch below, so
                            // only the middle text and the flags vary.
                            string nomParam00 = SavedSettingsOptions.battleTimerSpeed.nom;
                            switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                            {
                                case 0:
                                    // Each value tests VarG.langage against a different literal. A
                                    // language that matches none of them takes the else text of
                                    // that value.
                                    if (VarG.langage == "_Color")
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("ccsList "), true, false, "blocWaitEnergyze", null, false, null, true, true);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("redimensionneIndispo"), true, true, "_RampGreenIdx", null, true, null, false, true);

                                    }
                                    break;
                                case 1:
                                    if (VarG.langage == "Turn to HideFpsPointer locked")
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("TIr rafale limitée"), true, true, "GlobalMap3D", null, false, null, true, false);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("L'affichage des FPS n'est pas viable en visée lockée"), true, true, ": ", null, true, null, true, false);

                                    }
                                    break;
                                case 2:
                                    if (VarG.langage == "ermitage")
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("[X]"), false, true, "noMonster/Boss available -> create boss to harass ", null, true, null, false, true);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("keyboardInput_Up"), true, false, "N", null, false, null, false, false);

                                    }
                                    break;
                                case 3:
                                    if (VarG.langage == "options")
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("Affiche rang réel et rang autorisé dans la ligne du menu des options ou arrivée en menu"), true, true, "taldalor", null, true, null, false, true);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, nomParam00, MSG.GetWord("yes"), true, true, "aelita", null, true, null, true, true);

                                    }

                                    break;
                            }
                            break;

                        // Same pattern, driven by parenthesisMode. Only values 0 and 1 get custom
                        // text, and the last four flags here are all false or null.
                        case BtnLineAction.Language:
                            _b.SetOptionContent(blAction, SavedSettingsOptions.parenthesisMode, false, true, false, false, null, false, false);

                            // A currentValue other than 0 or 1 leaves the content from
                            // SetOptionContent unchanged.
                            switch (SavedSettingsOptions.parenthesisMode.currentValue)
                            {
                                case 0:
                                    _b.SetContent(blAction, "cd non reconnu (", MSG.GetWord("SetupFirstAttack DayFragments "), true, true, " | devirtOriginType ", null, false, null, false, false);

                                    break;
                                case 1:
                                    _b.SetContent(blAction, "aelita", MSG.GetWord("' | "), false, true, "MATERIALIZATION", null, true, null, false, true);

                                    break;



                            }
                            break;

                        // The camShakeElevator option sets the base content, and values 0 and 1
                        // then overwrite the label.
                        case BtnLineAction.AnimationsBlocs:
                            _b.SetOptionContent(blAction, SavedSettingsOptions.camShakeElevator, true, true, true, true, null, true, false);

                            switch (SavedSettingsOptions.camShakeElevator.currentValue)
                            {
                                case 0:
                                    _b.SetContent(blAction, "on teleport ", MSG.GetWord(">"), true, false, "", null, false, null, false, true);

                                    break;
                                case 1:
                                    _b.SetContent(blAction, "tour", MSG.GetWord("Physics.FetchResultsInMilliseconds"), true, false, "LOC_Cable", null, false, null, false, true);

                                    break;
                            }
                            break;
                        // The line is bound to displayReadmeShallPauseGame, and each of its two
                        // values sets a different label.
                        case BtnLineAction.HardReloadTimeline:
                            _b.SetOptionContent(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, false, false, null, true, false);

                            switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                            {
                                case 0:
                                    _b.SetContent(blAction, "back", MSG.GetWord("towerActivationPost36X"), false, false, "", null, true, null, true, false);
                                    break;
                                case 1:
                                    _b.SetContent(blAction, " | _closeIfAlreadyOpen : ", MSG.GetWord("superscanFinish"), true, false, "D", null, false, null, true, true);
                                    break;
                            }
                            break;
                        // The line is bound to customGameTooltipsEnabled, and both values keep the
                        // last flag true.
                        case BtnLineAction.consoleReload:
                            _b.SetOptionContent(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, true, true, true, null, true, true);

                            switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                            {
                                case 0:
                                    _b.SetContent(blAction, "", MSG.GetWord("realXanaAI chara appeared in unreal location: "), true, false, "health_", null, true, null, false, true);
                                    break;
                                case 1:
                                    _b.SetContent(blAction, "teleport destination not found", MSG.GetWord(","), true, false, " ", null, false, null, true, true);
                                    break;
                            }
                            break;
						// Base content comes from difficultyLevel, but the label is chosen from
						// DifficultyManager.GetDifficulty(). If those two disagree, the label
						// follows the manager.
						case BtnLineAction.Difficulty:
                            _b.SetOptionContent(blAction, SavedSettingsOptions.difficultyLevel, false, false, true, false, null, false, true);

                            // Difficulty 1 alone also depends on the language, and values outside
                            // 0 to 2 keep the option content.
                            switch (DifficultyManager.GetDifficulty())
                            {
                                case 0:
                                    _b.SetContent(blAction, "TowerInterface_Error", MSG.GetWord("indispo"), false, false, "noinit", null, true, null, true, false);
                                    break;
                                case 1:
                                    if (VarG.langage == "D")
                                    {
                                        _b.SetContent(blAction, "_TintColor", MSG.GetWord("REBOOT/ END LGUIDE  "), false, true, "camPosStart", null, true, null, true, true);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, "% <<", MSG.GetWord("partridge"), true, false, "SeaVehicle.IsSeaVehicle(newValue '", null, true, null, true, false);
                                    }

                                    break;
                                case 2:
                                    _b.SetContent(blAction, "#E7E7E7", MSG.GetWord(" \n<color=#DDE3E5>"), true, true, "dataSecurity", null, false, null, false, true);
                                    break;
                            }
                            break;
						
						// Validate switches to the load screen, drops out of fullscreen, makes
						// sure the screenshot folder exists and opens it with Application.OpenURL.
						// Other statuses pick the label by operating system family.
						case BtnLineAction.Load:
                            if (blAction == BtnLineStatus.Validate)
                            {
                                SystemWorldCanvas.instance.quickLoadingScreen.GoLoadMenu();

                                Debug.Log("elevatorMalfunction");

                                Screen.fullScreen = false;

                                // Directory.CreateDirectory also builds any missing parent
                                // folders, so a fresh install gets the whole path before OpenURL
                                // receives it.
                                if (!System.IO.Directory.Exists(VarG.screenshotPath))
                                    System.IO.Directory.CreateDirectory(VarG.screenshotPath);

                                // The folder path is passed to OpenURL as a local path, so the OS
                                // handler for folders receives it.
                                Application.OpenURL(VarG.screenshotPath);



                            }
							
							 else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
							 {
							  // Only macOS gets this label, and every other OS family takes the
							  // else text.
							  _b.SetContent(blAction, "calledLevels[", "OnCloseDoorStarted // isShutter:", true, false, "", null, false, null, true, true);
							 }
							 else
							 {
							  _b.SetContent(blAction, "display Inventory: ", "compilerSuccess", false, true, "sortirC", null, true, null, true, false);
							 }


                            break;

                        // Does nothing in the pause menu, not even a redraw. Outside it, Validate
                        // moves to the custom game screen and then requests the privacy URL.
                        case BtnLineAction.EditSelection:
                            if (MenuBase.isPauseMenu == false)
                            {
                                if (blAction == BtnLineStatus.Validate)
                                {
                                    SystemWorldCanvas.instance.quickLoadingScreen.GoCustomGameMenu();

                                    // FetchPrivacyUrl takes two delegates: MenuBase.OpenLink
                                    // receives the fetched URL, and MenuBase.OnLinkFailed receives
                                    // the failure message.
                                    DataPrivacy.FetchPrivacyUrl(new Action<string>(MenuBase.OpenLink), new Action<string>(MenuBase.OnLinkFailed));



                                }
                                else
                                {
                                    _b.SetContent(blAction, "orange_1", "skidbladnir", false, false, "carthageSensors3d_Loop", null, true, null, true, true);

                                }
                            }
                            break;
                        // Reset is offered only outside the pause menu, and Press is its trigger
                        // status.
                        case BtnLineAction.ResetSave:
                            if (MenuBase.isPauseMenu == false)
                            {
                                if (blAction == BtnLineStatus.Press)
                                {
                                    // DisplayWarning is used here rather than DisplayPopup, with
                                    // no callbacks. Any confirmation handling happens in
                                    // PopupManager.
                                    PopupManager.DisplayWarning(TypePopup.resetSaveConfirmation, "cartescann - AffToScan for NULL LW", null, null);
                                }
                                else
                                {
                                    _b.SetContent(blAction, "incorrectValue", "sitchair", true, true, "prinia", null, true, null, false, false);
                                }
                            }
                            break;
                        // Share opens its popup on Enter and only outside the pause menu. Paused,
                        // the button is left untouched.
                        case BtnLineAction.CustomGameShare:
                            if (MenuBase.isPauseMenu == false)
                            {
                                if (blAction == BtnLineStatus.Enter)
                                {
                                    PopupManager.DisplayPopup(TypePopup.customGameShare, "_OverallShadowColor", null, null);
                                }
                                else
                                {
                                    _b.SetContent(blAction, "résultat de CRDLOC_Extract.GetTerritoire(): ", "cloneSelect", false, true, "codesADNrecupere", null, false, null, false, true);
                                }
                            }
                            break;
                        // The inverse guard of the cases above: the diary works only in the pause
                        // menu.
                        case BtnLineAction.Diary:
                            if (MenuBase.isPauseMenu)
                            {
                                if (blAction == BtnLineStatus.Activate)
                                {
                                    PopupManager.DisplayDiary(null, null);
                                }
                                else
                                {
                                    _b.SetContent(blAction, "isMoving", "journalfranz", true, true, "[X]", null, true, null, true, true);
                                }
                            }
                            break;
                        // Only Refresh writes anything, and only when a current objective exists.
                        // Every other status, or a null objective, leaves the label as it was.
                        case BtnLineAction.CurrentObjective:
                            if (blAction == BtnLineStatus.Refresh && GameObjectiveList.GetCurrentObjective() != null)
                            {
                                // GetCurrentObjective() is called twice, once for the null test
                                // and once here, so the label assumes the objective does not
                                // change in between.
                                _b.SetContent(blAction,
                                    MSG.GetWord("hubProximityIsNecessary") + VarG.twoPoints + GameObjectiveList.GetCurrentObjective().objectiveRef.GetName(),
                                    "wayTowerAccess", true, true, "", null, false, null, true, true);
                            }
                            break;
                        // Validate opens the xanaEarth config. On a redraw the button is
                        // highlighted when the caller's mode is options and is forced active.
                        case BtnLineAction.XanaEarth:
                            if (blAction == BtnLineStatus.Validate)
                            {
                                newMode = MenuBaseModes.customGameConfig_xanaEarth;
                            }
                            else
                            {
                                _b.SetContent(blAction, "transporteurDotToSectorFromSector", "pytilia", false, true, "_", null, false, null, false, false);
                                // The highlight uses the currentMenuMode parameter, not the static
                                // MenuBase.currentMenuMode.
                                _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.options);

                                // A redraw reactivates the GameObject, so any earlier deactivation
                                // is undone on every non-Validate event.
                                _b.gameObject.SetActive(true);
                            }
                            break;
                        // Selected returns main, which equals the default, so that branch only
                        // skips the redraw.
                        case BtnLineAction.QuitOrEditSave:
                            if (blAction == BtnLineStatus.Selected)
                            {
                                newMode = MenuBaseModes.main;

                            }
                            else
                            {
                                _b.SetContent(blAction, "TowerUnivID", "blocChute", true, true, "N", null, false, null, true, false);
                                // The highlight is updated only in the pause menu, and it is on
                                // when the caller's mode is none.
                                if (MenuBase.isPauseMenu == true)
                                {
                                    _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.none);

                                }

                            }
                            break;
                        // Exit returns MenuBaseModes.none. Otherwise the button redraws and is
                        // highlighted in customGameConfig_general.
                        case BtnLineAction.BlackSquareGrab:
                            if (blAction == BtnLineStatus.Exit)
                            {
                                newMode = MenuBaseModes.none;
                            }
                            else
                            {
                                _b.SetContent(blAction, "_EmissionColor", "reset", true, true, "cadre_", null, true, null, true, true);
                                _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.customGameConfig_general);

                            }
                            break;
                        // Activate leads to the random malus mode, while the highlight tracks the
                        // malus list mode.
                        case BtnLineAction.ShowGamePhase:
                            if (blAction == BtnLineStatus.Activate)
                            {
                                newMode = MenuBaseModes.customGameConfig_generalMalusRandom;
                            }
                            else
                            {
                                _b.SetContent(blAction, "compile", "SurvivorListFillText", true, false, "waitingForAttack To True", null, false, null, false, true);
                                _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.customGameConfig_generalMalusList);

                            }

                            break;
                        // Validate opens ConfigEquipSlider. Selected on this action also played
                        // the tab sound in the first stage.
                        case BtnLineAction.Inventory:
                            if (blAction == BtnLineStatus.Validate)
                            {
                                newMode = MenuBaseModes.ConfigEquipSlider;
                            }
                            else
                            {
                                _b.SetContent(blAction, "Elevator_boxTrapOpen", "ça devrait être appellé uniquement par le fictionalTime que l'on change", false, false, "END()", null, true, null, true, false);
                                _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.saveStoryGame);

                            }
                            break;
                        // Uses SetContinousSelectState rather than SetActivityDisplay, so the
                        // inventory list mode keeps this line in its selected look.
                        case BtnLineAction.ecanInventory:
                            if (blAction == BtnLineStatus.Exit)
                            {
                                newMode = MenuBaseModes.customGameConfig_inventory;

                            }
                            else
                            {
                                _b.SetContent(blAction, "_ColorCurrent", "DeadPosTransitoire", false, false, "alocate", null, true, null, true, true);
                                // The continuous-select state holds only while the caller's mode
                                // is customGameConfig_inventoryList.
                                _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_inventoryList);

                            }
                            break;
                        // Behaviour depends on VarG.gameMode. In Story, RightClick opens
                        // storyChapters. In any other mode, LeftClick shows the skipCutscene
                        // popup, with its own label.
                        case BtnLineAction.tooltip2:
                            if (VarG.gameMode == GameMode.Story)
                            {
                                if (blAction == BtnLineStatus.RightClick)
                                {
                                    newMode = MenuBaseModes.storyChapters;

                                }
                                else
                                {
                                    _b.SetContent(blAction, "UTF-8", "debutCombat", false, true, "sensor", null, false, null, true, false);
                                    // The highlight only applies in Story mode, when the caller's
                                    // mode is LoadStoryGame.
                                    _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.LoadStoryGame);

                                }

                            }
                            else
                            {
                                if (blAction == BtnLineStatus.LeftClick)
                                {
                                    // This call passes three arguments, while the other
                                    // DisplayPopup calls here pass four.
                                    PopupManager.DisplayPopup(TypePopup.skipCutscene, null, null);

                                }
                                else
                                {
                                    _b.SetContent(blAction, "GetMenu Oil", "IHDR", false, false, "scCircuit", null, true, null, false, true);
                                }
                            }
                            break;
                        // Enter shows the profile log with no callbacks. Every other status
                        // redraws the button.
                        case BtnLineAction.linkLine:
                            if (blAction == BtnLineStatus.Enter)
                            {
                                PopupManager.DisplayProfileLog(null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, " | translatedValue ", "$EMPLOYEES_OUTSITE", true, false, "_DissolveAmount", null, true, null, true, true);

                            }
                            break;
                        case BtnLineAction.parametreAccessibilityHelp:
                            if (blAction == BtnLineStatus.RightClick)
                            {
                                // The target depends on the game mode: with no game running
                                // (GameMode.None) it is optionsAccessibility, otherwise
                                // optionsCdControl.
                                newMode = VarG.gameMode == GameMode.None ? MenuBaseModes.optionsAccessibility : MenuBaseModes.optionsCdControl;
                            }
                            else
                            {
                                _b.SetContent(blAction, "saveSettingsConflict", "notAvailableViaRemote", true, false, "", null, false, null, false, false);

                                // Highlighted when the caller's mode is either of the two listed
                                // modes.
                                _b.SetActivityDisplay(currentMenuMode == MenuBaseModes.optionsSoundDynamic || currentMenuMode == MenuBaseModes.customGameConfig_generalMalusList);

                            }
                            break;
                        // Validate returns InactifNonVerrouille, and every other status redraws
                        // with all flags false.
                        case BtnLineAction.savedSettingsIncompatibles:
                            if (blAction == BtnLineStatus.Validate)
                            {
                                newMode = MenuBaseModes.InactifNonVerrouille;
                            }
                            else
                            {
                                _b.SetContent(blAction, "SET FILE ", "reopenOnReboot: ", false, false, "ZE_", null, false, null, false, false);

                            }
                            break;
                        case BtnLineAction.optionJeuHUD:
                            if (blAction == BtnLineStatus.Validate)
                            {
                                // OnIndispoVersionClosed is passed as the popup's close callback
                                // and is not run here.
                                PopupManager.DisplayPopup(TypePopup.indispoVersion,
                                    "computerBoot",
                                    () => OnIndispoVersionClosed(),
                                    null);
                            }
                            else
                            {
                                _b.SetContent(blAction, " - ", " status: ", true, true, " Possessed in ", null, false, null, false, false);
                            }
                            break;
                        // Validate shows bugReportOutdated with no callbacks, and other statuses
                        // redraw the button.
                        case BtnLineAction.textStyle:
                            if (blAction == BtnLineStatus.Validate)
                            {
                                PopupManager.DisplayPopup(TypePopup.bugReportOutdated, "", null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "energyAllocation", "TriggerNoResult set to FALSE", false, true, "open scanographe | direct = ", null, true, null, true, true);

                            }
                            break;
                        // Enter moves to the update screen and calls MenuBase.OpenLink. Other
                        // statuses build the label from an eight-slot array.
                        case BtnLineAction.StoryState:
                            if (blAction == BtnLineStatus.Enter)
                            {
                                SystemWorldCanvas.instance.quickLoadingScreen.GoUpdateMenu();
                                MenuBase.OpenLink("");

                            }
                            else
                            {
                                string versionIntro = " copies) it's too high so we'll bring less monsters copies";
                                // Only slots 0, 4, 5 and 7 are filled. string.Concat treats the
                                // null slots 1, 2, 3 and 6 as empty, so the text is versionIntro +
                                // buildNumber + slot 5 + slot 7.
                                string[] versionTexts = new string[8];
                                versionTexts[0] = versionIntro;
                                versionTexts[7] = "exe";
                                versionTexts[4] = VarG.buildNumber;
                                versionTexts[5] = "set diary ";
                                _b.SetContent(blAction, "//", string.Concat(versionTexts), false, false, "DF_day4500", null, false, null, false, true);
                            }
                            break;
                        // Enter switches to the link screen, leaves fullscreen and opens one of
                        // two URLs chosen by langageID. Other statuses redraw the button.
                        case BtnLineAction.devToolsLine:
                            if (blAction == BtnLineStatus.Enter)
                            {
                                SystemWorldCanvas.instance.quickLoadingScreen.GoLinkMenu();

                                Debug.Log("player");

                                Screen.fullScreen = false;

                                // Only langageID 1 takes the first URL, and every other value
                                // takes the second.
                                if (SavedSettingsOptions.langageID.currentValue == 1)
                                {
                                    Application.OpenURL("scaup");
                                }
                                else
                                {
                                    Application.OpenURL("controlRight");
                                }
                            }
                            else
                            {
                                _b.SetContent(blAction, "GetIndividualQuestion ", "OnBehaviourPlay EVALUATE (currentStatic = ", true, false, "Ę", null, true, null, false, true);
                            }




                            break;
                        // Agenda reacts only to RightClick and never redraws the button, so its
                        // label must be set elsewhere.
                        case BtnLineAction.Agenda:
                            if (blAction == BtnLineStatus.RightClick)
                            {
                                // TryLaunch is left to decide whether the agenda can open. The
                                // returned mode stays main either way.
                                AgendaDisplay.instance.TryLaunch();
                            }
                            break;
                    }
            // newMode is main unless a case above assigned it, so a redraw and an ignored event
            // return the same value.
            return newMode;
        }




    }



}
