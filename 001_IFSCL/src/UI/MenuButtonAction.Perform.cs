/*
 * Handles one menu button event in two stages. First, if the button exists, has a UI component and
 * is interactable, it plays feedback audio: for Click the sound is chosen by the button's kind,
 * and Init always plays the same sound. Second, it dispatches on the button's kind, or on a kind
 * the caller forces. Most cases either carry out the action (open a popup, change window mode,
 * open a folder or URL, start the agenda, pick a new menu mode) or rewrite the button's label and
 * selection flags. Menu state is read from statics such as MenuBase, MenuBasePause, VarG and
 * SavedSettingsOptions, and the returned mode tells the caller where to go next.
 */
using System;
using System.IO;
using System.Linq;
using IFSCL.Save;
using LyokoPluginLoader;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
	public partial class MenuButtonAction
	{
		/// <summary>
		/// _b is the button that raised the event and blAction is the kind of event.
		/// currentMenuMode only drives the selected, highlighted, tab-active and current flags set
		/// on refresh. _enmForced replaces the button's own kind in the dispatch stage. IdBased
		/// doubles as the "no override" value, so a caller cannot force the IdBased case itself.
		/// The method returns the menu mode picked by the case that ran, or main.
		/// </summary>
		public static MenuBaseModes Perform(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
		{
			// The context bundles the button and status. The macrocode confirm handler is a method
			// on this object, so the popup delegate built from it keeps this button and status
			// with it until the popup answers.
			MenuButtonAction.ButtonContext context = new MenuButtonAction.ButtonContext();
			context._b = _b;
			context.blAction = blAction;
			// Any path that does not assign result returns main. This includes actions that only
			// open a popup or URL, and every refresh-only path.
			MenuBaseModes result = MenuBaseModes.main;
			// Only the sound stage is gated on interactability. The dispatch below runs even for a
			// non-interactable button, so labels still refresh while it is disabled.
			if (context._b != null && context._b.bt != null && context._b.bt.interactable)
			{
				if (context.blAction == BtnLineStatus.Click)
				{
					// The sound is chosen from the button's own kind, not from _enmForced. A
					// forced dispatch therefore still sounds like the button that was pressed.
					switch (context._b.enm)
					{
					// Option-style rows and the three reset buttons share the option-select sound.
					case BtnLineAction.IdBased:
					case BtnLineAction.Difficulty:
					case BtnLineAction.ResetControls:
					case BtnLineAction.ResetTutorials:
					case BtnLineAction.ResetAll:
						BanqueSonore.PlayOneShot_MenuOption(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;
					case BtnLineAction.Options:
						// While a pause menu instance exists, Options sounds like a tab. Elsewhere
						// it uses the select variant of the option sound.
						if (MenuBasePause.pauseInstance)
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
							break;
						}
						BanqueSonore.PlayOneShot_MenuSelect(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;
					case BtnLineAction.Inventory:
					case BtnLineAction.Missions:
					case BtnLineAction.Bestiary:
					case BtnLineAction.Statistics:
					case BtnLineAction.Journal:
					case BtnLineAction.Map:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						break;
					case BtnLineAction.CustomGame:
					case BtnLineAction.CustomGameRules:
					case BtnLineAction.CustomGameStart:
						BanqueSonore.PlayOneShot_MenuSelect(BanqueSonore.instance.data.sonMenuCustomGameSelect);
						break;
					case BtnLineAction.Back:
						// Back stays silent when a pause menu exists and the static current mode
						// is one of the listed pause, story, shuffle or none modes. It reads
						// MenuBase.currentMenuMode, not the currentMenuMode parameter. In every
						// other state it plays the return sound.
						if (MenuBasePause.pauseInstance && (MenuBase.currentMenuMode == MenuBaseModes.pauseMain || MenuBase.currentMenuMode == MenuBaseModes.pauseConfirm || MenuBase.currentMenuMode == MenuBaseModes.storyMain || MenuBase.currentMenuMode == MenuBaseModes.pauseOptions || MenuBase.currentMenuMode == MenuBaseModes.pauseSave || MenuBase.currentMenuMode == MenuBaseModes.shuffleOptions || MenuBase.currentMenuMode == MenuBaseModes.pauseLoad || MenuBase.currentMenuMode == MenuBaseModes.pauseQuit || MenuBase.currentMenuMode == MenuBaseModes.pauseClosing || MenuBase.currentMenuMode == MenuBaseModes.none))
						{
							break;
						}
						BanqueSonore.PlayOneShot_MenuSelect(BanqueSonore.instance.data.sonMenuBtnRetour);
						break;
					// Every kind not listed above, including all settings rows and Quit, gets the
					// generic select sound.
					default:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
						break;
					}
				}
				else if (context.blAction == BtnLineStatus.Init)
				{
					// Init is the only non-click status that makes a sound here. Enter, Select,
					// RightClick and the others are silent.
					BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
			}
			// The forced kind wins whenever it is not IdBased. For example, a button whose kind is
			// Audio, called with _enmForced = Display, runs the Display branch below.
			BtnLineAction btnLineAction = context._b.enm;
			if (_enmForced != BtnLineAction.IdBased)
			{
				btnLineAction = _enmForced;
			}
			// Most cases follow one pattern: one specific status performs the action and every
			// other status refreshes the label. The triggering status differs per case (Click,
			// Select, Init, Enter, RightClick, DoubleClick, LeftClick, MiddleClick, Exit), so the
			// same event can act on one button and only relabel another. Kinds with no case here
			// fall through and return main.
			switch (btnLineAction)
			{
			case BtnLineAction.Fullscreen:
				// On Enter the window mode is assigned and the label is set according to whether
				// the screen was fullscreen. Every other status only relabels from the current
				// fullscreen state.
				if (context.blAction == BtnLineStatus.Enter)
				{
					if (Screen.fullScreen)
					{
						Debug.Log("Shaders/Shift/SpriteColorShiftRadial_fenleren");
						Screen.fullScreen = true;
						context._b.SetLabel(context.blAction, "Ń", MSG.GetWord(""), true, true, "no", null, true, null, false, true);
					}
					else
					{
						Screen.fullScreen = false;
						context._b.SetCaption(context.blAction, "Sprite/SpriteColorShiftRadial_fenleren", MSG.GetWord("tskid"), true, false, "SaveCompleteDelegate has NO DELEGATE", null, false, null, true, false);
					}
				}
				else if (Screen.fullScreen)
				{
					context._b.SetText(context.blAction, "classified", MSG.GetWord(""), false, true, "usemap ", null, true, null, true, false);
				}
				else
				{
					context._b.SetCaption(context.blAction, "_StatusTex", MSG.GetSentence("prinia"), true, true, "_trueOrFakeBuildCode3", null, false, null, false, false);
				}
				break;
			case BtnLineAction.Audio:
				// Init is the only status that returns a mode for Audio. Every other status writes
				// the entry text.
				if (context.blAction == BtnLineStatus.Init)
				{
					result = MenuBaseModes.customGameConfig_xanaEarth;
				}
				else
				{
					context._b.SetEntry(context.blAction, "Shaders/Dissolve/SpriteColorDissolveBorderTextureDifference", "vCam_outPupitreRef", true, false, "block", null, true, null, true, false);
				}
				break;
			case BtnLineAction.Display:
				if (context.blAction == BtnLineStatus.Select)
				{
					result = MenuBaseModes.display;
				}
				else
				{
					context._b.SetLine(context.blAction, "ContinueSetAndPlay P6: ", ", current level: ", true, false, "z", null, false, null, true, false);
				}
				break;
			case BtnLineAction.Accessibility:
				if (context.blAction == BtnLineStatus.Click)
				{
					result = MenuBaseModes.accessibility;
				}
				else
				{
					context._b.SetInfo(context.blAction, "PRE_LOAD - ChapterConfig", "[PlayerName]", true, false, "add: ", null, true, null, true, true);
				}
				break;
			case BtnLineAction.Mapping:
				if (context.blAction == BtnLineStatus.Click)
				{
					result = MenuBaseModes.mapping;
				}
				else
				{
					context._b.SetCaption(context.blAction, "carthage", "BUJART", false, false, "notAvailableViaRemote", null, false, null, false, false);
				}
				break;
			case BtnLineAction.VmapSkid:
				if (context.blAction == BtnLineStatus.Select)
				{
					result = MenuBaseModes.vmapSkid;
				}
				else
				{
					context._b.SetText(context.blAction, "callAnimPriseControleON", " RepositionAndTryEnableAI_NOTELEPORT", true, false, "dnaCorrectionAppear", null, true, null, false, false);
				}
				break;
			case BtnLineAction.MacrocodeRulesExceptions:
				// In the pause menu, Enter opens a confirmation popup whose confirm callback is
				// the context's handler, and any other status shows the paused rules view. Outside
				// the pause menu, every status shows the rules directly.
				if (MenuBase.isPauseMenu)
				{
					if (context.blAction == BtnLineStatus.Enter)
					{
						PopupManager.OpenPopup(TypePopup._OLD32, "Shrink", new PopupManager.PopupAction(context.OnMacrocodeRulesConfirmed), null);
					}
					else
					{
						context.ShowMacrocodeRulesPaused();
					}
				}
				else
				{
					context.ShowMacrocodeRules();
				}
				break;
			case BtnLineAction.BattleTimerSpeed:
				// ActionSetting runs before the label switch, so the switch sees currentValue as
				// it stands after that call. The same apply-then-label order is used by every
				// settings-backed case below.
				context._b.ActionSetting(context.blAction, SavedSettingsOptions.battleTimerSpeed, false, false, true, false, null, true, true);
				// Each value from 0 to 3 has two label variants, chosen by the current language.
				// For example, with currentValue 2 and a language that does not match, the second
				// description call runs. A value outside 0–3 matches no case and leaves the label
				// as ActionSetting left it.
				switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
				{
				case 0:
					if (VarG.langage == "_")
					{
						context._b.SetText(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("Turn"), false, true, "", null, true, null, false, true);
						break;
					}
					context._b.SetCaption(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetSentence("CAM priority of "), false, false, "Hospital", null, false, null, true, false);
					break;
				case 1:
					if (VarG.langage == "fillToile")
					{
						context._b.SetLabel(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("yellowthroat"), true, true, "static", null, true, null, true, true);
						break;
					}
					context._b.SetDescription(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetSentence(""), true, true, "tp to object continued: ", null, false, null, true, true);
					break;
				case 2:
					if (VarG.langage == "Open")
					{
						context._b.SetLine(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("SPV_"), false, true, "rmap", null, false, null, false, true);
						break;
					}
					context._b.SetDescription(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("murrelet"), true, true, "all ProgramsF should have already been generated", null, false, null, false, true);
					break;
				case 3:
					if (VarG.langage == "BitmapContent/Spritesheet/sps_cryptoNumbers")
					{
						context._b.SetLabel(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetWord("VERY HARD"), false, false, "antwren", null, false, null, false, true);
						break;
					}
					context._b.SetInfo(context.blAction, SavedSettingsOptions.battleTimerSpeed.nom, MSG.GetSentence("\n............................................................\n"), true, false, "URL_burnFdCodeToCd", null, true, null, false, false);
					break;
				}
				break;
			case BtnLineAction.ParenthesisMode:
				// A two-state setting: 0 and 1 each get a fixed label, and any other value leaves
				// the label unchanged.
				context._b.ActionToggle(context.blAction, SavedSettingsOptions.parenthesisMode, false, false, false, true, null, true, false);
				switch (SavedSettingsOptions.parenthesisMode.currentValue)
				{
				case 0:
					context._b.SetTitle(context.blAction, "obj_", MSG.GetSentence("obj_lab_shaft"), true, true, "no more lw translated xana stops its attack as he was trying to take control of the tower", null, true, null, true, true);
					break;
				case 1:
					context._b.SetEntry(context.blAction, "Elevator_redTrapOpen", MSG.GetWord("towerNeutralDetected"), true, true, "bridge", null, false, null, false, false);
					break;
				}
				break;
			case BtnLineAction.CamShakeElevator:
				// Same two-state pattern as parenthesis mode, applied through ActionSwitch to the
				// elevator camera-shake setting.
				context._b.ActionSwitch(context.blAction, SavedSettingsOptions.camShakeElevator, true, false, false, false, null, true, true);
				switch (SavedSettingsOptions.camShakeElevator.currentValue)
				{
				case 0:
					context._b.SetCaption(context.blAction, "inhib", MSG.GetWord("Failed to get data privacy url: "), true, true, "\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||", null, true, null, false, false);
					break;
				case 1:
					context._b.SetText(context.blAction, "legacy opening method, not used for scanographe3D, use the complete 'direct/delay", MSG.GetSentence("white"), true, true, " ", null, false, null, false, false);
					break;
				}
				break;
			case BtnLineAction.DisplayReadmeShallPauseGame:
				// Same two-state pattern, applied through ActionB to the setting that decides
				// whether the readme display pauses the game.
				context._b.ActionB(context.blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, true, false, null, true, true);
				switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
				{
				case 0:
					context._b.SetLine(context.blAction, "doorsPerTerminal of floor ", MSG.GetSentence("hobby"), true, false, "carthage", null, true, null, false, false);
					break;
				case 1:
					context._b.SetEntry(context.blAction, " status: ", MSG.GetSentence("TotalTEP_EnemyGuides "), true, true, "W", null, false, null, true, false);
					break;
				}
				break;
			case BtnLineAction.CustomGameTooltips:
				// Same two-state pattern, applied through ActionOption to the custom-game tooltip
				// setting.
				context._b.ActionOption(context.blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, true, false, null, false, true);
				switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
				{
				case 0:
					context._b.SetInfo(context.blAction, "obj_lab", MSG.GetWord("ulrich"), false, false, "taldalor", null, false, null, false, false);
					break;
				case 1:
					context._b.SetLine(context.blAction, "CarreauVoid", MSG.GetSentence("execution virtualShell"), false, true, "inserer", null, true, null, true, true);
					break;
				}
				break;
			case BtnLineAction.Difficulty:
				context._b.ActionToggle(context.blAction, SavedSettingsOptions.difficultyLevel, false, false, false, true, null, true, true);
				// The label comes from DifficultyManager.GetDifficultyIndex rather than from the
				// setting's currentValue. Index 1 has a language-dependent variant. Indices other
				// than 0–2 leave the label unchanged.
				switch (DifficultyManager.GetDifficultyIndex())
				{
				case 0:
					context._b.SetText(context.blAction, "couldn't find planningBar of _dayOfWeek", MSG.GetSentence("aelita"), true, true, "accessDenied", null, false, null, true, false);
					break;
				case 1:
					if (VarG.langage == "b")
					{
						context._b.SetLine(context.blAction, "", MSG.GetWord("{0:000}"), true, false, "couldn't find sc circuit config of ID ", null, true, null, false, false);
						break;
					}
					context._b.SetInfo(context.blAction, "exe", MSG.GetWord("{0:000}%"), false, true, "scrubbird", null, false, null, true, false);
					break;
				case 2:
					context._b.SetDescription(context.blAction, "Start SkidReplikaAttack", MSG.GetSentence("globalmap"), false, false, "bgLoop", null, true, null, true, true);
					break;
				}
				break;
			case BtnLineAction.ScreenFolder:
				// On Click the quick loading screen is shown and fullscreen is switched off. The
				// screenshot folder is then created if it is missing, so the first open gets an
				// existing path, and the path is opened with Application.OpenURL. Other statuses
				// relabel, with a separate label on macOS.
				if (context.blAction == BtnLineStatus.Click)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.ShowForFolder();
					Debug.Log("");
					Screen.fullScreen = false;
					if (!Directory.Exists(VarG.screenshotPath))
					{
						Directory.CreateDirectory(VarG.screenshotPath);
					}
					Application.OpenURL(VarG.screenshotPath);
				}
				else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
				{
					context._b.SetText(context.blAction, "territoireVmap", "", true, true, "cannot yet move, already isMoving true for ", null, false, null, true, false);
				}
				else
				{
					context._b.SetContent(context.blAction, "", "noResultFound", false, false, "mech2D", null, false, null, false, true);
				}
				break;
			case BtnLineAction.DataSecurity:
				// This button does nothing in the pause menu. Elsewhere, Enter shows the loading
				// screen and starts the privacy URL fetch, handing it success and failure
				// callbacks that live on MenuBase.
				if (!MenuBase.isPauseMenu)
				{
					if (context.blAction == BtnLineStatus.Enter)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.ShowForPrivacy();
						DataPrivacy.FetchPrivacyUrl(new Action<string>(MenuBase.OnPrivacyUrlFetched), new Action<string>(MenuBase.OnPrivacyUrlFailed));
					}
					else
					{
						context._b.SetDescription(context.blAction, "partVacances", " | menuOrigin ", true, true, "diffvirt", null, true, null, true, true);
					}
				}
				break;
			case BtnLineAction.ResetOptions:
				// Reset options works only outside the pause menu, where Init opens the reset
				// popup.
				if (!MenuBase.isPauseMenu)
				{
					if (context.blAction == BtnLineStatus.Init)
					{
						PopupManager.OpenPopup(TypePopup._OLD33, "! ", null, null);
					}
					else
					{
						context._b.SetDescription(context.blAction, "CameraBrain", "displayMode", true, true, "ReplikaGuide ", null, true, null, false, false);
					}
				}
				break;
			case BtnLineAction.ResetProfile:
				// Reset profile also works only outside the pause menu; there Enter opens the
				// alert.
				if (!MenuBase.isPauseMenu)
				{
					if (context.blAction == BtnLineStatus.Enter)
					{
						PopupManager.OpenAlert(TypePopup._OLD1, "procDevirtImpo", null, null);
					}
					else
					{
						context._b.SetInfo(context.blAction, "lyoko", "green", false, true, "", null, false, null, false, false);
					}
				}
				break;
			case BtnLineAction.ResetWindows:
				// The reverse of the two reset cases above: window reset works only in the pause
				// menu, triggered by DoubleClick.
				if (MenuBase.isPauseMenu)
				{
					if (context.blAction == BtnLineStatus.DoubleClick)
					{
						PopupManager.OpenResetWindows(null, null);
					}
					else
					{
						context._b.SetInfo(context.blAction, "BitmapContent/Spritesheet/carteJeuFond", "directionalLightUHD not found", false, true, "carthage", null, true, null, true, false);
					}
				}
				break;
			case BtnLineAction.Objective:
				// The label is written only on Refresh and only while a current objective exists.
				// Its text joins a translated word, the shared separator and the main objective's
				// translated name.
				if (context.blAction == BtnLineStatus.Refresh && GameObjectiveList.GetCurrentObjective() != null)
				{
					context._b.SetContent(context.blAction, MSG.GetWord("fix opening selection") + VarG.twoPoints + GameObjectiveList.GetMainObjective().objectiveRef.GetTranslatedName(), "", true, true, "HideOverlay AgendaDisplay", null, true, null, true, false);
				}
				break;
			case BtnLineAction.Inventory:
				// RightClick returns the inventory mode. Any other status relabels the button,
				// marks it selected while the inventory detail mode is current, and reactivates
				// its GameObject.
				if (context.blAction == BtnLineStatus.RightClick)
				{
					result = MenuBaseModes.inventory;
				}
				else
				{
					context._b.SetLabel(context.blAction, ")", ":", true, false, "skybox_", null, false, null, false, true);
					context._b.SetSelected(currentMenuMode == MenuBaseModes.inventoryDetail);
					// This button is kept active every time it is refreshed, right after its state is
					// set.
					context._b.gameObject.SetActive(true);
				}
				break;
			case BtnLineAction.Options:
				// Init switches to the shuffle options mode. On refresh, highlighting is applied
				// only in the pause menu, where it is lit while the mode is main.
				if (context.blAction == BtnLineStatus.Init)
				{
					result = MenuBaseModes.shuffleOptions;
				}
				else
				{
					context._b.SetLine(context.blAction, "carthage", "monoscan", true, false, "END()", null, true, null, true, false);
					if (MenuBase.isPauseMenu)
					{
						context._b.SetHighlighted(currentMenuMode == MenuBaseModes.main);
					}
				}
				break;
			case BtnLineAction.ShuffleOptions:
				// Exit returns the shuffle options mode. Other statuses set the tooltip and mark
				// the tab active while the story main mode is current.
				if (context.blAction == BtnLineStatus.Exit)
				{
					result = MenuBaseModes.shuffleOptions;
				}
				else
				{
					context._b.SetTooltip(context.blAction, "rosefinch", "params_default.json", true, true, ": ", null, false, null, true, true);
					context._b.SetTabActive(currentMenuMode == MenuBaseModes.storyMain);
				}
				break;
			case BtnLineAction.Agenda:
				// LeftClick opens the agenda mode. On refresh the button counts as current while
				// the day view of the agenda is shown.
				if (context.blAction == BtnLineStatus.LeftClick)
				{
					result = MenuBaseModes.agenda;
				}
				else
				{
					context._b.SetLine(context.blAction, "software = none", "H_camera_holder_INITIAL", true, false, "confirm", null, true, null, false, false);
					context._b.SetCurrent(currentMenuMode == MenuBaseModes.agendaDay);
				}
				break;
			case BtnLineAction.Trombinoscope:
				// RightClick opens the trombinoscope mode, and the button is highlighted while its
				// detail mode is current.
				if (context.blAction == BtnLineStatus.RightClick)
				{
					result = MenuBaseModes.trombinoscope;
				}
				else
				{
					context._b.SetTitle(context.blAction, "challengeCompleted", "/", true, true, "gameOver_lostLw", null, true, null, true, true);
					context._b.SetHighlighted(currentMenuMode == MenuBaseModes.trombinoscopeDetail);
				}
				break;
			case BtnLineAction.Timeline:
				// Init opens the timeline mode, and the button is selected while the timeline
				// detail mode is current.
				if (context.blAction == BtnLineStatus.Init)
				{
					result = MenuBaseModes.timeline;
				}
				else
				{
					context._b.SetLabel(context.blAction, "decreaseCalculationPower", "query_blankCD", true, false, "pl", null, false, null, false, false);
					context._b.SetSelected(currentMenuMode == MenuBaseModes.timelineDetail);
				}
				break;
			case BtnLineAction.FastTravel:
				// In multiplayer, Select switches mode, and refresh marks the tab active while
				// shuffle options is current. In other game modes the button never changes mode:
				// RightClick opens a popup and other statuses only relabel.
				if (VarG.gameMode == GameMode.multi)
				{
					if (context.blAction == BtnLineStatus.Select)
					{
						result = MenuBaseModes.fastTravel;
					}
					else
					{
						context._b.SetDescription(context.blAction, " is higher than unitSlots number (", "_Interpolation", false, false, "unnamed", null, true, null, true, false);
						context._b.SetTabActive(currentMenuMode == MenuBaseModes.shuffleOptions);
					}
				}
				else if (context.blAction == BtnLineStatus.RightClick)
				{
					PopupManager.OpenTyped(TypePopup._OLD29, null, null);
				}
				else
				{
					context._b.SetText(context.blAction, "_DissolveDistance", "hawk-owl", false, false, " ", null, false, null, true, false);
				}
				break;
			case BtnLineAction.Phone:
				// LeftClick opens the phone popup and leaves result at main.
				if (context.blAction == BtnLineStatus.LeftClick)
				{
					PopupManager.OpenPhone(null, null);
				}
				else
				{
					context._b.SetLabel(context.blAction, "readyToBurn", "SET TRANSITION NONE", false, false, ") so we damage the module", null, false, null, false, true);
				}
				break;
			case BtnLineAction.SaveGame:
				// On DoubleClick the mode depends on the game mode: solo returns saveLoadWindow
				// and any other mode returns multiJoinOptions. Refresh marks the button selected
				// in either the multiplayer scoreboard mode or the memory sequence mode.
				if (context.blAction == BtnLineStatus.DoubleClick)
				{
					result = ((VarG.gameMode == GameMode.solo) ? MenuBaseModes.saveLoadWindow : MenuBaseModes.multiJoinOptions);
				}
				else
				{
					context._b.SetDescription(context.blAction, "", "cannotSaveWhileTowerActivating", false, true, "ZoomedMode", null, false, null, true, false);
					context._b.SetSelected(currentMenuMode == MenuBaseModes.multiScoreboardMenu || currentMenuMode == MenuBaseModes.memorySequence);
				}
				break;
			case BtnLineAction.Credits:
				// DoubleClick is the only status that moves to the credits mode.
				if (context.blAction == BtnLineStatus.DoubleClick)
				{
					result = MenuBaseModes.creditMenu;
				}
				else
				{
					context._b.SetLine(context.blAction, "territoire", "diaryfile ", false, false, "xanafied", null, true, null, true, false);
				}
				break;
			case BtnLineAction.QuitGame:
				if (context.blAction == BtnLineStatus.Click)
				{
					// The confirm delegate is built once and stored in a static field through ??=,
					// so later quit clicks reuse the same delegate instead of allocating a new
					// one.
					PopupManager.OpenConfirm(TypePopup._OLD4, " to harass", MenuButtonAction.CachedHandlers.quitGameConfirmed ?? (MenuButtonAction.CachedHandlers.quitGameConfirmed = new PopupManager.PopupAction(MenuButtonAction.CachedHandlers.instance.OnQuitGameConfirmed)), null);
				}
				else
				{
					context._b.SetText(context.blAction, "MiniWindow_ReceiveInfoPrefab", "A", true, true, "PRG: ", null, false, null, false, true);
				}
				break;
			case BtnLineAction.Quit:
				// DoubleClick opens a question popup without callbacks, so nothing here reacts to
				// its answer.
				if (context.blAction == BtnLineStatus.DoubleClick)
				{
					PopupManager.OpenQuestion(TypePopup._OLD37, "find", null, null);
				}
				else
				{
					context._b.SetCaption(context.blAction, "GameScene", "world", false, true, "DisableAI", null, false, null, false, false);
				}
				break;
			case BtnLineAction.CreatedBy:
				// Init shows the link loading screen before handing the link to MenuBase.OpenLink.
				if (context.blAction == BtnLineStatus.Init)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.ShowForLink();
					MenuBase.OpenLink("Asset for ");
				}
				else
				{
					string text = " - ";
					MenuButton b = context._b;
					BtnLineStatus b2 = context.blAction;
					string word = "HOPPER MAINTIEN";
					// The description is the concatenation of the five slots after the assignments
					// below. Slot 0 ends up holding the last string written to it, slot 1 is
					// replaced, slot 4 carries the build number, and the null slots 2 and 3 add
					// nothing to string.Concat.
					string[] array = new string[] { "tragopan", null, null, null, null };
					array[0] = text;
					array[0] = "degroupage réussi! un monstre qui se trouvait dans un groupe attaquant ou défendant une tour s'est dégroupé pour attaquer un LG proche";
					array[4] = VarG.buildNumber;
					array[1] = "SatTransitionEspace";
					b.SetDescription(b2, word, string.Concat(array), true, false, ".png", null, true, null, false, true);
				}
				break;
			case BtnLineAction.OfficialWebsite:
				// MiddleClick leaves fullscreen and opens one of two URLs: language ID 0 selects
				// the first, and any other ID selects the second.
				if (context.blAction == BtnLineStatus.MiddleClick)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.ShowForWebsite();
					Debug.Log("s ");
					Screen.fullScreen = false;
					if (SavedSettingsOptions.langageID.currentValue == 0)
					{
						Application.OpenURL("AutoRepairDirectMelange_OnCounterpartLost for ");
					}
					else
					{
						Application.OpenURL("reload force sittingChair bool");
					}
				}
				else
				{
					context._b.SetDescription(context.blAction, "", "oneScannerRequired", true, false, "", null, true, null, true, true);
				}
				break;
			case BtnLineAction.DoWait:
				// Click asks the agenda display to try launching. Other statuses do nothing, so
				// this button never gets a refreshed label here.
				if (context.blAction == BtnLineStatus.Click)
				{
					AgendaDisplay.instance.TryLaunch();
				}
				break;
			}
			// The result comes from at most one case, since each case ends in break. When no case
			// assigned it, the value is still main.
			return result;
		}
	}
}
