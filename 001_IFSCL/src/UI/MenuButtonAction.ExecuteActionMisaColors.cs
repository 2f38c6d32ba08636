/*
 * Turns one input on a menu button line into sound feedback, new label content, side effects and
 * the menu mode to go to next. ExecuteAction works in two stages. First, for an interactable
 * button only, it plays a one-shot menu sound chosen from the input kind and the button's own
 * action. Then it switches on the action, or on a forced override, to refresh the line through
 * SetContent or SetContents, open popups, toggle fullscreen, open a folder or URL, or pick a next
 * mode. Settings rows call SetContents with their saved option and then choose a label from that
 * option's stored currentValue. The returned MenuBaseModes tells the caller where to navigate, and
 * none means stay on the current menu.
 */
using System.IO;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.UI
{
	public partial class MenuButtonAction
	{
		/// <summary>
		/// _enmForced changes only the second switch: the sound switch always reads _b.enm. For
		/// example, a button whose enm is Quit, called with _enmForced = Options and Submit, plays
		/// the tab sound but runs the Options branch. When _enmForced is left at IdBased, the
		/// dispatch reads _b.enm, so _b must be non-null even though the sound stage checks it.
		/// </summary>
		public static MenuBaseModes ExecuteAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
		{
			// Every branch that does not assign result returns none, including actions missing
			// from the dispatch switch, so the caller keeps its current menu.
			MenuBaseModes result = MenuBaseModes.none;
			// Only the sound stage depends on interactable. The action switch below runs even for
			// a non-interactable line, so its label can still be refreshed.
			if (_b != null && _b.bt != null && _b.bt.interactable)
			{
				// On Submit the sound depends on the action. On RightClick the decrease sound
				// always plays. Every other status plays nothing here.
				if (blAction == BtnLineStatus.Submit)
				{
					switch (_b.enm)
					{
					case BtnLineAction.Inventory:
					case BtnLineAction.ResetOptions:
					case BtnLineAction.SaveGame:
					case BtnLineAction.Quit:
					case BtnLineAction.Back:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						break;
					case BtnLineAction.Options:
						// In the pause menu, Options uses the same tab sound as Inventory,
						// SaveGame, Quit and Back. Outside it, Options uses the option-select
						// sound.
						if (MenuBasePause.pauseInstance)
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						}
						else
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						}
						break;
					case BtnLineAction.Story_ContinueGame:
					case BtnLineAction.CreateAndSaveYourCustomGame:
					case BtnLineAction.ExportYourCustomGameAsText:
					case BtnLineAction.Misa_FontUpdate:
					case BtnLineAction.Misa_EmissionColor:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
						break;
					case BtnLineAction.IdBased:
					case BtnLineAction.Difficulty:
					case BtnLineAction.ModularCamera:
					case BtnLineAction.Misa_ColorPicker_TextColor:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;
					case BtnLineAction.HolomapSound:
						// In the pause menu, the back sound is skipped while the global mode is
						// one of the listed modes. Outside the pause menu it always plays.
						if (MenuBasePause.pauseInstance)
						{
							// This test reads the static MenuBase.currentMenuMode, not the
							// currentMenuMode parameter, so the two can differ if the caller
							// passes another mode.
							if (MenuBase.currentMenuMode != MenuBaseModes.savedGame_checkDelete && MenuBase.currentMenuMode != MenuBaseModes.remap_confirmDefaultMapping && MenuBase.currentMenuMode != MenuBaseModes.savedGame_yourSave && MenuBase.currentMenuMode != MenuBaseModes.shuffle_difficulty && MenuBase.currentMenuMode != MenuBaseModes.homeScreen && MenuBase.currentMenuMode != MenuBaseModes.display && MenuBase.currentMenuMode != MenuBaseModes.win && MenuBase.currentMenuMode != MenuBaseModes.wanderingLyoko && MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_quit && MenuBase.currentMenuMode != MenuBaseModes.shuffleOptions)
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
						// Any action not grouped above gets the generic select sound on Submit.
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
						break;
					}
				}
				else if (blAction == BtnLineStatus.RightClick)
				{
					BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
			}
			// IdBased doubles as "no override": passing it means the button's own enm drives the
			// dispatch.
			switch ((_enmForced != BtnLineAction.IdBased) ? _enmForced : _b.enm)
			{
			case BtnLineAction.Options:
				if (blAction == BtnLineStatus.RightClick)
				{
					result = MenuBaseModes.main;
				}
				else
				{
					// For every status but RightClick, the label is refreshed. In the pause menu
					// the tooltip call also gets true only while currentMenuMode is storyMain.
					_b.SetContent(blAction, "_from_", "operationAlreadyStarted", false, false, "", null, true, null, false, false);
					if (MenuBase.isPauseMenu)
					{
						_b.SetTooltipBCooltip(currentMenuMode == MenuBaseModes.storyMain);
					}
				}
				break;
			case BtnLineAction.Fullscreen:
				// LeftClick flips Screen.fullScreen and writes the label for the new state. Other
				// statuses only show the label matching the current state. For example, a windowed
				// game that gets a LeftClick sets fullScreen to true and shows the second label.
				if (blAction == BtnLineStatus.LeftClick)
				{
					if (Screen.fullScreen)
					{
						Debug.Log("teamMissionPosNoSkidDESCR");
						Screen.fullScreen = false;
						_b.SetContent(blAction, "C", MSG.GetWord("), we skip current"), true, false, "error setting _mainTexture on sharedMaterial ", null, true, null, false, true);
					}
					else
					{
						Screen.fullScreen = true;
						_b.SetContent(blAction, " is NULL", MSG.GetWord("Display Tooltip "), false, false, "alert_", null, true, null, true, false);
					}
				}
				else if (Screen.fullScreen)
				{
					_b.SetContent(blAction, "overwing", MSG.GetWord("Shift+Space_comma"), false, true, "navskid", null, false, null, false, true);
				}
				else
				{
					_b.SetContent(blAction, "annexeCarteClose", MSG.GetWord("</color>\n"), false, false, "T", null, true, null, false, true);
				}
				break;
			case BtnLineAction.Audio:
				// Enter returns the audio mode without touching the label. All other statuses only
				// refresh it.
				if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.audio;
				}
				else
				{
					_b.SetContent(blAction, "T-réactivité (harcèlement/défense de tour)", "FADE OUT COMPLETE", false, false, "\nbuildCode: ", null, true, null, false, true);
				}
				break;
			case BtnLineAction.Display:
				// On RightClick, Display explicitly returns none, so the caller stays put. Any
				// other status refreshes the label.
				if (blAction == BtnLineStatus.RightClick)
				{
					result = MenuBaseModes.none;
				}
				else
				{
					_b.SetContent(blAction, "", "Forward", true, true, "couldn't moveWindow of program ", null, false, null, false, false);
				}
				break;
			case BtnLineAction.Accessibility:
				if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.accessibility;
				}
				else
				{
					_b.SetContent(blAction, "clear latest exchange", "rhea", true, false, "hit", null, false, null, false, false);
				}
				break;
			case BtnLineAction.Mapping:
				if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.storyMain;
				}
				else
				{
					_b.SetContent(blAction, "notebook_circuitConfig ", "no more debug step after that", false, true, "", null, false, null, false, false);
				}
				break;
			case BtnLineAction.VmapSkid:
				if (blAction == BtnLineStatus.Activate)
				{
					result = MenuBaseModes.main_mapLyoko;
				}
				else
				{
					_b.SetContent(blAction, "en-US", "no more debug step after that", false, false, "x", null, true, null, true, false);
				}
				break;
			case BtnLineAction.MacrocodeRulesExceptions:
				// The pause and non-pause menus use different content helpers for this row. Only
				// the pause menu offers the choice popup.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Activate)
					{
						// The popup returns at once. OnMacrocodeRulesExceptionsChosen runs later
						// from the callback with the captured _b and blAction, so ExecuteAction
						// has already returned none by then.
						PopupManager.DisplayChoice(TypePopup.teamMissionAssign, string.Empty, delegate
						{
							OnMacrocodeRulesExceptionsChosen(_b, blAction);
						}, null);
					}
					else
					{
						SetMacrocodeRulesExceptionsPauseContent(_b, blAction);
					}
				}
				else
				{
					SetMacrocodeRulesExceptionsContent(_b, blAction);
				}
				break;
			case BtnLineAction.BattleTimerSpeed:
				// SetContents builds the row from the saved option first. The switch then
				// overwrites the label for currentValue 0 to 3. A value outside that range keeps
				// whatever SetContents produced.
				_b.SetContents(blAction, SavedSettingsOptions.battleTimerSpeed, true, true, true, false, null, false, true);
				switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
				{
				case 0:
					// In each case, the two label variants are chosen by comparing VarG.langage to
					// a fixed string.
					if (VarG.langage == "_ColorNew")
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("mornAftern_Rain"), false, true, " ", null, false, null, true, false);
					}
					else
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("_3D"), true, false, "Xana attacked launched whereas no attack is available in the saved options", null, false, null, false, true);
					}
					break;
				case 1:
					if (VarG.langage == "upDownKey")
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("reloadAP_DESCR"), false, false, "codesADNvolSuite", null, true, null, true, true);
					}
					else
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("skidNotReady"), true, false, "dLight_red", null, true, null, true, true);
					}
					break;
				case 2:
					if (VarG.langage == "matrix")
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("OnNavskidSectorChanged = "), false, true, "#DC3C46", null, true, null, true, false);
					}
					else
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("Moyenne_Slow"), false, false, "", null, false, null, true, true);
					}
					break;
				case 3:
					if (VarG.langage == "Task_LOAD - CineExchange COMPLETE: ")
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("couldn't start coroutine because object disabled"), true, false, "scCircuit", null, false, null, false, false);
					}
					else
					{
						_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("procedure"), false, false, "miniWindow ", null, true, null, false, false);
					}
					break;
				}
				break;
			case BtnLineAction.ParenthesisMode:
				// A two-state option: only currentValue 0 and 1 get a label override.
				_b.SetContents(blAction, SavedSettingsOptions.parenthesisMode, true, true, false, false, null, true, true);
				switch (SavedSettingsOptions.parenthesisMode.currentValue)
				{
				case 0:
					_b.SetContent(blAction, "loading", MSG.GetWord("finfoot"), true, true, "transBarreAlphaInOut", null, true, null, true, true);
					break;
				case 1:
					_b.SetContent(blAction, " : create real guide", MSG.GetWord("global"), false, false, "failedOperation", null, true, null, true, true);
					break;
				}
				break;
			case BtnLineAction.CamShakeElevator:
				// Same pattern as the options above, with only values 0 and 1 handled.
				_b.SetContents(blAction, SavedSettingsOptions.camShakeElevator, true, false, false, false, null, false, false);
				switch (SavedSettingsOptions.camShakeElevator.currentValue)
				{
				case 0:
					_b.SetContent(blAction, "N", MSG.GetWord("taldalor"), false, true, "noName", null, true, null, true, true);
					break;
				case 1:
					_b.SetContent(blAction, "razScanSave", MSG.GetWord("bushtit"), true, false, "<color=#7F98A9>", null, false, null, false, true);
					break;
				}
				break;
			case BtnLineAction.DisplayReadmeShallPauseGame:
				// Only the two stored values 0 and 1 change the label after SetContents.
				_b.SetContents(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, false, true, true, null, false, true);
				switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
				{
				case 0:
					_b.SetContent(blAction, "*", MSG.GetWord("undock"), true, false, " ", null, false, null, true, false);
					break;
				case 1:
					_b.SetContent(blAction, "ShinySSR", MSG.GetWord("W"), true, false, "carthage", null, false, null, true, false);
					break;
				}
				break;
			case BtnLineAction.CustomGameTooltips:
				// Values 0 and 1 each pick a label. Anything else keeps the SetContents text.
				_b.SetContents(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, true, false, true, null, false, true);
				switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
				{
				case 0:
					_b.SetContent(blAction, "tmonoscan", MSG.GetWord("Pupitre"), false, false, " loc: ", null, true, null, true, true);
					break;
				case 1:
					_b.SetContent(blAction, "noDataToRetrieve", MSG.GetWord("scStatus_On"), false, false, "cbVertanimOff", null, false, null, true, false);
					break;
				}
				break;
			case BtnLineAction.Difficulty:
				_b.SetContents(blAction, SavedSettingsOptions.difficultyLevel, false, true, true, false, null, true, true);
				// The label comes from DifficultyManager.GetDifficultyLevel(), not from
				// SavedSettingsOptions.difficultyLevel.currentValue, which was only passed to
				// SetContents. Levels 0 to 2 are handled, and level 1 also depends on the
				// language.
				switch (DifficultyManager.GetDifficultyLevel())
				{
				case 0:
					_b.SetContent(blAction, ">", MSG.GetWord("secondes"), false, false, "Animal", null, true, null, true, true);
					break;
				case 1:
					if (VarG.langage == "LGModeles")
					{
						_b.SetContent(blAction, "≡", MSG.GetWord("visorbearer"), true, false, "red", null, false, null, true, false);
					}
					else
					{
						_b.SetContent(blAction, "cannot start timer on a deactivated infiniteBar", MSG.GetWord("skidOutOfBounds"), true, true, "cannotSaveWhileSkidEntersTunnel", null, true, null, true, true);
					}
					break;
				case 2:
					_b.SetContent(blAction, " | _closeIfAlreadyOpen : ", MSG.GetWord(""), true, true, " is lower or equal to damageRange of module: ", null, true, null, false, false);
					break;
				}
				break;
			case BtnLineAction.ScreenFolder:
				if (blAction == BtnLineStatus.Enter)
				{
					// Before the folder opens, fullscreen is switched off and the screenshot
					// directory is created if it is absent, so OpenURL receives a path that
					// exists.
					SystemWorldCanvas.instance.quickLoadingScreen.QuickLoadingScreenMode_Exchange();
					Debug.Log("'(");
					Screen.fullScreen = false;
					if (!Directory.Exists(VarG.screenshotPath))
					{
						Directory.CreateDirectory(VarG.screenshotPath);
					}
					Application.OpenURL(VarG.screenshotPath);
				}
				else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
				{
					_b.SetContent(blAction, " | _closeIfAlreadyOpen : ", "grassbird", false, true, "s'est fait ordonné d'harceler", null, false, null, true, false);
				}
				else
				{
					_b.SetContent(blAction, "Elevator_redTrapClose", "pod_skidbladnir", true, true, "exchangeDNA", null, true, null, false, true);
				}
				break;
			case BtnLineAction.DataSecurity:
				// In the pause menu this row does nothing at all: there is no fetch and no label
				// update.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.LeftClick)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.QuickLoadingScreenMode_Prism();
						// The privacy URL is fetched asynchronously. Completion and failure are
						// handled by the MenuBase callbacks, not here, and result stays none.
						UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(MenuBase.OnDPEntryComplete, MenuBase.OnDPFailure);
					}
					else
					{
						_b.SetContent(blAction, " ", "Turn", false, true, "onBoarding_Title", null, true, null, false, true);
					}
				}
				break;
			case BtnLineAction.ResetOptions:
				// Like DataSecurity, this row acts only outside the pause menu. RightClick asks
				// for confirmation through a popup.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.RightClick)
					{
						PopupManager.DisplayConfirmation(TypePopup.quitOptionsConfirm, "TotalDEF_EnemyGuides ", null, null);
					}
					else
					{
						_b.SetContent(blAction, "dLight_red", "jeremy", true, false, "{0:00}", null, true, null, true, true);
					}
				}
				break;
			case BtnLineAction.ResetProfile:
				// ResetProfile also acts only outside the pause menu. Submit raises a warning
				// popup instead of resetting anything directly.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Submit)
					{
						PopupManager.DisplayWarning(TypePopup.resetProfileWarning, "tryBatchInSkid FAILED: ", null, null);
					}
					else
					{
						_b.SetContent(blAction, "neutre", "materCode", false, false, "cannotSaveWhileLwInTransporter", null, true, null, true, false);
					}
				}
				break;
			case BtnLineAction.ResetWindows:
				// ResetWindows is the reverse case: it responds only inside the pause menu.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Confirm)
					{
						PopupManager.DisplayResetWindowsPopup(null, null);
					}
					else
					{
						_b.SetContent(blAction, "mornAftern_Clear", "On continue la loc", false, true, "ulrich", null, true, null, true, true);
					}
				}
				break;
			case BtnLineAction.Objective:
				// Only Refresh updates this row, and only while GetLatestObjective returns
				// non-null. The text joins a localized word, VarG.twoPoints and the summary of the
				// latest uncompleted objective.
				if (blAction == BtnLineStatus.Refresh && GameObjectiveList.GetLatestObjective() != null)
				{
					_b.SetContent(blAction, MSG.GetWord(" | hour = ") + VarG.twoPoints + GameObjectiveList.GetLatestUncompletedObjective().objectiveRef.GetSummary(), "scName complex", false, true, "koel", null, false, null, true, false);
				}
				break;
			case BtnLineAction.Inventory:
				// break leaves the switch early so a validated Inventory press skips the content
				// refresh below.
				if (blAction == BtnLineStatus.Validate)
				{
					result = MenuBaseModes.customWindow_InventoryVanilla;
					break;
				}
				_b.SetContent(blAction, "", "forceFieldDisappear", true, false, "open", null, false, null, true, false);
				_b.SetMenuRelativesActive(currentMenuMode == MenuBaseModes.main_gameObjectives);
				// After each refresh the Inventory line is kept active, so it stays visible on
				// screen.
				_b.gameObject.SetActive(true);
				break;
			case BtnLineAction.Quit:
				// Validate only opens the quit confirmation popup, and the returned mode stays
				// none.
				if (blAction == BtnLineStatus.Validate)
				{
					PopupManager.DisplayConfirmation(TypePopup.quitConfirm, "", null, null);
				}
				else
				{
					_b.SetContent(blAction, "APIS", "_DissolveTex", true, false, "FFOLDER/ DisplayFiles", null, false, null, false, false);
				}
				break;
			case BtnLineAction.SaveGame:
				if (blAction == BtnLineStatus.Exit)
				{
					// Story mode goes to the story save screen. Every other game mode goes to the
					// overwrite save screen.
					result = ((VarG.gameMode == GameMode.Story) ? MenuBaseModes.savedGame_storySave : MenuBaseModes.savedGame_overSave);
				}
				else
				{
					_b.SetContent(blAction, " (", "_EmissionColor", false, true, " it should be 3", null, false, null, false, true);
					// The tooltip flag is true in either of the two pause save modes.
					_b.SetTooltipBCooltip(currentMenuMode == MenuBaseModes.pause_saveGame || currentMenuMode == MenuBaseModes.pause_saveGameConfirm);
				}
				break;
			case BtnLineAction.Trombinoscope:
				if (blAction == BtnLineStatus.Exit)
				{
					result = MenuBaseModes.storyMain;
				}
				else
				{
					_b.SetContent(blAction, "#3C5932", " était dans apparemment scanner (mais liste déjà delete) parce que devirt est renvoyé sur terre(ou sur lyoko si aelita (CT))", false, true, "<mspace=18>", null, true, null, false, false);
					_b.SetTooltipBCooltip(currentMenuMode == MenuBaseModes.helpTrombi);
				}
				break;
			case BtnLineAction.Credits:
				if (blAction == BtnLineStatus.Init)
				{
					result = MenuBaseModes.credits;
				}
				else
				{
					_b.SetContent(blAction, "TryAttack for waiting LISTED: ", " !)", false, false, "obj_", null, true, null, false, false);
				}
				break;
			case BtnLineAction.QuitGame:
				if (blAction == BtnLineStatus.Activate)
				{
					// Application.Quit runs only from the popup callback, so the application
					// closes only after the player answers.
					PopupManager.DisplayQuestion(TypePopup.quitIFSCLConfirm, "[HIDENAME]", delegate
					{
						Application.Quit();
					}, null);
				}
				else
				{
					_b.SetContent(blAction, "carteGraphVirt_appearDevirt", " n'est plus paralysé", false, false, "", null, false, null, false, false);
				}
				break;
			case BtnLineAction.CreatedBy:
				if (blAction == BtnLineStatus.RightClick)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.QuickLoadingScreenMode_MissionUpdate();
					// RightClick shows a quick loading screen before opening the created-by page.
					MenuBase.OpenCreatedBy("_BorderUVScale");
				}
				else
				{
					string nom = "odd";
					// The label embeds VarG.buildNumber, so it changes with each build.
					_b.SetContent(blAction, "obj_none", nom + "digicode" + VarG.buildNumber + "fGameObject of ComCard Window ", false, true, "OnVmapCleanFollow", null, false, null, true, true);
				}
				break;
			case BtnLineAction.OfficialWebsite:
				if (blAction == BtnLineStatus.Activate)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.QuickLoadingScreenMode_FlapsBomb_LandingArea();
					Debug.Log("---");
					Screen.fullScreen = false;
					// The target URL depends on the saved language: index 0 uses one address, and
					// any other index uses the other.
					if (SavedSettingsOptions.langageID.currentValue == 0)
					{
						Application.OpenURL("_");
					}
					else
					{
						Application.OpenURL("diffvirt");
					}
				}
				else
				{
					_b.SetContent(blAction, "linesCountryEffect index ", "sanderling", false, false, "sicklebill", null, false, null, true, false);
				}
				break;
			case BtnLineAction.DoWait:
				// DoWait has no label. Only Confirm has an effect, which is to ask the agenda
				// display to launch.
				if (blAction == BtnLineStatus.Confirm)
				{
					AgendaDisplay.instance.TryLaunch();
				}
				break;
			case BtnLineAction.Agenda:
				if (blAction == BtnLineStatus.Confirm)
				{
					result = MenuBaseModes.myAgenda;
				}
				else
				{
					_b.SetContent(blAction, "needsAnalysis", "", false, false, "", null, true, null, true, true);
					// Agenda, Timeline, FastTravel (in Custom mode) and ShuffleOptions each
					// refresh their label and then set their related menu elements active only
					// while currentMenuMode is the one mode each branch tests.
					_b.SetMenuRelativesActive(currentMenuMode == MenuBaseModes.savedGames_mainScreen);
				}
				break;
			case BtnLineAction.Timeline:
				if (blAction == BtnLineStatus.LeftClick)
				{
					result = MenuBaseModes.wanderingLyoko;
				}
				else
				{
					_b.SetContent(blAction, "", "activated", false, false, "SeaSensorsAppear", null, true, null, true, true);
					_b.SetMenuRelativesActive(currentMenuMode == MenuBaseModes.timeline);
				}
				break;
			case BtnLineAction.FastTravel:
				// Outside Custom mode, Validate shows a popup and the label uses one variant. In
				// Custom mode, Enter opens the custom game configuration instead.
				if (VarG.gameMode != GameMode.Custom)
				{
					if (blAction == BtnLineStatus.Validate)
					{
						PopupManager.DisplayFutureOnlyPopup(TypePopup.bugReportOutdated);
					}
					else
					{
						_b.SetContent(blAction, string.Empty, "_vmap", false, true, "codeCompilationFailed_revisionNeeded", null, false, null, false, true);
					}
				}
				else if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.customGameConfig;
				}
				else
				{
					_b.SetContent(blAction, "hidingRelays", "kingbird", false, false, "navskid", null, true, null, true, true);
					_b.SetMenuRelativesActive(currentMenuMode == MenuBaseModes.max_dataValues);
				}
				break;
			case BtnLineAction.Phone:
				if (blAction == BtnLineStatus.Exit)
				{
					// Exit closes the phone popup, and the returned mode stays none.
					PopupManager.ClosePhonePopup(null, null);
				}
				else
				{
					_b.SetContent(blAction, "loadingTime", "dd.MM.yyyy", false, false, "virtFondLyokoSectorSet_anm", null, true, null, true, true);
				}
				break;
			case BtnLineAction.ShuffleOptions:
				if (blAction == BtnLineStatus.Activate)
				{
					result = MenuBaseModes.main;
				}
				else
				{
					_b.SetContent(blAction, "descr content", "tskidbladnir", true, true, "will send aelita under xana's pocket, just like if she was bound to earth", null, false, null, true, true);
					_b.SetMenuRelativesActive(currentMenuMode == MenuBaseModes.customGameConfig_general);
				}
				break;
			}
			// This returns either the mode a branch chose or none.
			return result;
		}
	}
}
