/*
 * Turns one menu button event into its side effects and into the menu mode the caller should
 * switch to. If the button exists and its Selectable is interactable, a RightClick or Init status
 * first plays a feedback sound chosen from the button's own action. The button's action, or an
 * override passed by the caller, then selects a case in one large switch. Depending on the status,
 * each case returns a new MenuBaseModes value, changes a saved setting through the button's Action
 * helpers, opens a popup, URL or scene, or rewrites the button's texts through its Show/Set
 * methods. The result stays main unless a case assigns another mode.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using DG.Tweening;
using IFSCL;
using IFSCL.Save;


namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary> Action appliqué lors Action sur un bouton Selectable de la UI (Talent.cs, Profil.cs, Journal.cs, Compte.cs (MenuUtilisateur : MenuMenu), MissionMenu.cs, Map.cs, Connection infos.cs </summary>
        public static MenuBaseModes CGT_ActionSelect(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // main is the fallback result. Every branch that only redraws the button, opens a
            // popup or loads a scene leaves it unchanged, so the caller receives main unless one
            // of the mode assignments below runs.
            var mode = MenuBaseModes.main;

            // Sounds play only for a non-null button whose Selectable is present and interactable.
            // A non-interactable button stays silent but still goes through the action switch
            // further down.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // The sound is picked from the button's own enm and never from _enmForced. A
                // forced action therefore changes what happens but not which click sound is heard.
                if (blAction == BtnLineStatus.RightClick)
                {
                    switch (_b.enm)
                    {
                        // All tab-like buttons share the tab sound, so moving between the
                        // inventory, profile, journal, account, talent and map tabs sounds the
                        // same.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.ProfileTab:
                        case BtnLineAction.JournalTab:
                        case BtnLineAction.AccountTab:
                        case BtnLineAction.TalentTab:
                        case BtnLineAction.MapTab:
							{
								BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
								break;
							}
                        case BtnLineAction.Options:
							{
								// The Options sound depends on whether a pause menu instance
								// exists. Inside the pause menu it plays the tab sound; otherwise
								// it uses the option-select sound.
								if(MenuBasePause.pauseInstance)
								{
									BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
								}
								else
								{
									BanqueSonore.OneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
								}

								break;
							}
                        // The four custom game slot actions share one sound, played through
                        // PlayMenuSound rather than the one-shot helpers.
                        case BtnLineAction.CustomGameNew:
                        case BtnLineAction.CustomGameLoad:
                        case BtnLineAction.CustomGameSave:
                        case BtnLineAction.CustomGameDelete:
							{
								BanqueSonore.PlayMenuSound(BanqueSonore.instance.data.sonMenuCustomGameSelect);
								break;
							}
                        // IdBased and the value-choice buttons (difficulty, language, resolution,
                        // quality) all use the option-select sound.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.Language:
                        case BtnLineAction.Resolution:
                        case BtnLineAction.Quality:
							{
								BanqueSonore.OneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
								break;
							}
                        case BtnLineAction.Back:
							{
								if (MenuBasePause.pauseInstance)
								{
									// This test reads the static MenuBase.currentMenuMode, not the
									// currentMenuMode parameter. In the pause menu, going back
									// from any listed option sub-page, or from none, plays no
									// sound here. For example, backing out of audio is silent,
									// while backing out of a mode not listed, such as profile,
									// plays sonMenuBtnRetour.
									if (MenuBase.currentMenuMode != MenuBaseModes.credits
										&& MenuBase.currentMenuMode != MenuBaseModes.languageSelect
										&& MenuBase.currentMenuMode != MenuBaseModes.controls
										&& MenuBase.currentMenuMode != MenuBaseModes.graphics
										&& MenuBase.currentMenuMode != MenuBaseModes.gameplay
										&& MenuBase.currentMenuMode != MenuBaseModes.shuffleOptions
										&& MenuBase.currentMenuMode != MenuBaseModes.audio
										&& MenuBase.currentMenuMode != MenuBaseModes.accessibility
										&& MenuBase.currentMenuMode != MenuBaseModes.none)
									{
										BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
									}
								}
								else
								{
									// Outside the pause menu the back sound plays whatever the
									// current mode is.
									BanqueSonore.PlayMenuSound(BanqueSonore.instance.data.sonMenuBtnRetour);
								}

								break;
							}

                        default:
							{
								// Any action without its own case falls back to the generic select
								// sound.
								BanqueSonore.PlayMenuSound(BanqueSonore.instance.data.sonMenuBtnSelect);
								break;
							}
                    }
                }
				else if(blAction == BtnLineStatus.Init)
				{
					// Init on an interactable button plays the decrease sound. Statuses other than
					// RightClick and Init play nothing in this block.
					BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
            }

            // The dispatch value is the button's own enm unless the caller forces another action.
            // IdBased is the default meaning "no override", so passing it keeps the button's enm
            // and IdBased itself can never be forced.
            BtnLineAction action = _b.enm;
            if (_enmForced != BtnLineAction.IdBased)
            {
                action = _enmForced;
            }

            // Most cases test blAction for one triggering status and act on it. Every other status
            // redraws the button's texts. The triggering status differs per case (Enter, Init,
            // LeftClick, RightClick, Validate, Confirm, Exit, Pressed or Released), so callers
            // must send the status each case expects.
            switch (action)
            {
                //___________________________________ Display ___________________________________
                case BtnLineAction.FullScreen:
					{
						// Fullscreen changes only on Exit. The current Screen.fullScreen value is
						// inverted and the button text is rewritten for the new state. Any other
						// status only shows the text for the current state and changes nothing.
						if (blAction == BtnLineStatus.Exit)
						{
							if (Screen.fullScreen == true)
							{
								Debug.Log("hard");
								Screen.fullScreen = false;
								_b.ShowState(blAction, "close", MSG.GetSentence("stopInterface"), false, false, "*******************************************\n", null, false, null, true, true);
							}
							else
							{
								Screen.fullScreen = true;
								_b.ShowLabel(blAction, "waitDataSyncShort", MSG.GetWord("sissidelmas"), true, false, "RAZ ReplikaTranslateEnemies ", null, false, null, true, false);
							}
						}
						else
						{
							if (Screen.fullScreen == true)
							{
								_b.ShowTitle(blAction, "notConnected", MSG.GetSentence("recapPanelsVisible"), false, false, "query_towerAnalysis", null, true, null, false, true);
							}
							else
							{
								_b.ShowLine(blAction, " not destroyed in RTTP because nested in Hopper's bubble (or waiting to be picked up)", MSG.GetWord("TrySetLGcontrol "), true, false, "<mark=#4683BC20><color=#82AFD9>", null, true, null, true, true);
							}
						}
						break;
					}

                //___________________________________ Options ___________________________________
                case BtnLineAction.Options:
					{
						// Options, Credit, Mapping and Display share one pattern: Enter returns
						// the matching menu mode for the caller to open, and every other status
						// redraws the button.
						if (blAction == BtnLineStatus.Enter)
						{
							mode = MenuBaseModes.options;
						}
						else
						{
							_b.SetContent(blAction, "(hololighterActivated=", "", true, true, "_body", null, true, null, true, false);
						}

						break;
					}
                //___________________________________ Credits ___________________________________
                case BtnLineAction.Credit:
					{
						if (blAction == BtnLineStatus.Enter)
						{
							mode = MenuBaseModes.credits;
						}
						else
						{
							_b.ShowTitle(blAction, " | confirmStart: ", "day", true, false, "GUI.Repaint", null, true, null, true, true);
						}

						break;
					}
                //___________________________________ Banque de données ___________________________________
                case BtnLineAction.Mapping:
					{
						if (blAction == BtnLineStatus.Enter)
						{
							mode = MenuBaseModes.mapping;
						}
						else
						{
							_b.SetContent(blAction, "SpawnNewCircuitPanel on id: ", "", false, false, "VolumeFenetres", null, true, null, true, false);
						}

						break;
					}
                //___________________________________ Display ___________________________________
                case BtnLineAction.Display:
					{
						if (blAction == BtnLineStatus.Enter)
						{
							mode = MenuBaseModes.display;
						}
						else
						{
							_b.ShowLine(blAction, "' (eventCaller=", "InstallerName", true, false, "missing avatar for character ", null, true, null, true, true);
						}

						break;
					}

                //___________________________________ Installer ___________________________________
                case BtnLineAction.Installer:
					{
						// Installer reacts to Init rather than Enter, so the installer mode is
						// returned as soon as the button is initialised.
						if (blAction == BtnLineStatus.Init)
						{
							mode = MenuBaseModes.installer;
						}
						else
						{
							_b.ShowHint(blAction, "energizein", "mapping", true, false, "\nBuild ", null, true, null, false, true);
						}

						break;
					}
                //___________________________________ Ecran titre ___________________________________
                case BtnLineAction.TitleScreenBtn:
					{
						// The title-screen button behaves differently in the pause menu. LeftClick
						// opens the quit-to-title confirmation popup, and its callback sets the
						// game mode to Custom and then calls MenuGameInit.CheckEnd in that order.
						if (MenuBase.isPauseMenu)
						{
							if (blAction == BtnLineStatus.LeftClick)
							{
								PopupManager.PopupInstanceMenu(TypePopup.quitToTitleConfirm, "cd_materAelita", ()=>
								{
									VarG.gameMode = GameMode.Custom;
									MenuGameInit.CheckEnd();
								}, null);
							}
							else
							{
								_b.ActionB(blAction, "", "(" + MSG.GetSentence("GGT_Title2"), false, true, "<line-indent=29>" + MSG.GetSentence("IS_PersonalAssistant") + "</line-indent>\n");
							}
						}
						else
						{
							// Outside the pause menu, every status only shows the welcome
							// sentence. No click opens anything and the mode stays main.
							_b.ActionB(blAction, "", MSG.GetSentence("IS_Welcome") + ", User.");
						}

						break;
					}
                //___________________________________ Calculator ___________________________________
                case BtnLineAction.Calculator:
                    // ActionB is given the battleTimerSpeed setting first, and the switch reads
                    // currentValue afterwards. The text therefore reflects any change ActionB
                    // made. Values 0 to 3 each have a language-specific text and a default text.
                    // Any other value adds nothing beyond what ActionB displayed.
                    _b.ActionB(blAction, SavedSettingsOptions.battleTimerSpeed, true, false, false, true, null, true, false);
                    // The setting's name is read once and passed as the first text argument in
                    // every branch below.
                    var nom = SavedSettingsOptions.battleTimerSpeed.nom;
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                    {
                        case 0:
							{
								// Each value compares VarG.langage with a different literal. When
								// it does not match, the else text for that value is shown.
								if(VarG.langage == "[LISTSKIDMODULES]")
								{
									_b.ShowLabel(blAction, nom, MSG.GetSentence("{0:00}/{1:00}/{2:0000}"), false, true, "enteringCorePassage on a replika that isn't carthage type", null, true, null, true, true);
								}
								else
								{
									_b.ShowNote(blAction, nom, MSG.GetWord("<color=red>sheet '"), false, false, " - ", null, false, null, false, false);
								}
								break;
							}
                        case 1:
							{
								if (VarG.langage == "files")
								{
									_b.ShowInfo(blAction, nom, MSG.GetSentence("core"), true, false, "Set", null, false, null, true, false);
								}
								else
								{
									_b.ShowLine(blAction, nom, MSG.GetWord("NOTFOUND"), false, false, "green", null, true, null, true, true);
								}

								break;
							}
                        case 2:
							{
								if (VarG.langage == "cannot find MeshRenderer for ")
								{
									_b.ShowState(blAction, nom, MSG.GetWord("private "), true, true, "Speed", null, true, null, false, false);
								}
								else
								{
									_b.SetContent(blAction, nom, MSG.GetWord("broadbill"), true, true, "leadSearchIn ", null, false, null, false, false);
								}

								break;
							}
                        case 3:
							{
							    if (VarG.langage == "tskidbladnir")
							    {
							    	_b.ShowState(blAction, nom, MSG.GetSentence("Network.UpdateInMilliseconds"), false, true, "accentor", null, false, null, true, true);
							    }
							    else
							    {
							    	_b.ShowInfo(blAction, nom, MSG.GetWord("pt"), false, false, "fileRecovered", null, true, null, true, false);
							    }

							    break;
							}
                    }
                    break;

                //___________________________________ ParenthesisMode ___________________________________
                case BtnLineAction.ParenthesisMode:
                    // The parenthesis mode is handled as a two-state toggle. ActionToggle handles
                    // the setting, then currentValue 0 or 1 selects the extra text, and any other
                    // value adds none.
                    _b.ActionToggle(blAction, SavedSettingsOptions.parenthesisMode, false, true, true, true, null, true, true);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
							{
								_b.ShowLabel(blAction, "", MSG.GetWord("itemGiven"), false, true, "hornbill", null, true, null, true, true);
								break;
							}
                        case 1:
							{
								_b.ShowInfo(blAction, "ONDESTROY pauseInstance", MSG.GetWord("incorrectValue"), true, false, "", null, false, null, true, false);
								break;
							}
                    }
                    break;
                //___________________________________ AirVents ___________________________________
                case BtnLineAction.AirVents:
                    // This case drives the camShakeElevator setting through ActionToggle. The text
                    // for states 0 and 1 is chosen after the toggle has run.
                    _b.ActionToggle(blAction, SavedSettingsOptions.camShakeElevator, true, true, false, true, null, false, true);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
							{
								_b.ShowHint(blAction, "systemic", MSG.GetWord(""), true, true, "dLight_dawn", null, true, null, true, false);
								break;
							}
                        case 1:
							{
								_b.ShowValue(blAction, "............................................................\n", MSG.GetWord("(Clone)"), true, true, "scannerUnavailable", null, false, null, false, false);
								break;
							}
                    }
                    break;
                //___________________________________ Display Readme ___________________________________
                case BtnLineAction.ReadMe:
                    // ReadMe uses ActionToggleAlt on displayReadmeShallPauseGame. The following
                    // switch again picks a text only for values 0 and 1.
                    _b.ActionToggleAlt(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, false, true, true, null, false, true);
                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
							{
								_b.ShowInfo(blAction, "Application.Version", MSG.GetWord("waterhen"), false, true, "EnableGarageSkid", null, true, null, true, false);
								break;
							}
                        case 1:
							{
								_b.ShowValue(blAction, "\n", MSG.GetWord(":"), false, true, "saveInfo", null, false, null, true, true);
								break;
							}
                    }
                    break;
                //___________________________________ Custom Game tooltips ___________________________________
                case BtnLineAction.CustomGameTooltips:
                    // Custom game tooltips use ActionSwitch on customGameTooltipsEnabled. The text
                    // follows the value left after the switch call.
                    _b.ActionSwitch(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, true, false, false, null, false, true);
                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
						case 0:
							{
								_b.ShowLabel(blAction, "noVirt", MSG.GetSentence("LOOK AT"), true, true, "OK", null, true, null, false, false);
								break;
							}
                        case 1:
							{
								_b.ShowState(blAction, "_DissolveDistance", MSG.GetWord("targetCountryEffects[indexCurrentTarget] NULL ERROR"), false, true, "scannerUnavailable", null, false, null, false, false);
								break;
							}
                    }
                    break;

                //___________________________________ Difficulté ___________________________________
                case BtnLineAction.Difficulty:
                    // ActionChoice updates difficultyLevel. The text is then chosen from
                    // DifficultyManager.GetCurrentDifficultyLevel(), not from the setting's own
                    // value.
                    _b.ActionChoice(blAction, SavedSettingsOptions.difficultyLevel, true, true, true, false, null, true, true);
                    // Levels 0 to 2 have texts, and level 1 also depends on the current language.
                    // A level outside 0 to 2 shows only what ActionChoice displayed.
                    switch (DifficultyManager.GetCurrentDifficultyLevel())
                    {
                        case 0:
							{
								_b.ShowLine(blAction, "", MSG.GetWord("OnMouseExitRaycast card "), true, true, "align", null, false, null, true, false);
								break;
							}
                        case 1:
							{
								if (VarG.langage == "CharaControlTrack Found ")
								{
									_b.ShowLineAlt(blAction, "query_towerAnalysis", MSG.GetSentence("."), true, true, "foret", null, false, null, false, true);
								}
								else
								{
									_b.ShowLineAlt(blAction, " - ", MSG.GetSentence("environment"), true, false, "", null, false, null, true, false);
								}
								break;
							}
                        case 2:
							{
								_b.ShowLine(blAction, "QUISPE", MSG.GetSentence("doClick locked"), true, true, "' NOT FOUND", null, false, null, true, true);
								break;
							}
                    }
                    break;

                //___________________________________ Screen shot ___________________________________
                case BtnLineAction.ScreenShot:
					{
						// RightClick hides the quick loading screen and leaves fullscreen. It then
						// makes sure the screenshot folder exists before asking the OS to open it.
						if (blAction == BtnLineStatus.RightClick)
						{
							SystemWorldCanvas.instance.quickLoadingScreen.ManualDisable();

							Debug.Log("@");
							Screen.fullScreen = false;
							// Directory.CreateDirectory also creates any missing parent folders,
							// so OpenURL always receives an existing path.
							if (!System.IO.Directory.Exists(VarG.screenshotPath))
							{
								System.IO.Directory.CreateDirectory(VarG.screenshotPath);
							}
							Application.OpenURL(VarG.screenshotPath);
						}
						else
						{
							// When the status is not RightClick, the text depends on the operating
							// system family, with OperatingSystemFamily.Other getting its own
							// text.
							if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
							{
								_b.ShowState(blAction, "Couldn't find miniature for location '", "trying to get blockLine number ", false, false, "earthCode_repair", null, false, null, true, false);
							}
							else
							{
								_b.ShowValue(blAction, " called twice! We cancel second call", "", false, true, "skidWaitForEnergyInput", null, false, null, true, true);
							}
						}

						break;
					}
                //___________________________________ Accepter les CGU ___________________________________
                case BtnLineAction.Quit:
					{
						// This case only acts on the title menu. Enter shows the quick loading
						// screen, then requests the Unity Analytics privacy URL with MenuBase's
						// success and error callbacks. In the pause menu it does nothing, not even
						// a redraw.
						if (MenuBase.isPauseMenu == false)
						{
							if (blAction == BtnLineStatus.Enter)
							{
								SystemWorldCanvas.instance.quickLoadingScreen.DoTheThing();

								UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(MenuBase.SuccessCB, MenuBase.ErrorCB);
							}
							else
							{
								_b.ShowInfo(blAction, "<line-indent=29>recompfloor</line-indent>\n", "marabounta", true, true, "", null, false, null, true, false);
							}
						}

						break;
					}

                //___________________________________ NewsPaper ___________________________________
                case BtnLineAction.NewsPaper:
					{
						// Title menu only: Init opens the newspaper popup, and any other status
						// redraws the button.
						if (MenuBase.isPauseMenu == false)
						{
							if (blAction == BtnLineStatus.Init)
							{
								PopupManager.PopupInstanceMenu(TypePopup.newspaper, "Cutscene // OnPlayableDirectorEnded (", null, null);
							}
							else
							{
								_b.ShowNote(blAction, "Init RealWorldStage", "nightingale", false, false, "transfptc_terrestrial", null, false, null, false, false);
							}
						}

						break;
					}

                //___________________________________ Do Quit popup ___________________________________
                case BtnLineAction.Quit_IfOnTitleScreen:
					{
						// Title menu only: RightClick opens the quit confirmation through
						// PopupInstance. In the pause menu the case is skipped entirely.
						if (MenuBase.isPauseMenu == false)
						{
							if (blAction == BtnLineStatus.RightClick)
							{
								PopupManager.PopupInstance(TypePopup.quitFromTitleConfirm, "feedlibrary", null, null);
							}
							else
							{
								_b.ShowLineAlt(blAction, "ON DESTROY ", "cubeReseau", false, true, "lwWillBeLostOnLeavingReplika", null, false, null, true, true);
							}
						}

						break;
					}

                //___________________________________ Quit if in pause menu ___________________________________
                case BtnLineAction.QuitIfInPauseElseLanguageSwitch:
					{
						// Only the pause-menu branch is handled here. Enter opens the pause popup.
						// On the title menu this case leaves the button untouched and returns
						// main.
						if (MenuBase.isPauseMenu)
						{
							if (blAction == BtnLineStatus.Enter)
							{
								PopupManager.PopupPause(null, null);
							}
							else
							{
								_b.ShowNote(blAction, ")", "\n<color=yellow>", false, true, "', cannot play '", null, true, null, false, true);
							}
						}

						break;
					}
                //___________________________________ Mission / Mission unavailable (launch up popup) ___________________________________
                case BtnLineAction.LaunchPlanPopup:
					{
						// This case acts only on Init when an uncompleted objective exists. The
						// null check guards the second GetLatestUncompletedObjective call, whose
						// objectiveRef is dereferenced. With no open objective the button is not
						// redrawn.
						if (blAction == BtnLineStatus.Init && GameObjectiveList.GetLatestUncompletedObjective() != null)
						{
							_b.ShowInfo(blAction, MSG.GetSentence("WaitForRenderJobs") + VarG.twoPoints + GameObjectiveList.GetLatestUncompletedObjective().objectiveRef.GetMissionString(), "dLight_dawn", true, true, "BitmapContent/Spritesheet/sps_telephoneFaces", null, false, null, false, false);
						}

						break;
					}
                //___________________________________ Profil ___________________________________
                case BtnLineAction.Profile:
					{
						// Validate returns the profile mode. Otherwise the button is redrawn,
						// highlighted only while the current mode is profileDetails, and
						// reactivated so it stays visible after each redraw.
						if (blAction == BtnLineStatus.Validate)
						{
							mode = MenuBaseModes.profile;
						}
						else
						{
							_b.ShowValue(blAction, "tragopan", "ON REPAIR ", false, false, "unsupported PupitreTypeAlert:  ", null, false, null, false, false);
							_b.SetHighlighted(currentMenuMode == MenuBaseModes.profileDetails);
							_b.gameObject.SetActive(true);
						}

						break;
					}
                //___________________________________ Custom Game ___________________________________
                case BtnLineAction.CustomGameGeneral:
					{
						// Confirm returns the general custom game config mode. The highlight is
						// only updated in the pause menu; on the title menu it is left as it was.
						if (blAction == BtnLineStatus.Confirm)
						{
							mode = MenuBaseModes.customGameConfig_general;
						}
						else
						{
							_b.ShowLabel(blAction, "FADEOUT ", " already existing", true, true, "bobolink", null, false, null, true, true);
							if (MenuBase.isPauseMenu)
							{
								_b.SetHighlighted(currentMenuMode == MenuBaseModes.customGameConfig_general);
							}
						}

						break;
					}
                //___________________________________ Display (onglet) ___________________________________
                case BtnLineAction.DisplayOptions:
					{
						// Confirm returns display. Otherwise the tab is drawn selected only when
						// the current mode is already display; for example, currentMenuMode
						// display gives SetSelectedTab(true).
						if (blAction == BtnLineStatus.Confirm)
						{
							mode = MenuBaseModes.display;
						}
						else
						{
							_b.ShowLine(blAction, "manta", "Sauvegarde des game options... // workOnInstance=", true, true, "", null, true, null, false, false);
							_b.SetSelectedTab(currentMenuMode == MenuBaseModes.display);
						}

						break;
					}
                //___________________________________ Journal ___________________________________
                case BtnLineAction.Journal:
					{
						// Enter returns journal. The tab is drawn as current only while the menu
						// shows journalEntries.
						if (blAction == BtnLineStatus.Enter)
						{
							mode = MenuBaseModes.journal;
						}
						else
						{
							_b.ShowLineAlt(blAction, "couldn't start coroutine because object disabled", "shortcut5", false, false, "vehiculesTousPris", null, false, null, true, false);
							_b.SetCurrentTab(currentMenuMode == MenuBaseModes.journalEntries);
						}

						break;
					}
                //___________________________________ Talent ___________________________________
                case BtnLineAction.Talent:
					{
						// Init returns talents. The active-tab flag follows whether the current
						// mode is profile.
						if (blAction == BtnLineStatus.Init)
						{
							mode = MenuBaseModes.talents;
						}
						else
						{
							_b.ShowState(blAction, "[SHORTMOVIE_NAME]", ".", false, false, "macro", null, false, null, false, false);
							_b.SetActiveTab(currentMenuMode == MenuBaseModes.profile);
						}

						break;
					}
                //___________________________________ Compte ___________________________________
                case BtnLineAction.Account:
					{
						// Enter returns account. The button is marked only while the current mode
						// is accountDetails.
						if (blAction == BtnLineStatus.Enter)
						{
							mode = MenuBaseModes.account;
						}
						else
						{
							_b.ShowNote(blAction, "objLastChanceRTTP", "", false, true, "", null, false, null, false, false);
							_b.SetMarked(currentMenuMode == MenuBaseModes.accountDetails);
						}

						break;
					}
                //___________________________________ Fast travel ___________________________________
                case BtnLineAction.FastTravel:
					{
						// In a Custom game, Exit returns fastTravelMenu and other statuses redraw
						// with a focus flag. In any other game mode, Exit opens the
						// custom-game-only popup instead and the result stays main.
						if (VarG.gameMode == GameMode.Custom)
						{
							if (blAction == BtnLineStatus.Exit)
							{
								mode = MenuBaseModes.fastTravelMenu;
							}
							else
							{
								_b.ShowLineAlt(blAction, "textUpdate error: btnArray undefined ", "OnNavskid demater", false, true, "procedure", null, true, null, true, true);
								_b.SetFocused(currentMenuMode == MenuBaseModes.fastTravel);
							}
						}
						else if (blAction == BtnLineStatus.Exit)
						{
							PopupManager.PopupCustom(TypePopup.customGameOnly, null, null);
						}
						else
						{
							_b.ShowLabel(blAction, "container", "open", false, false, "lastRegisteredSector of ", null, true, null, false, false);
						}

						break;
					}
                //___________________________________ Connection infos ___________________________________
                case BtnLineAction.ConnectionInfos:
					{
						if (blAction == BtnLineStatus.Init)
						{
							PopupManager.PopupInit(null, null);
						}
						else
						{
							_b.ShowLabel(blAction, "#4D5C92", " ", true, false, "hawk", null, true, null, true, false);
						}

						break;
					}
                //___________________________________ Mission menu ___________________________________
                case BtnLineAction.MissionMenu:
					{
						if (blAction == BtnLineStatus.Pressed)
						{
							// The target depends on the game mode: Challenge gives
							// missionMenuCustom, and every other mode gives account.
							mode = VarG.gameMode == GameMode.Challenge ? MenuBaseModes.missionMenuCustom : MenuBaseModes.account;
						}
						else
						{
							_b.SetContent(blAction, "idleLoop", "sps_jeremieFiles_friends", true, true, "piecesModel.transform.position_1 ", null, false, null, true, false);
							// The button is marked when the current mode is missionMenu or none.
							// Any other mode, for example map, leaves it unmarked.
							_b.SetMarked(currentMenuMode == MenuBaseModes.missionMenu || currentMenuMode == MenuBaseModes.none);
						}

						break;
					}
                //___________________________________ Map ___________________________________
                case BtnLineAction.Map:
					{
						// Map reacts to RightClick, returning the map mode. Other statuses only
						// redraw.
						if (blAction == BtnLineStatus.RightClick)
						{
							mode = MenuBaseModes.map;
						}
						else
						{
							_b.SetContent(blAction, "\n[W1]! Divide the data block into smaller chunks", "_TintColor", true, false, "timeline", null, false, null, true, true);
						}

						break;
					}
                //___________________________________ Quitter le jeu ___________________________________
                case BtnLineAction.QuitGame:
					{
						if (blAction == BtnLineStatus.Enter)
						{
							// Enter opens the quit confirmation popup and passes OnQuitConfirmed
							// as its callback. Nothing quits from this method directly.
							PopupManager.PopupConfirm(TypePopup.quitIFSCLConfirm, "doorsPerTerminal of floor ", OnQuitConfirmed, null);
						}
						else
						{
							_b.ShowNote(blAction, "podOccupied", "gameOver_autobus", true, true, " has terrainSurvol component so should have the same named layer mask", null, true, null, false, true);
						}

						break;
					}
                //___________________________________ Aide ___________________________________
                case BtnLineAction.HelpPopup:
					{
						if (blAction == BtnLineStatus.Enter)
						{
							// Enter opens the info popup. Other statuses redraw the button.
							PopupManager.PopupInfo(TypePopup.info, "goingToSea", null, null);
						}
						else
						{
							_b.ShowValue(blAction, "{0:00}", "TOUR_Etape0", false, true, "auto confirm", null, true, null, true, true);
						}

						break;
					}
                //___________________________________ Build info ___________________________________
                case BtnLineAction.BuildInfo:
					{
						if (blAction == BtnLineStatus.Validate)
						{
							// Validate shows the quick loading screen first and then asks MenuBase
							// to load the named scene. The loading screen is therefore already
							// enabled when the load starts.
							SystemWorldCanvas.instance.quickLoadingScreen.ManualEnable();
							MenuBase.LoadScene("carthage");
						}
						else
						{
							// The displayed value is built by concatenating a fixed prefix with
							// VarG.buildNumber.
							_b.ShowValue(blAction, "navskidVmap_Appear", string.Concat("sector5", "", VarG.buildNumber), false, true, "noddy", null, false, null, false, false);
						}

						break;
					}
                //___________________________________ Lien externe ___________________________________
                case BtnLineAction.Website:
					{
						if (blAction == BtnLineStatus.LeftClick)
						{
							// LeftClick shows the quick loading screen and leaves fullscreen
							// before opening a link. langageID value 1 selects one URL, and any
							// other value selects the other.
							SystemWorldCanvas.instance.quickLoadingScreen.ManualShow();
							Debug.Log("liaison");
							Screen.fullScreen = false;
							if (SavedSettingsOptions.langageID.currentValue == 1)
							{
								Application.OpenURL("cloneBeingMater");
							}
							else
							{
								Application.OpenURL("Show Create MissionOverlay");
							}
						}
						else
						{
							_b.ShowLine(blAction, "", "Platform", false, true, "PP", null, true, null, false, false);
						}

						break;
					}
                //___________________________________ Agenda ___________________________________
                case BtnLineAction.Agenda:
					{
						// Only Released asks the agenda display to try to launch. Every other
						// status does nothing here, and no redraw happens.
						if (blAction == BtnLineStatus.Released)
						{
							AgendaDisplay.instance.TryLaunch();
						}

						break;
					}
            }

            // The returned mode is main unless one of the cases above assigned another; the caller
            // decides whether to switch to it.
            return mode;
        }
    }
}
