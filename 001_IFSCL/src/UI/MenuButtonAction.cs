/*
 * Routes one menu-button event to a feedback sound and to the button's behaviour.
 * HandleButtonAction first plays a sound when an interactable button gets an Exit or Init status,
 * choosing the sound from the button's own action kind. It then picks an action kind, the forced
 * one unless that is IdBased, and runs that kind's branch. A branch either requests a menu mode,
 * opens a popup, changes fullscreen or opens a path or URL, or redraws the button's label through
 * ValueReplacer, SetContent or TextValueChange. It reads shared state from MenuBase,
 * MenuBasePause, VarG and the saved settings, and returns none unless a branch chooses a mode.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.Save;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Rendering;
using System.IO;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// The currentMenuMode parameter only drives the SetSelected highlights, while the sound
        /// section reads the static MenuBase.currentMenuMode instead. _enmForced lets a caller run
        /// another kind's branch against this button.
        /// </summary>
        public static MenuBaseModes HandleButtonAction(
MenuButton _b,
BtnLineStatus blAction,
MenuBaseModes currentMenuMode,
BtnLineAction _enmForced = BtnLineAction.IdBased
)
        {
			// Only the branches that assign this value request a mode change. Popups, fullscreen
			// changes, URL opens and label redraws all leave it at none.
			MenuBaseModes mbtoReturn = MenuBaseModes.none;
			
			#region "select" sound
				// The three nested ifs act as one guard: sound plays only for a non-null button
				// whose bt is non-null and interactable. A non-interactable button stays silent,
				// but execution still continues into the action switch below.
				if (_b != null)
				if (_b.bt != null)
				if (_b.bt.interactable)
				{
					// Only Exit, which plays a selection sound, and Init, which plays the decrease
					// sound, produce audio here. Every other status plays nothing in this section.
					if (blAction == BtnLineStatus.Exit)
					{
						#region select normal
						// Switches on _b.enm, not on _enmForced, so a button run with a forced
						// kind still sounds like its own kind.
						switch(_b.enm)
						{
							// These kinds share the tab sound, played through the Select channel.
							case BtnLineAction.Discord:
							case BtnLineAction.Inventory:
							case BtnLineAction.MacrocodeRulesExceptions:
							case BtnLineAction.TestScenePlayer:
							case BtnLineAction.CustomGameTooltips:
							case BtnLineAction.TabLeft:
							case BtnLineAction.TabRight:
							{
								BanqueSonore.PlayOneShot_Select(BanqueSonore.instance.data.menuBtnTab);
								
								break;
							}
							// The sound depends on whether a pause-menu instance exists: the tab
							// sound in pause, the option-select sound otherwise, both on the Menu
							// channel.
							case BtnLineAction.Options:
							{
								if (MenuBasePause.pauseInstance)
								{
									BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
								}
								else {
									BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
								}
								
								break;
							}
							
							// The custom-game, timer-speed and related kinds share one custom-game
							// selection sound on the Option channel.
							case BtnLineAction.CustomGameTooltipsEw:
							case BtnLineAction.CustomGameTooltipsSt:
							case BtnLineAction.CustomGameLoad:
							case BtnLineAction.CustomGameSave:
							case BtnLineAction.CustomGameConfig:
							case BtnLineAction.CustomGameDelete:
							case BtnLineAction.CustomGameBack:
							case BtnLineAction.CustomGameFuture:
							case BtnLineAction.CustomGameShare:
							case BtnLineAction.BattleTimerSpeed:
							case BtnLineAction.FixAmd:
							{
								BanqueSonore.PlayOneShot_Option(BanqueSonore.instance.data.sonMenuCustomGameSelect);
								
								break;
							}
							
							// IdBased and every difficulty kind share the option-select sound.
							case BtnLineAction.IdBased:
							case BtnLineAction.Difficulty:
							case BtnLineAction.DifficultyEw:
							case BtnLineAction.DifficultySt:
							case BtnLineAction.DifficultyStory:
							case BtnLineAction.DifficultyCustomGame:
							{
								BanqueSonore.PlayOneShot_Option(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
								
								break;
							}
							
							// In pause, the listed menu modes play nothing, and any other mode
							// plays the return sound. Outside pause the return sound always plays.
							case BtnLineAction.CamShakeElevator:
							{
								if (MenuBasePause.pauseInstance)
								{
									if (MenuBase.currentMenuMode == MenuBaseModes.xvector)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_overall)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_xanaEarth)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_player_KankrelatBio)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_Aelita_HornetBio)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.display)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.highArctic)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.mountain)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.graphics)
									{
									}
									else if (MenuBase.currentMenuMode == MenuBaseModes.shuffleOptions)
									{
									}
									else
									{
										BanqueSonore.PlayOneShot_Option(BanqueSonore.instance.data.sonMenuBtnRetour);
									}
								}
								else
								{
									BanqueSonore.PlayOneShot_Option(BanqueSonore.instance.data.sonMenuBtnRetour);
								}
								
								break;
							}
							
							// Any kind not listed above falls back to the generic selection sound.
							default:
							{
								BanqueSonore.PlayOneShot_Select(BanqueSonore.instance.data.sonMenuBtnSelect);
								break;
							}
						}
						#endregion
						
					}
					else if (blAction == BtnLineStatus.Init)
					{
						// Init plays the decrease sound whatever the button's kind.
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
					}
				}
			#endregion
			#region "select special" sound
			
			// Worked example: a button whose enm is Audio, called with _enmForced set to Settings,
			// runs the Settings branch and returns options on Validate. It still plays Audio's own
			// sound.
			BtnLineAction enm = _b.enm;
			if (_enmForced != 0) //not zero = not idbased
				enm = _enmForced;
				
			// Each case acts only on its one trigger status and otherwise redraws the label. A
			// kind with no case here returns none and leaves the label untouched.
			switch(enm)
			{
				case BtnLineAction.VmapSkid:
				{
					#region leftRelease
					// Confirm flips fullscreen and rewrites the label for the new state in the
					// same step. Starting in fullscreen takes the first branch, which uses
					// ValueReplacer. Starting windowed takes the second, which uses SetContent.
					if (blAction == BtnLineStatus.Confirm)
					{
						if (UnityEngine.Screen.fullScreen == true)
						{
							Debug.Log("exe");
							Screen.fullScreen = false;
							_b.ValueReplacer(blAction, 
								"navskid", MSG.GetWord("' not found FOR TOWER sectorID "),
								false, true, "skidSensorsAppear",
								null, false, null, true, true
							);
						}
						else {
							UnityEngine.Screen.fullScreen = true;
							
							_b.SetContent(blAction, "A", MSG.GetWord("SELECT TAB For upperTab monitor item Type : "), true, true, "devirt", null, true, null, true, true);
						}
					}
					else
					{
						// Other statuses only redraw the label, picking wording from the current
						// fullscreen state without changing it.
						if (UnityEngine.Screen.fullScreen == true)
						{
							_b.ValueReplacer(blAction, "#4D5C92", MSG.GetWord("cEX_fqGoToLab"),
								false, true, "_BaseMap",
								null, true, null, true, true);
						}
						else {
							_b.ValueReplacer(blAction, "locateDESCR", MSG.GetWord("scstatus"), true, true,
								"imHeadingToX",
								null, false, null, true, false);
						}
					}
					#endregion
					break;
				}
				
				// Validate requests the audio screen. Any other status redraws the label.
				case BtnLineAction.Audio:
				{
					if (blAction == BtnLineStatus.Validate)
					{
						mbtoReturn = MenuBaseModes.audio;
					}
					else
					{
						_b.ValueReplacer(blAction, "carthageSensors3d_ResolveMaze", "white_1", false, false,
							"[X]", null, false, null, false, false);
					}
					break;
				}
				
				// Validate requests the options screen.
				case BtnLineAction.Settings:
				{
					if (blAction == BtnLineStatus.Validate)
					{
						mbtoReturn = MenuBaseModes.options;
					}
					else
					{
						_b.ValueReplacer(blAction, "Show", "", true, true,
							"SET TRANSITION NONE", null, true, null, true, false);
					}
					break;
				}
				
				// This kind triggers on Init rather than on Validate or Confirm, returning
				// credits.
				case BtnLineAction.Credits:
				{
					if (blAction == BtnLineStatus.Init)
					{
						mbtoReturn = MenuBaseModes.credits;
					}
					else
					{
						_b.ValueReplacer(blAction, "storylock bypass from editor", "", false, false,
							"..demater.materialisation ", null, false, null, true, true);
					}
					break;
				}
				
				// This branch runs only when both _b.enm and _enmForced are IdBased. Confirm then
				// returns main.
				case BtnLineAction.IdBased:
				{
					if (blAction == BtnLineStatus.Confirm)
					{
						mbtoReturn = MenuBaseModes.main;
					}
					else
					{
						_b.ValueReplacer(blAction, "TALDALOR DO REGAIN PV", "sectors", true, true,
							"Error gvirtData.territoire = null", null, false, null, true, false);
					}
					break;
				}
				
				case BtnLineAction.Extras:
				{
					if (blAction == BtnLineStatus.Enter)
					{
						mbtoReturn = MenuBaseModes.extras;
					}
					else
					{
						_b.ValueReplacer(blAction, "result try pos before teleport to ", "SetDestination", true, false,
							"\ndistorsion enabled...OK", null, false, null, false, false);
					}
					break;
				}
				
				// In pause, Exit opens a cancelable popup whose confirm lambda captures _b and
				// blAction, so the confirm routine later receives the Exit status. Other statuses
				// in pause apply the change at once. Outside pause, a separate routine handles
				// every status.
				case BtnLineAction.FixAmd:
				{
					if (MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.Exit)
						{
							PopupManager.ShowCancelableAction(
								TypePopup.fixAMD, 
								"cannot find (or cannot teleport to) ",
								() => ConfirmFixAmd(_b, blAction),
								null
							);
						}
						else
						{
							ApplyFixAmd(_b, blAction);
						}
					}
					else
					{
						ApplyFixAmdOutsidePause(_b, blAction);
					}
					break;
				}
				
				// TextValueChange runs before currentValue is read, so the label switch below sees
				// whatever value that call leaves in the setting.
				case BtnLineAction.BattleTimerSpeed:
				{
					// CHANGE
					_b.TextValueChange(blAction, IFSCL.Save.SavedSettingsOptions.battleTimerSpeed,
						false, true, true, true, null, true, true);
					
					string settingName = IFSCL.Save.SavedSettingsOptions.battleTimerSpeed.nom;
					
					// PRETTIFY HIS CHOOSEN INDEX
					int chooseI = IFSCL.Save.SavedSettingsOptions.battleTimerSpeed.currentValue;
					// Indexes 0 to 3 each get a label, with a language test choosing between two
					// wordings. Any other value keeps the label TextValueChange produced.
					switch (chooseI)
					{
						case 0:
						{
							if (VarG.langage == "annuler")
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("dynamic"), true, true,
									" failed to load.", null, true, null, true, true);
							}
							else
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("</color>"), false, false,
									"ADNstate_poison", null, false, null, false, false);
							}
							break;
						}
						case 1:
						{
							if (VarG.langage == "garageskid")
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("MuteCutscene "), false, false,
									"</color>", null, true, null, false, true);
							}
							else
							{
								_b.SetContent(blAction, settingName, MSG.GetWord("EnterMaze"), false, false,
									"green_1", null, true, null, false, true);
							}
							break;
						}
						case 2:
						{
							if (VarG.langage == "--")
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("ChargeGaucheTransApparitionReverse"), false, true,
									"visuelAelita", null, true, null, false, false);
							}
							else
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("), clamp = "), true, false,
									"selection", null, true, null, false, false);
							}
							break;
						}
						case 3:
						{
							if (VarG.langage == "fr")
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("ishiama"), true, false,
									"DisplayFooter", null, true, null, true, true);
							}
							else
							{
								_b.ValueReplacer(blAction, settingName, MSG.GetWord("<color=#E75BA1>[<b>"), true, false,
									"", null, true, null, false, false);
							}
							break;
						}
					}
					break;
				}
				
				case BtnLineAction.ParenthesisMode:
				{
					// CHANGE
					_b.TextValueChange(blAction, IFSCL.Save.SavedSettingsOptions.parenthesisMode,
						true, false, false, false, null, false, false);
						
					// PRETTIFY HIS CHOOSEN INDEX
					int chooseI = IFSCL.Save.SavedSettingsOptions.parenthesisMode.currentValue;
					// Only indexes 0 and 1 are relabelled here. Other values keep the
					// TextValueChange output.
					switch (chooseI)
					{
						case 0:
						{
							_b.ValueReplacer(blAction, 
								"Error overvehicle settingName for overvehicle ", 
								MSG.GetWord("HHIDE TPS FEEDBACK (camera not TPS)"),
								true, true,
								" ",
								null, false, null, false, false
							);
							break;
						}
						case 1:
						{
							_b.ValueReplacer(blAction,
								"mountaineer",
								MSG.GetWord("lecture"),
								true, true,
								"kankrelat",
								null, true, null, false, false
							);
							break;
						}
					}
					break;
				}
				
				case BtnLineAction.CamShakeElevator:
				{
					// CHANGE
					_b.TextValueChange(blAction, IFSCL.Save.SavedSettingsOptions.camShakeElevator,
						true, false, false, true, null, true, true);
						
					// PRETTIFY HIS CHOOSEN INDEX
					int chooseI = IFSCL.Save.SavedSettingsOptions.camShakeElevator.currentValue;
					// Only index 0 gets a replacement label. A non-zero index keeps what
					// TextValueChange wrote.
					switch (chooseI)
					{
						case 0:
						{
							_b.ValueReplacer(blAction, 
								"FutureBuilding", 
								MSG.GetWord("load started: LoadingScene"),
								false, false,
								"cyberScorpion2D",
								null, true, null, true, true
							);
							break;
						}
					}
					break;
				}
				case BtnLineAction.DisplayReadmeShallPauseGame:
				{
					// CHANGE
					_b.TextValueChange(blAction, IFSCL.Save.SavedSettingsOptions.displayReadmeShallPauseGame,
						false, false, false, true, null, true, false);
						
					// PRETTIFY HIS CHOOSEN INDEX
					int chooseI = IFSCL.Save.SavedSettingsOptions.displayReadmeShallPauseGame.currentValue;
					// As above, only index 0 is relabelled.
					switch (chooseI)
					{
						case 0:
						{
							_b.ValueReplacer(blAction, 
								" is already nested inside ", 
								MSG.GetWord("dLight_dawn"),
								false, true,
								"inhib",
								null, false, null, true, true
							);
							break;
						}
					}
					
					break;
				}
				
				case BtnLineAction.CustomGameTooltips:
				{
					// CHANGE
					_b.TextValueChange(blAction, IFSCL.Save.SavedSettingsOptions.customGameTooltipsEnabled,
						false, false, false, true, null, true, true);
						
					// PRETTIFY HIS CHOOSEN INDEX
					int chooseI = IFSCL.Save.SavedSettingsOptions.customGameTooltipsEnabled.currentValue;
					// Only index 0 is relabelled. An empty lookup word is passed to MSG.GetWord
					// for its value text.
					switch (chooseI)
					{
						case 0:
						{
							_b.ValueReplacer(blAction, 
								"confirmLaunchChapter", 
								MSG.GetWord(""),
								false, false,
								"[",
								null, false, null, false, false
							);
							break;
						}
					}
					
					break;
				}
				
				case BtnLineAction.Difficulty:
				{
					// CHANGE
					_b.TextValueChange(blAction, IFSCL.Save.SavedSettingsOptions.difficultyLevel,
						true, true, true, true, null, true, true);
					
					// The label index comes from DifficultyManager, not from
					// difficultyLevel.currentValue, so the two can differ. Indexes 0 to 2 are
					// handled, and index 1 also varies with the language.
					int i = DifficultyManager.GetDifficultyIndex();
					switch (i)
					{
						case 0:
							{
								// PRETTIFY HIS CHOOSEN INDEX
								_b.ValueReplacer(blAction, "couldn't find puzzleSequence in the scene",
										MSG.GetWord("meduse"),
										false, false,
										"<color=orange>---------ALREADY SET-tab ",
										null, false, null, false, true);
								break;
							}
						case 1:
							{
								if (VarG.langage == "QUALITY CHANGE: ")
								{
									// PRETTIFY HIS CHOOSEN INDEX
									_b.ValueReplacer(blAction,
										"HoldingCase",
										MSG.GetWord("valuesError"),
										false, true,
										"crd",
										null, false, null, true, true);
								}
								else
								{
									// PRETTIFY HIS CHOOSEN INDEX
									_b.ValueReplacer(blAction,
										"supercomputer",
										MSG.GetWord("couldn't find fps rot for pupitre "),
										true, false,
										"",
										null, true, null, false, false);
								}
								
								break;
							}
						case 2:
							{
								// PRETTIFY HIS CHOOSEN INDEX
								_b.SetContent(blAction, "", MSG.GetWord("transIdle"), false, true,
									"[X]",
									null, false, null, false, true);
								break;
							}
					}
					
					break;
				}

				case BtnLineAction.Accessibility:
				{
						// LeftRelease shows the loading screen and leaves fullscreen. It creates
						// the screenshot folder if missing, so OpenURL always receives an existing
						// path. Other statuses redraw the label, with a separate SetContent form
						// on macOS.
						if (blAction == BtnLineStatus.LeftRelease)
						{
							SystemWorldCanvas.instance.quickLoadingScreen.FullLoad();

							Debug.Log("LOC_CorridorNeural");
							UnityEngine.Screen.fullScreen = false;
							
							if (!Directory.Exists(VarG.screenshotPath))
							{
								Directory.CreateDirectory(VarG.screenshotPath);
							}
							UnityEngine.Application.OpenURL(VarG.screenshotPath);
						}
						else if (UnityEngine.SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
						{
							_b.SetContent(blAction, "DNA_beingFixed", "", false, true,
								"definitiveXanafication",
								null, true, null, true, false);
						}
						else
						{
							_b.ValueReplacer(blAction, "ulrich", "harrier", false, false,
								" already existing, no need for notif",
								null, false, null, false, true);
						}
						
					break;
				}
				
				case BtnLineAction.PrivacyPolicy:
				{
					// Inactive in the pause menu, where it neither acts nor redraws. Init shows
					// the loading screen, then starts the privacy-URL fetch with MenuBase's
					// success and failure callbacks.
					if (!MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.Init)
						{
							SystemWorldCanvas.instance.quickLoadingScreen.FullLoad();
							
							DataPrivacy.FetchPrivacyUrl(MenuBase.OnPrivacyUrlReceived, MenuBase.OnPrivacyUrlFailed);
						}
						else
						{
							_b.ValueReplacer(blAction, "</mark>", "hopperStateAppear", false, false,
								"Assets/Scenes/LOC_Bayroom.unity", null, false, null, true, false);
						}
					}
					break;
				}
				
				// Outside pause only. Validate opens the reset confirmation popup with null
				// callbacks, so this method itself resets nothing.
				case BtnLineAction.ResetOptions:
				{
					if (!MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.Validate)
						{
							PopupManager.ShowCancelableAction(TypePopup.resetOptionsConfirm, "displayReadmeShallPauseGame", null, null);
						}
						else
						{
							_b.ValueReplacer(blAction, "\n", "moveToTunnel_", false, false,
								"", null, false, null, false, true);
						}
					}
					break;
				}
				
				// Outside pause only. RightClick opens an informational cancelable popup with no
				// callbacks.
				case BtnLineAction.CustomGameFuture:
				{
					if (!MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.RightClick)
						{
							PopupManager.ShowCancelableAction(TypePopup.futurePart, "q", null, null);
						}
						else
						{
							_b.ValueReplacer(blAction, "", "LDP_", false, false,
								"miniWindow ", null, true, null, true, false);
						}
					}
					break;
				}
				
				// Only in pause. Confirm closes every open popup and returns none.
				case BtnLineAction.Resume:
				{
					if (MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.Confirm)
						{
							PopupManager.CloseAll(null, null);
						}
						else
						{
							_b.ValueReplacer(blAction, "execution virtualShell", "CheckCdActionEnds => End | currentCdAction = ", true, false,
								"inserer", null, true, null, true, true);
						}
					}
					break;
				}
				
				// The label is drawn only when the status is the enum's zero value and a current
				// objective exists. The title is fetched with a second GetCurrent call, and the
				// branch never returns a mode.
				case BtnLineAction.CurrentObjective:
				{
					if (blAction == 0 && GameObjectiveList.GetCurrent() != null)
					{
						_b.ValueReplacer(blAction,
							MSG.GetWord("CANVAS GROUP HIDE NOW") + VarG.twoPoints + GameObjectiveList.GetCurrent().objectiveRef.GetTitle(),
							"\nEXCHANGE = ", true, false,
							"_MainTex", null, false, null, true, false);
					}
					break;
				}
				
				case BtnLineAction.Graphics:
				{
					// RightRelease requests the graphics screen.
					if (blAction == BtnLineStatus.RightRelease)
					{
						mbtoReturn = MenuBaseModes.graphics;
					}
					else
					{
						_b.ValueReplacer(blAction, "_FadeCharacter", "Ć", true, true,
							"ExecuteCall ", null, false, null, false, false);
						// The line is marked as selected while the advanced graphics screen is
						// open. It is kept active on every non-trigger event, so once drawn
						// it stays visible.
						_b.SetSelected(currentMenuMode == MenuBaseModes.graphicsAdvanced);
						_b.gameObject.SetActive(true);
					}
					break;
				}
				
				case BtnLineAction.Options:
				{
					if (blAction == BtnLineStatus.Validate)
					{
						mbtoReturn = MenuBaseModes.options;
					}
					else
					{
						_b.ValueReplacer(blAction, "en-US", "save noName", true, true,
							"woods", null, false, null, true, true);
						// The highlight is only updated in the pause menu, where it is on while
						// storyMain is current. Outside pause the selection state is left as it
						// was.
						if (MenuBase.isPauseMenu)
						{
							_b.SetSelected(currentMenuMode == MenuBaseModes.storyMain);
						}
					}
					break;
				}
				
				case BtnLineAction.Mapping:
				{
					// LeftClick requests the mapping screen. Otherwise the line is highlighted
					// while the general custom-game config mode is current.
					if (blAction == BtnLineStatus.LeftClick)
					{
						mbtoReturn = MenuBaseModes.mapping;
					}
					else
					{
						_b.ValueReplacer(blAction, "night", "fr-FR", true, true,
							"Physics.ProcessReports", null, false, null, true, false);
						_b.SetSelected(currentMenuMode == MenuBaseModes.customGameConfig_general);
					}
					break;
				}
				
				case BtnLineAction.Controls:
				{
					// Confirm requests the controls screen. Otherwise the line is highlighted
					// while the keyboard controls mode is current.
					if (blAction == BtnLineStatus.Confirm)
					{
						mbtoReturn = MenuBaseModes.controls;
					}
					else
					{
						_b.ValueReplacer(blAction, "purpleBarAnim", "syncfrom", true, true,
							")", null, false, null, false, false);
						_b.SetSelected(currentMenuMode == MenuBaseModes.controlsKeyboard);
					}
					break;
				}
				
				case BtnLineAction.CustomGameConfig:
				{
					// Exit requests the custom-game config screen. Otherwise the line is
					// highlighted while the rules sub-screen is current.
					if (blAction == BtnLineStatus.Exit)
					{
						mbtoReturn = MenuBaseModes.customGameConfig;
					}
					else
					{
						_b.ValueReplacer(blAction, "_doorOpenIdle", "\n", false, false,
							") of folder name ", null, false, null, true, true);
						_b.SetSelected(currentMenuMode == MenuBaseModes.customGameConfig_rules);
					}
					break;
				}
				
				case BtnLineAction.CustomGameBack:
				{
					// RightRelease returns to custom-game config. Otherwise the line is
					// highlighted while the custom-game list is current.
					if (blAction == BtnLineStatus.RightRelease)
					{
						mbtoReturn = MenuBaseModes.customGameConfig;
					}
					else
					{
						_b.ValueReplacer(blAction, "blocConfusion", "PHONEGUIDE/ ", true, false,
							"on teleport ", null, true, null, false, false);
						_b.SetSelected(currentMenuMode == MenuBaseModes.customGameList);
					}
					break;
				}
				
				case BtnLineAction.Phone:
				{
					// With no game running, Confirm opens the phone main screen and the line is
					// highlighted on phone. During a game, RightClick instead asks to leave the
					// game, and nothing is highlighted.
					if (VarG.gameMode == GameMode.None)
					{
						if (blAction == BtnLineStatus.Confirm)
						{
							mbtoReturn = MenuBaseModes.phoneMain;
						}
						else
						{
							_b.ValueReplacer(blAction, "shutdown", " ", true, true,
								"StopDecryptage", null, true, null, true, false);
							_b.SetSelected(currentMenuMode == MenuBaseModes.phone);
						}
					}
					else if (blAction == BtnLineStatus.RightClick)
					{
						PopupManager.ShowPopup(TypePopup.leaveGameConfirm, null, null);
					}
					else
					{
						_b.ValueReplacer(blAction, "en-US", "HideSocial called", true, true,
							"_BaseColor", null, false, null, false, false);
					}
					break;
				}
				
				case BtnLineAction.Continue:
				{
					// Confirm closes all popups. No mode is returned, so the menu state is left to
					// whatever closing them does.
					if (blAction == BtnLineStatus.Confirm)
					{
						PopupManager.CloseAll(null, null);
					}
					else
					{
						_b.ValueReplacer(blAction, "Sequences/WatchingMatchSequence", "tours", false, true,
							"notEnoughEnergy", null, false, null, true, false);
					}
					break;
				}
				
				case BtnLineAction.Load:
				{
					if (blAction == BtnLineStatus.Init)
					{
						// Example: with gameMode CustomGame, Init returns loadCustomGame. Every
						// other game mode returns loadStory.
						mbtoReturn = VarG.gameMode == GameMode.CustomGame ? MenuBaseModes.loadCustomGame : MenuBaseModes.loadStory;
					}
					else
					{
						_b.ValueReplacer(blAction, "EmbarquementCadre_Fill", "AndKillLocation", true, false,
							"noMethod", null, true, null, false, false);
						// This is true only when currentMenuMode is loadSlots.
						_b.SetSelected(currentMenuMode != MenuBaseModes.loadMenu && currentMenuMode == MenuBaseModes.loadSlots);
					}
					break;
				}
				
				case BtnLineAction.Achievements:
				{
					if (blAction == BtnLineStatus.Enter)
					{
						mbtoReturn = MenuBaseModes.achievements;
					}
					else
					{
						_b.ValueReplacer(blAction, "", "\n...", false, false,
							"EmbarquementCadre_Disabled", null, true, null, true, true);
					}
					break;
				}
				
				case BtnLineAction.Quit:
				{
					// Init only opens the confirmation. QuitGame runs solely as the popup's
					// confirm callback.
					if (blAction == BtnLineStatus.Init)
					{
						PopupManager.ShowCancelableAction(TypePopup.quitIFSCLConfirm, "[X]", QuitGame, null);
					}
					else
					{
						_b.SetContent(blAction, "rk_mapReconZone_", "SkidFenleren_06", true, true,
							"gnatwren", null, false, null, false, false);
					}
					break;
				}
				
				case BtnLineAction.Help:
				{
					if (blAction == BtnLineStatus.Confirm)
					{
						PopupManager.ShowCancelableAction(TypePopup.help, "", null, null);
					}
					else
					{
						_b.ValueReplacer(blAction, "materCodeFrontiere", "try execute/close transfer protocols", false, true,
							"podOccupied", null, true, null, false, false);
					}
					break;
				}
				
				case BtnLineAction.Changelog:
				{
					// RightRelease shows the loading screen and then opens the changelog. Other
					// statuses build the label by concatenating a prefix, VarG.buildNumber and a
					// suffix.
					if (blAction == BtnLineStatus.RightRelease)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.FullLoad();
						MenuBase.OpenChangelog("");
					}
					else
					{
						string versionLabel = "annulerV";
						_b.ValueReplacer(blAction, "", string.Concat(versionLabel, VarG.buildNumber, "SIGMA"), true, false,
							"GetTerritoireReseau", null, true, null, true, true);
					}
					break;
				}
				
				case BtnLineAction.Patreon:
				{
					#region leftRelease
					// Init shows the loading screen and leaves fullscreen. It then opens one of
					// two URLs: the first when the language setting's index is 0, the second for
					// any other index.
					if (blAction == BtnLineStatus.Init)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.FullLoad();

						Debug.Log("link");
						Screen.fullScreen = false;
						
						if (IFSCL.Save.SavedSettingsOptions.langageID.currentValue == 0)
							UnityEngine.Application.OpenURL("Mmater");
						else
							UnityEngine.Application.OpenURL("william");
					}
					else
					{
						_b.ValueReplacer(blAction,
							"evirt", " ",
							false, true, "carteScan REMOVE DEVIRT LIST ",
							null, true, null, true, true
						);
					}
					#endregion
					break;
				}
				
				case BtnLineAction.Agenda:
				{
					// Only RightRelease does anything here, launching the agenda. Other statuses
					// neither redraw the label nor return a mode.
					if (blAction == BtnLineStatus.RightRelease)
					{
						AgendaDisplay.instance.TryLaunch();
					}
					break;
				}
			}
			#endregion
			// The result is none unless the matching branch received its trigger status.
			return mbtoReturn;
        }
        
	}
}
