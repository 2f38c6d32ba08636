/*
 * Handles one event on a menu button in two stages. First, if the button, its bt and that bt's
 * interactable flag all allow it, a feedback sound is played, chosen from the button's own enm.
 * Then, for any non-null button, the action is dispatched: the button's enm, or _enmForced when
 * that is not IdBased. Depending on the event status, the action either runs an effect, picks a
 * new MenuBaseModes to return, or rewrites the button's text through its Set* methods. The result
 * stays main except for specific action and status pairs. Branches read shared static state such
 * as MenuBase.isPauseMenu, VarG.gameMode, VarG.langage, the SavedSettingsOptions entries and
 * Screen.fullScreen.
 */
using IFSCL;
using IFSCL.Save;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
	public partial class MenuButtonAction
	{
		/// <summary>
		/// blAction is the kind of event being processed, and most cases split on it between doing
		/// something and refreshing the label. currentMenuMode is only compared to mark, highlight
		/// or select the button. _enmForced replaces the button's enm in the dispatch unless it is
		/// IdBased, which is its default.
		/// </summary>
		public static MenuBaseModes ProcessAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
		{
			// main is what the caller gets for every status and action pair below that does not
			// set a mode, including the early return for a null button.
			MenuBaseModes result = MenuBaseModes.main;
			// Sound is gated on interactability, but the dispatch below is not. A non-interactable
			// button still has its label refreshed or its action run, just silently.
			if (_b != null && _b.bt != null && _b.bt.interactable)
			{
				if (blAction == BtnLineStatus.Click)
				{
					// The sound is keyed on _b.enm, never on _enmForced. With _enmForced =
					// Fullscreen on a button whose enm is Back, the option-select sound plays but
					// the Fullscreen branch runs.
					switch (_b.enm)
					{
					case BtnLineAction.Inventory:
					case BtnLineAction.Quit:
					case BtnLineAction.Agenda:
						BanqueSonore.PlayOneShot_Tab(BanqueSonore.instance.data.menuBtnTab);
						break;
					case BtnLineAction.Options:
						// Inside the pause menu the Options button reuses the tab sound, played
						// through the menu channel rather than the tab channel used just above.
						if (MenuBasePause.pauseInstance)
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						}
						else
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						}
						break;
					case BtnLineAction.CustomGameStart:
					case BtnLineAction.CustomGameLoad:
					case BtnLineAction.CustomGameSave:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
						break;
					// IdBased and the option-style actions share the option channel and its select
					// sound. Any enm not listed in these cases falls to the default menu select
					// sound.
					case BtnLineAction.IdBased:
					case BtnLineAction.Difficulty:
					case BtnLineAction.WaitMode:
					case BtnLineAction.Back:
					case BtnLineAction.MusicVolume:
					case BtnLineAction.SoundVolume:
						BanqueSonore.PlayOneShot_Option(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;
					default:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
						break;
					}
				}
				else if (blAction == BtnLineStatus.RightClick)
				{
					// A right click plays the decrease sound whatever the button's enm is. Any
					// other status but Click plays nothing.
					BanqueSonore.PlayOneShot_Option(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
			}
			// The sound block above already tolerated null, so this check only protects the
			// dispatch, which dereferences _b right away.
			if (_b == null)
			{
				return result;
			}
			BtnLineAction action = _b.enm;
			// Only a non-IdBased value counts as forced, so IdBased cannot be forced in. It is
			// reached only through a button whose own enm is IdBased.
			if (_enmForced != BtnLineAction.IdBased)
			{
				action = _enmForced;
			}
			switch (action)
			{
			case BtnLineAction.Fullscreen:
				// Only Click toggles the display mode. Every other status just rewrites the label
				// to match the current Screen.fullScreen state.
				if (blAction == BtnLineStatus.Click)
				{
					if (Screen.fullScreen)
					{
						Debug.Log("dejaScan");
						Screen.fullScreen = false;
						_b.SetLabel(blAction, "fd", MSG.GetWord("CHANGE LEVEL upDown=> "), true, false, ": {0:000}", null, false, null, true, false);
					}
					else
					{
						Screen.fullScreen = true;
						_b.SetCaption(blAction, "locate", MSG.GetWord("MONTE SUR"), false, false, "holdBy", null, true, null, true, true);
					}
				}
				else if (Screen.fullScreen)
				{
					_b.SetCaption(blAction, "CharacterMoverTrigger 'moveTo' ", MSG.GetWord("RightShift"), false, true, "LyokoGuidePrefab", null, false, null, false, true);
				}
				else
				{
					_b.SetText(blAction, " is NULL", MSG.GetWord("vCam_shotEnd"), true, true, "whydah", null, false, null, false, true);
				}
				break;
			case BtnLineAction.QuitGame:
				// Only the Exit status makes this button ask the caller to quit. Any other status
				// only refreshes its content.
				if (blAction == BtnLineStatus.Exit)
				{
					result = MenuBaseModes.quit;
				}
				else
				{
					_b.SetContent(blAction, "monitor", "SetRawImageTexture not implemented for ", false, false, "ProcessZoomStack_Newstep | zoomStack.Count:", null, true, null, true, true);
				}
				break;
			case BtnLineAction.ShuffleOptions:
				if (blAction == BtnLineStatus.Validate)
				{
					result = MenuBaseModes.shuffleOptions;
				}
				else
				{
					_b.SetLine(blAction, "megatank", "| HasReceivedClickToStart: ", false, true, "", null, false, null, true, true);
				}
				break;
			case BtnLineAction.StoryCarthage:
				// StoryCarthage and ShuffleOptions follow the same pattern. Validate returns a
				// mode and any other status refreshes the label.
				if (blAction == BtnLineStatus.Validate)
				{
					result = MenuBaseModes.storyCarthage;
				}
				else
				{
					_b.SetCaption(blAction, "", "demater", false, false, " | facteurOmbreY ", null, false, null, true, true);
				}
				break;
			case BtnLineAction.IdBased:
				// Reached only when nothing was forced and the button's own enm is IdBased. Submit
				// then opens the options mode.
				if (blAction == BtnLineStatus.Submit)
				{
					result = MenuBaseModes.options;
				}
				else
				{
					_b.SetEntry(blAction, "orderTowerAtk", "navskidVmap_Disappear", true, true, "hyperscan", null, false, null, false, false);
				}
				break;
			case BtnLineAction.DisplayConfig:
				if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.displayConfigPause;
				}
				else
				{
					_b.SetTitle(blAction, "$", "DC is null", false, false, "incorrectValue", null, false, null, true, false);
				}
				break;
			case BtnLineAction.ReturnToMenu:
				// Outside the pause menu this button never acts and only sets its content. Inside
				// it, Activate asks for confirmation first.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Activate)
					{
						// The lambda captures _b and blAction, so OnReturnToMenuConfirmed runs
						// later, only if the popup is confirmed, with the Activate status still
						// attached.
						PopupManager.DisplayConfirm(TypePopup.disclaimer, "", new PopupManager.PopupAction(() => OnReturnToMenuConfirmed(_b, blAction)), null);
					}
					else
					{
						SetPauseReturnContent(_b, blAction);
					}
				}
				else
				{
					SetReturnContent(_b, blAction);
				}
				break;
			case BtnLineAction.BattleTimerSpeed:
				// The value is read after SetOptionValue has been called, so any change that call
				// makes to currentValue is what picks the label. A value outside 0 to 3 matches no
				// case and leaves only what SetOptionValue wrote.
				_b.SetOptionValue(blAction, SavedSettingsOptions.battleTimerSpeed, false, false, true, true, null, false, true);
				// The option's nom is read once and used as the key for whichever of the four
				// sub-cases is picked.
				string nom = SavedSettingsOptions.battleTimerSpeed.nom;
				switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
				{
				case 0:
					// Each sub-case picks between two label forms by comparing the current
					// language string, so the label depends on both the option value and
					// VarG.langage.
					if (VarG.langage == "targetCoordScrambled")
					{
						_b.SetLabel(blAction, nom, MSG.GetSentence("compilationInProgress"), true, true, "propulsionEnabled", null, true, null, false, false);
					}
					else
					{
						_b.SetText(blAction, nom, MSG.GetWord("petrochimical"), true, false, "tryOpening tower for journal decrypt unhandled. tower=NULL", null, true, null, false, false);
					}
					break;
				case 1:
					if (VarG.langage == "BitmapContent/Spritesheet/challengesIcon")
					{
						_b.SetCaption(blAction, nom, MSG.GetWord("{0:0000}"), false, true, "STOPLOOK - cannot find lookActor: ", null, true, null, true, false);
					}
					else
					{
						_b.SetContent(blAction, nom, MSG.GetWord("\n"), true, false, " ", null, true, null, true, false);
					}
					break;
				case 2:
					if (VarG.langage == "_ScanLineTex")
					{
						_b.SetLine(blAction, nom, MSG.GetWord(" // "), true, true, "", null, true, null, true, true);
					}
					else
					{
						_b.SetLine(blAction, nom, MSG.GetWord(""), true, false, "_vmap", null, false, null, true, false);
					}
					break;
				case 3:
					if (VarG.langage == "")
					{
						_b.SetInfo(blAction, nom, MSG.GetWord(""), true, false, "[", null, true, null, false, true);
					}
					else
					{
						_b.SetCaption(blAction, nom, MSG.GetSentence("navskidR"), true, false, "playableAsset ", null, true, null, true, false);
					}
					break;
				}
				break;
			case BtnLineAction.ParenthesisMode:
				_b.SetOptionToggle(blAction, SavedSettingsOptions.parenthesisMode, true, false, true, false, null, false, true);
				// Only values 0 and 1 get an extra label here. Any other value leaves the button
				// as SetOptionToggle set it.
				switch (SavedSettingsOptions.parenthesisMode.currentValue)
				{
				case 0:
					_b.SetLine(blAction, "PV inferior to 0", MSG.GetSentence("COLORVARIATION2_NIGHT"), true, true, "no issueFix found to apply", null, false, null, false, false);
					break;
				case 1:
					_b.SetText(blAction, "tourZoneVirt", MSG.GetWord(""), false, true, "\n", null, false, null, true, true);
					break;
				}
				break;
			case BtnLineAction.CamShakeElevator:
				_b.SetOptionSlider(blAction, SavedSettingsOptions.camShakeElevator, true, true, true, false, null, true, true);
				// Same pattern as the toggle above: the slider call first, then a label for values
				// 0 or 1 only.
				switch (SavedSettingsOptions.camShakeElevator.currentValue)
				{
				case 0:
					_b.SetContent(blAction, "will reposition lyoko-bound-aelita", MSG.GetWord("transition"), true, false, "analysis_bugEarthCode_repair", null, true, null, false, true);
					break;
				case 1:
					_b.SetHint(blAction, ": <color=white>", MSG.GetSentence("IFSCL"), false, true, "replikaMonsterSpot", null, false, null, true, false);
					break;
				}
				break;
			case BtnLineAction.ReadmePausesGame:
				_b.SetOptionSwitch(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, true, false, true, null, true, false);
				// The readme option has two labelled states, 0 and 1, handled after the switch
				// call.
				switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
				{
				case 0:
					_b.SetInfo(blAction, " -", MSG.GetWord("\n"), false, false, "\n", null, true, null, true, true);
					break;
				case 1:
					_b.SetContent(blAction, "BDD/LocDisplayableList_DB", MSG.GetWord("#255D74"), false, true, "Clearing CutscenePlayer Director", null, true, null, true, false);
					break;
				}
				break;
			case BtnLineAction.CustomGameTooltips:
				_b.SetOptionSwitch(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, true, true, true, null, false, false);
				// The tooltip option follows the same two-state labelling, keyed on
				// customGameTooltipsEnabled after its switch call.
				switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
				{
				case 0:
					_b.SetLine(blAction, "  failed to load.", MSG.GetSentence("software"), false, true, "(", null, false, null, true, false);
					break;
				case 1:
					_b.SetLabel(blAction, "...OK", MSG.GetWord("vanga"), false, true, " : ", null, true, null, false, false);
					break;
				}
				break;
			case BtnLineAction.DifficultyLevel:
				_b.SetOptionChoice(blAction, SavedSettingsOptions.difficultyLevel, true, true, true, false, null, true, true);
				// The label is chosen from DifficultyManager.GetDifficultyLevel(), not from
				// difficultyLevel.currentValue, so the two sources decide different steps. Level 1
				// also depends on the language, and a level outside 0 to 2 gets no extra label.
				switch (DifficultyManager.GetDifficultyLevel())
				{
				case 0:
					_b.SetContent(blAction, "[ICON_LOCPIN] ", MSG.GetSentence("gris"), false, true, "obj_", null, true, null, false, true);
					break;
				case 1:
					if (VarG.langage == "found object to center ")
					{
						_b.SetContent(blAction, "", MSG.GetSentence("blocConduitPar"), false, false, "tiredPeriod", null, false, null, false, false);
					}
					else
					{
						_b.SetEntry(blAction, "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn", MSG.GetSentence("(Overriden)"), true, true, " to apply", null, false, null, true, true);
					}
					break;
				case 2:
					_b.SetEntry(blAction, "FOUND ", MSG.GetSentence("--"), true, false, "Turn to lock without pointer", null, true, null, false, false);
					break;
				}
				break;
			case BtnLineAction.ScreenshotFolder:
				if (blAction == BtnLineStatus.Click)
				{
					// The brief loading screen is shown before fullscreen is dropped and the
					// folder is opened with OpenURL.
					SystemWorldCanvas.instance.quickLoadingScreen.ShowBrief();
					Debug.Log("tour_control_SansAelita");
					// Fullscreen is left before the folder is opened, as Website does before
					// opening its URL.
					Screen.fullScreen = false;
					// Directory.CreateDirectory also builds any missing parent folders, so the
					// path handed to OpenURL exists afterwards.
					if (!Directory.Exists(VarG.screenshotPath))
					{
						Directory.CreateDirectory(VarG.screenshotPath);
					}
					Application.OpenURL(VarG.screenshotPath);
				}
				else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
				{
					_b.SetText(blAction, "no hub found at all", "crd", true, false, "Elevator_boxTrapOpening - sub Side OPEN ", null, true, null, true, false);
				}
				else
				{
					_b.SetEntry(blAction, "", "n", false, false, "presetName", null, false, null, true, true);
				}
				break;
			case BtnLineAction.PrivacyPolicy:
				// In the pause menu this case does nothing at all, so the button keeps whatever
				// text it already had.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Submit)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.Show();
						// The fetch is asynchronous. The outcome reaches MenuBase.OnDPSuccess or
						// OnDPFailure later, after this method has already returned main.
						DataPrivacy.FetchPrivacyUrl(new Action<string>(MenuBase.OnDPSuccess), new Action<string>(MenuBase.OnDPFailure));
					}
					else
					{
						_b.SetHint(blAction, "navskid", " SHIELD | ", true, true, "pod_", null, true, null, false, true);
					}
				}
				break;
			case BtnLineAction.Disclaimer:
				// Disclaimer and Unlocks, like PrivacyPolicy, act only outside the pause menu.
				// They show a popup on their trigger status and a label otherwise.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Submit)
					{
						PopupManager.DisplayWarning(TypePopup.noticeWarning, " HasWalkablePathUnderneath so TryEnableAI", null, null);
					}
					else
					{
						_b.SetEntry(blAction, "{0}: {1}%", "-/", true, true, "CarteJeuFond_translated", null, false, null, true, true);
					}
				}
				break;
			case BtnLineAction.Unlocks:
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Exit)
					{
						PopupManager.DisplayInfo(TypePopup.unlockInStoryMode, " on ", null, null);
					}
					else
					{
						_b.SetTitle(blAction, "TP IN MAZE", "CameraBrain", false, false, " failed to load.", null, true, null, false, true);
					}
				}
				break;
			case BtnLineAction.SaveSlots:
				// This is the reverse of the cases above: save slots are handled only in the pause
				// menu and are ignored elsewhere.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Click)
					{
						PopupManager.DisplaySaveSlots(null, null);
					}
					else
					{
						_b.SetText(blAction, "CORNUT", "lineBeingEdited", false, false, "carthage", null, false, null, true, true);
					}
				}
				break;
			case BtnLineAction.CurrentObjective:
				// The objective title is written only for the None status and only while an
				// objective list is active. Otherwise the button is left untouched.
				if (blAction == BtnLineStatus.None && GameObjectiveList.GetActive() != null)
				{
					_b.SetEntry(blAction, MSG.GetSentence("indispoVersion") + VarG.twoPoints + GameObjectiveList.GetCurrentObjective().objectiveRef.GetTitle(), " already existing, no need for notif", true, true, "_OverallShadowColor", null, true, null, true, true);
				}
				break;
			case BtnLineAction.RedTokens:
				// Validate asks the caller for the red-token skip confirmation mode.
				if (blAction == BtnLineStatus.Validate)
				{
					result = MenuBaseModes.confirmRedTokensSkip;
				}
				else
				{
					_b.SetLine(blAction, "open", "i", true, true, "VolumeFenetresOverall", null, false, null, true, true);
					// The button is marked current only while the menu is in gameModeChoice.
					_b.SetCurrentMode(currentMenuMode == MenuBaseModes.gameModeChoice);
					// On any status but Validate, this button is kept active right after its
					// label and current mode are set.
					_b.gameObject.SetActive(true);
				}
				break;
			case BtnLineAction.Settings:
				if (blAction == BtnLineStatus.Exit)
				{
					result = MenuBaseModes.options;
				}
				else
				{
					_b.SetLabel(blAction, "orange", "Sprite/Default", false, false, " /// ", null, true, null, true, true);
					// The options highlight applies only in the pause menu. Outside it the label
					// is set without any highlight.
					if (MenuBase.isPauseMenu)
					{
						_b.HighlightIfCurrent(currentMenuMode == MenuBaseModes.options);
					}
				}
				break;
			case BtnLineAction.Graphics:
				if (blAction == BtnLineStatus.Click)
				{
					// Click switches to the display mode, and other statuses mark the button while
					// the options mode is current.
					result = MenuBaseModes.display;
				}
				else
				{
					_b.SetContent(blAction, "$EMPLOYEES_ONSITE", "couldn't find programCode of type ", true, false, "<color=#ECDA73>", null, false, null, true, true);
					_b.MarkIfCurrent(currentMenuMode == MenuBaseModes.options);
				}
				break;
			case BtnLineAction.BackToMenu:
				// BackToMenu and ExitGame return confirmation modes rather than acting directly,
				// so the caller decides what happens next.
				if (blAction == BtnLineStatus.Exit)
				{
					result = MenuBaseModes.confirmBackToMenu;
				}
				else
				{
					_b.SetText(blAction, "", "key-in", false, false, "OnLoadingScreen_SceneUnloaded ", null, true, null, false, false);
					_b.HighlightIfCurrent(currentMenuMode == MenuBaseModes.cutsceneForReplay);
				}
				break;
			case BtnLineAction.ExitGame:
				if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.confirmQuit;
				}
				else
				{
					_b.SetContent(blAction, "replikaMonsterSpot", "NOTFOUND", true, true, "UpdateVmapModel_Colors | colorBeingChanged=", null, true, null, false, true);
					_b.MarkIfCurrent(currentMenuMode == MenuBaseModes.customGameConfig_xana);
				}
				break;
			case BtnLineAction.Controls:
				// The controls mode is reached by right click here, not by a left click or
				// Validate.
				if (blAction == BtnLineStatus.RightClick)
				{
					result = MenuBaseModes.controls;
				}
				else
				{
					_b.SetLine(blAction, "deactivated", "", false, false, "RestoreFenetres to ", null, false, null, true, false);
					_b.SelectIfCurrent(currentMenuMode == MenuBaseModes.displayBack);
				}
				break;
			case BtnLineAction.PupitrePC:
				// With no game mode set, Init asks for the quit confirmation mode. During a game,
				// LeftClick opens the profile reset popup instead and no mode is returned.
				if (VarG.gameMode == GameMode.None)
				{
					if (blAction == BtnLineStatus.Init)
					{
						result = MenuBaseModes.confirmPupitrePCQuit;
					}
					else
					{
						_b.SetEntry(blAction, "SWITCH PUPITRE CAM NONE", "localImpo", true, false, "disable ChuteBlipFX from parent ", null, false, null, false, false);
						_b.HighlightIfCurrent(currentMenuMode == MenuBaseModes.credits);
					}
				}
				else if (blAction == BtnLineStatus.LeftClick)
				{
					PopupManager.DisplayPopup(TypePopup.resetProfileConfirm, null, null);
				}
				else
				{
					_b.SetCaption(blAction, "fdBeingLoaded", "moveToTower_", false, true, "isHub", null, false, null, false, false);
				}
				break;
			case BtnLineAction.Profiles:
				// LeftClick opens the profiles popup directly. The returned mode stays main.
				if (blAction == BtnLineStatus.LeftClick)
				{
					PopupManager.DisplayProfiles(null, null);
				}
				else
				{
					_b.SetInfo(blAction, "REMOVE DEVIRT LIST ", "pink", true, true, "createProfileForCycleX", null, false, null, true, false);
				}
				break;
			case BtnLineAction.CustomGame:
				if (blAction == BtnLineStatus.Validate)
				{
					// The config mode follows the running game mode. X_Earth leads to the xana
					// config, and any other mode, None included, leads to the lyoko config.
					result = ((VarG.gameMode == GameMode.X_Earth) ? MenuBaseModes.customGameConfig_xana : MenuBaseModes.customGameConfig_lyoko);
				}
				else
				{
					_b.SetInfo(blAction, "save submits ", "Task_LOAD - List ShopFile", false, true, "emplacements", null, true, null, false, true);
					// The button is marked current only when the menu is in
					// customGameConfig_summary and that mode is not cutscenes.
					_b.SetCurrent(currentMenuMode != MenuBaseModes.cutscenes && currentMenuMode == MenuBaseModes.customGameConfig_summary);
				}
				break;
			case BtnLineAction.Credits:
				if (blAction == BtnLineStatus.Enter)
				{
					result = MenuBaseModes.confirmCreditsSkip;
				}
				else
				{
					_b.SetNote(blAction, "'", " was transitioning ", true, false, "couldn't load laptop pos", null, false, null, false, true);
				}
				break;
			case BtnLineAction.FullVersion:
				if (blAction == BtnLineStatus.Validate)
				{
					// OnFullVersionConfirmed runs only if the popup's choice is confirmed, and no
					// mode is returned here.
					PopupManager.DisplayChoice(TypePopup.indispoVersion, "GetPosition not yet supported for this type of item", new PopupManager.PopupAction(OnFullVersionConfirmed), null);
				}
				else
				{
					_b.SetEntry(blAction, "transfimpo", " error getting battle guide ", true, true, "Ch91", null, true, null, false, false);
				}
				break;
			case BtnLineAction.Core:
				if (blAction == BtnLineStatus.Activate)
				{
					PopupManager.DisplayMessage(TypePopup.coreInfo, "core", null, null);
				}
				else
				{
					_b.SetCaption(blAction, "object not found", "", false, false, "lineSelection", null, false, null, false, false);
				}
				break;
			case BtnLineAction.Version:
				if (blAction == BtnLineStatus.LeftClick)
				{
					// The loading screen is shown before the language switches to "fr", since the
					// change happens on this LeftClick.
					SystemWorldCanvas.instance.quickLoadingScreen.ShowAndWait();
					MenuBase.ChangeLanguage("fr");
				}
				else
				{
					// The label includes VarG.buildNumber, so it follows whatever build number is
					// set at run time.
					_b.SetInfo(blAction, " ", "Ƶ" + "Set Binding with track " + VarG.buildNumber + "skidHasNoPreviousDockedTower", false, true, "dLight_dawnRain", null, true, null, false, false);
				}
				break;
			case BtnLineAction.Website:
				if (blAction == BtnLineStatus.Submit)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.Show();
					Debug.Log("Trying to overwrite current displayables that are already awaken from loaded SaveGame");
					Screen.fullScreen = false;
					// A langageID of 1 opens the first address. Any other value, including ones
					// beyond the known languages, opens the second.
					if (SavedSettingsOptions.langageID.currentValue == 1)
					{
						Application.OpenURL("annexeCarteOpen");
					}
					else
					{
						Application.OpenURL("cloneMove");
					}
				}
				else
				{
					_b.SetContent(blAction, "\n[W1]simulation execution.............. TERMINATED", "open", false, false, "N", null, false, null, false, false);
				}
				break;
			case BtnLineAction.Calendar:
				// The calendar reacts only to Activate. Other statuses neither act nor refresh a
				// label here.
				if (blAction == BtnLineStatus.Activate)
				{
					AgendaDisplay.instance.TryLaunch();
				}
				break;
			}
			// Actions not handled by any case, and statuses that only refresh labels, return main
			// or the mode set above.
			return result;
		}
	}
}
