/*
 * Turns one interaction on a menu button into feedback, side effects and sometimes a new menu
 * mode. When the button, its bt field and its Selectable are present and interactable, a left
 * click plays a sound chosen from the button's own action, and an Init status plays the decrease
 * sound. Then the action, either the button's own or a forced override, picks a branch. The branch
 * either returns a MenuBaseModes target, fires a direct effect (a popup, a URL, a fullscreen
 * change or a loading screen), or refreshes the button's label through SetContent. Many branches
 * also read static state such as MenuBase.isPauseMenu, VarG.gameMode, VarG.langage and the
 * SavedSettingsOptions values.
 */
using System.IO;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

namespace IFSCL.UI;

public partial class MenuButtonAction { 
    /// <summary>
    /// The return value is MenuBaseModes.none unless a branch assigns a mode. The currentMenuMode
    /// parameter only decides whether some buttons show or are active. The back-sound check further
    /// down reads the static MenuBase.currentMenuMode instead of this parameter.
    /// </summary>
    public static MenuBaseModes Action(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
		{
			// Branches that only refresh the label, or that act through popups and callbacks,
			// leave this at none.
			MenuBaseModes result = MenuBaseModes.none;
			// This gate only controls the sound. A missing, disabled or non-interactable button
			// plays nothing, but execution still continues to the action switch below.
			if (_b != null && _b.bt != null && ((Selectable)_b.bt).interactable)
			{
				if (blAction == BtnLineStatus.LeftClick)
				{
					// The sound is chosen from the button's own enm, not from _enmForced. A forced
					// override therefore changes what happens, but not which click sound is
					// played.
					switch (_b.enm)
					{
					// These tab-like actions share the tab sound, whatever the pause state.
					case BtnLineAction.Inventory:
					case (BtnLineAction)(-112):
					case (BtnLineAction)(-110):
					case (BtnLineAction)(-109):
					case (BtnLineAction)(-103):
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						break;
					case BtnLineAction.Options:
						// Casting to UnityEngine.Object and then to bool uses Unity's existence
						// check. That check is false both for null and for a destroyed pause menu,
						// so either case takes the option-select sound.
						if ((bool)(UnityEngine.Object)MenuBasePause.pauseInstance)
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						}
						else
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						}
						break;
					case (BtnLineAction)(-102):
					case (BtnLineAction)0:
					case (BtnLineAction)1:
					case (BtnLineAction)2:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
						break;
					case BtnLineAction.IdBased:
					case BtnLineAction.Difficulty:
					case (BtnLineAction)(-52):
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;
					// Outside the pause menu the back sound always plays. Inside it, the sound is
					// skipped when the current mode is any of the listed achievement, display,
					// guide statue, slot-loading, backward or none modes. For example, pressing
					// back while in storyAchievement during pause is silent.
					case (BtnLineAction)(-105):
						if ((bool)(UnityEngine.Object)MenuBasePause.pauseInstance)
						{
							if (MenuBase.currentMenuMode != MenuBaseModes.achievementDetail && MenuBase.currentMenuMode != MenuBaseModes.generalAchievement && MenuBase.currentMenuMode != MenuBaseModes.secondaryAchievement && MenuBase.currentMenuMode != MenuBaseModes.storyAchievement && MenuBase.currentMenuMode != MenuBaseModes.multiAchievement && MenuBase.currentMenuMode != MenuBaseModes.display && MenuBase.currentMenuMode != MenuBaseModes.guideStatue && MenuBase.currentMenuMode != MenuBaseModes.loadCustomGame_slot && MenuBase.currentMenuMode != MenuBaseModes.backward && MenuBase.currentMenuMode != MenuBaseModes.none)
							{
								BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
							}
						}
						else
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
						}
						break;
					// Any action not listed above falls back to the generic select sound.
					default:
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
						break;
					}
				}
				else if (blAction == BtnLineStatus.Init)
				{
					BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
			}
			BtnLineAction bLActionFinal = _b.enm;
			// Any override other than IdBased replaces the button's own action; passing the
			// default IdBased keeps _b.enm.
			if (_enmForced != BtnLineAction.IdBased)
			{
				bLActionFinal = _enmForced;
			}
			// The switch compares the integer value of the final action, so each case matches one
			// numeric enum value. Values with no case skip every branch and leave result at none.
			switch ((int)bLActionFinal)
			{
			case 36:
				// The toggle status flips fullscreen on or off.
				if (blAction == BtnLineStatus.Toggle)
				{
					// The label is rewritten right after the flip, so it shows the new state
					// within the same call. Going from fullscreen to windowed uses one content
					// set, and going the other way uses the other.
					if (UnityEngine.Screen.fullScreen)
					{
						UnityEngine.Debug.Log(" is overv, we shouldn't transit to pod in the first place");
						UnityEngine.Screen.fullScreen = false;
						_b.SetContent(blAction, "shuffleOptions", MSG.GetWord("DP_"), fixWithManager: false, replaceMode: false, "virtualBuilder_Idle", null, debug: true, null, underline: false, italic: false);
					}
					else
					{
						UnityEngine.Screen.fullScreen = true;
						_b.SetContent(blAction, "[SHORTCUT_SCREENSHOT]", MSG.GetWord("kingfisher"), fixWithManager: true, replaceMode: true, "{0:0000}", null, debug: true, null, underline: true, italic: true);
					}
				}
				else if (UnityEngine.Screen.fullScreen)
				{
					// For statuses other than Toggle, fullscreen is left unchanged and only the
					// label is chosen to match the current state.
					_b.SetContent(blAction, "adnOff", MSG.GetWord("dynamicContent_Back"), fixWithManager: true, replaceMode: false, "", null, debug: true, null, underline: true, italic: true);
				}
				else
				{
					_b.SetContent(blAction, "weaver", MSG.GetWord(""), fixWithManager: true, replaceMode: true, "MainCameraMENU", null, debug: false, null, underline: false, italic: false);
				}
				break;
			case 42:
				// LeftClick navigates to the map sub-screen. Every other status refreshes the
				// label and shows the account button only while the caller is in
				// customGameConfig_map.
				if (blAction == BtnLineStatus.LeftClick)
				{
					result = MenuBaseModes.customGameConfig_map_ordditX10;
				}
				else
				{
					_b.SetContent(blAction, "GetPowerRatioForPlayerSide ", "jumpPoint", fixWithManager: false, replaceMode: false, "70660", null, debug: false, null, underline: true, italic: true);
					_b.ShowAccountButton(currentMenuMode == MenuBaseModes.customGameConfig_map);
				}
				break;
			case 1:
				// Only LeftClick returns a mode here. Any other status just rewrites the label.
				if (blAction == BtnLineStatus.LeftClick)
				{
					result = MenuBaseModes.playRewatchEpisodes;
				}
				else
				{
					_b.SetContent(blAction, "garageSkid", "Task_LOAD - FlagSprite COMPLETE: ", fixWithManager: true, replaceMode: false, "guide detected, can't put ", null, debug: false, null, underline: false, italic: true);
				}
				break;
			case 2:
				// Same pattern as the case above: LeftClick returns main, and every other status
				// refreshes the label.
				if (blAction == BtnLineStatus.LeftClick)
				{
					result = MenuBaseModes.main;
				}
				else
				{
					_b.SetContent(blAction, "", "gallinule", fixWithManager: true, replaceMode: false, " ", null, debug: true, null, underline: false, italic: false);
				}
				break;
			case 53:
				// This button navigates on RightClick, not LeftClick. A left click only refreshes
				// its content.
				if (blAction == BtnLineStatus.RightClick)
				{
					result = MenuBaseModes.options_general;
				}
				else
				{
					_b.SetContent(blAction, "\n", ".json", fixWithManager: false, replaceMode: false, "noreponse", null, debug: false, null, underline: false, italic: true);
				}
				break;
			case 0:
				// The test is inverted: every status except Enter refreshes the label, and Enter
				// returns customGameConfig_general.
				if (blAction != BtnLineStatus.Enter)
				{
					string s7 = "monoscan";
					_b.SetContent(blAction, "originalLwTarget NOT SET!", s7, fixWithManager: true, replaceMode: false, "couldn't find translation for ", null, debug: true, null, underline: true, italic: false);
				}
				else
				{
					result = MenuBaseModes.customGameConfig_general;
				}
				break;
			case 48:
				// The method still returns none here, so any movement comes from these calls and
				// not from the return value. In pause, Submit opens a confirmation popup. Its
				// callback leaves virtualisation first and then returns to pause, in that order.
				// Any other status in pause goes back directly.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Submit)
					{
						// The delegate captures the local result, which no step in this branch
						// changes from none before the callback runs.
						PopupManager.QuickBuildPopup(TypePopup.earthAttackMinimum, "green", delegate
						{
							VirtualisationManager.QuitVirtualisation();
							GoBackToPause(result);
						}, null);
					}
					else
					{
						MenuBase.BetterBackToPause();
					}
				}
				else
				{
					MenuBase.instance.GotoMode(result);
				}
				break;
			case 52:
				if (blAction == BtnLineStatus.LeftClick)
				{
					result = MenuBaseModes.home_fondLyoko;
				}
				else
				{
					string s12 = "virtFondLyokoSectorSet_anm";
					_b.SetContent(blAction, s12, "</color>\n", fixWithManager: true, replaceMode: true, "sanderling", null, debug: false, null, underline: true, italic: false);
				}
				break;
			case 47:
			{
				// The option-based SetContent overload runs first. Each currentValue from 0 to 3
				// then replaces that content, with the choice also depending on VarG.langage. Any
				// value outside 0 to 3 keeps the option-based content. For example, a currentValue
				// of 2 with a non-matching langage ends up at the else branch that uses leafbird.
				_b.SetContent(blAction, SavedSettingsOptions.battleTimerSpeed, true, false, true, true, null, true, true);
				string nom = SavedSettingsOptions.battleTimerSpeed.nom;
				int currentValue = SavedSettingsOptions.battleTimerSpeed.currentValue;
				switch (currentValue)
				{
				case 0:
					if (VarG.langage == "connectionInProgress")
					{
						_b.SetContent(blAction, nom, MSG.GetWord("˭"), fixWithManager: false, replaceMode: true, "hubs", null, debug: false, null, underline: false, italic: false);
					}
					else
					{
						_b.SetContent(blAction, nom, MSG.GetWord("blocInElevator"), fixWithManager: false, replaceMode: true, "mousebird", null, debug: true, null, underline: false, italic: false);
					}
					break;
				case 1:
					if (VarG.langage == " at ")
					{
						_b.SetContent(blAction, nom, MSG.GetWord(""), fixWithManager: true, replaceMode: true, "GameScene.gVirtData.skid", null, debug: true, null, underline: false, italic: true);
					}
					else
					{
						_b.SetContent(blAction, nom, MSG.GetWord("<color=cyan>ASSIGNING</color>"), fixWithManager: false, replaceMode: true, "GoOrWaitForElevator_PART2", null, debug: false, null, underline: true, italic: false);
					}
					break;
				case 2:
					if (VarG.langage == "</color>")
					{
						_b.SetContent(blAction, nom, MSG.GetWord("skidUndockingFailing"), fixWithManager: true, replaceMode: true, "EndAnimVirt ERROR => LW Hasn't been found but should have", null, debug: true, null, underline: false, italic: true);
					}
					else
					{
						_b.SetContent(blAction, nom, MSG.GetWord("leafbird"), fixWithManager: true, replaceMode: false, "</color>", null, debug: false, null, underline: true, italic: false);
					}
					break;
				case 3:
					if (VarG.langage == " cannot be completed. Already completed")
					{
						_b.SetContent(blAction, nom, MSG.GetWord("forceFieldDisappear"), fixWithManager: false, replaceMode: true, ">>>>>>>TargetAlliedAelita", null, debug: true, null, underline: true, italic: false);
					}
					else
					{
						_b.SetContent(blAction, nom, MSG.GetWord("tern"), fixWithManager: true, replaceMode: true, "towerPod_", null, debug: true, null, underline: true, italic: true);
					}
					break;
				}
				break;
			}
			case 54:
			{
				// Only a currentValue of 0 gets a second SetContent. Any non-zero value breaks
				// early and keeps the content set from the option.
				_b.SetContent(blAction, SavedSettingsOptions.parenthesisMode, false, false, true, true, null, false, false);
				int currentValue = SavedSettingsOptions.parenthesisMode.currentValue;
				if (currentValue != 0)
				{
					break;
				}
				_b.SetContent(blAction, "miniWindow ", MSG.GetWord("combinat"), fixWithManager: true, replaceMode: true, "#736A36", null, debug: true, null, underline: true, italic: false);
				break;
			}
			case 55:
			{
				// Same structure as the case above: the option content stays unless currentValue
				// is 0, which replaces it.
				_b.SetContent(blAction, SavedSettingsOptions.camShakeElevator, true, false, false, false, null, true, false);
				int currentValue = SavedSettingsOptions.camShakeElevator.currentValue;
				if (currentValue != 0)
				{
					break;
				}
				_b.SetContent(blAction, "navskidR", MSG.GetWord("/"), fixWithManager: true, replaceMode: false, "Ę", null, debug: false, null, underline: false, italic: true);
				break;
			}
			case 56:
			{
				// Values 0 and 1 each replace the option content. Any other value keeps what the
				// option overload wrote.
				_b.SetContent(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, true, true, null, true, true);
				switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
				{
				case 0:
					_b.SetContent(blAction, "aelita", MSG.GetWord("--"), fixWithManager: true, replaceMode: true, "yumi", null, debug: false, null, underline: false, italic: false);
					break;
				case 1:
					_b.SetContent(blAction, "_OutlinePower", MSG.GetWord("manholePark"), fixWithManager: false, replaceMode: true, "n", null, debug: false, null, underline: true, italic: false);
					break;
				}
				break;
			}
			case 57:
			{
				// Values 0 and 1 replace the option-based label. Other values leave it as written
				// by the first call.
				_b.SetContent(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, true, true, null, true, true);
				int currentValue = SavedSettingsOptions.customGameTooltipsEnabled.currentValue;
				switch (currentValue)
				{
				case 0:
					_b.SetContent(blAction, "keyboardInput_Left", MSG.GetWord("Invalid JSON string"), fixWithManager: true, replaceMode: true, "TestScene_General", null, debug: true, null, underline: true, italic: false);
					break;
				case 1:
					_b.SetContent(blAction, "clichy", MSG.GetWord(": "), fixWithManager: false, replaceMode: false, "RightShift", null, debug: false, null, underline: false, italic: true);
					break;
				}
				break;
			}
			case 5:
			{
				// The label is chosen from DifficultyManager.GetCurrentIndex(), not from
				// difficultyLevel.currentValue, so the two can differ. Indices 0 to 2 replace the
				// content, and index 1 also checks VarG.langage. Any other index keeps the option
				// content.
				_b.SetContent(blAction, SavedSettingsOptions.difficultyLevel, true, false, false, true, null, true, true);
				int num = DifficultyManager.GetCurrentIndex();
				switch (num)
				{
				case 0:
					_b.SetContent(blAction, "CT2D_", MSG.GetWord("{0:00}:{1:00}"), fixWithManager: false, replaceMode: false, "ostrich", null, debug: false, null, underline: true, italic: true);
					break;
				case 1:
					if (VarG.langage == "meduse")
					{
						_b.SetContent(blAction, "ShowPointer", MSG.GetWord("usertime"), fixWithManager: false, replaceMode: false, "aelita", null, debug: true, null, underline: false, italic: true);
					}
					else
					{
						_b.SetContent(blAction, "GameScene", MSG.GetWord("secretarybird"), fixWithManager: false, replaceMode: true, "_Origin", null, debug: false, null, underline: true, italic: false);
					}
					break;
				case 2:
					_b.SetContent(blAction, "LOADING ", MSG.GetWord("Player-prev.log"), fixWithManager: true, replaceMode: false, "realPlayer animator=null. costume has been changed bypassing the dedicated realPlayerparameters method", null, debug: true, null, underline: true, italic: true);
					break;
				}
				break;
			}
			case 6:
				// Submit shows the quick loading screen and leaves fullscreen before opening the
				// folder. Other statuses only pick a label, based on whether the operating system
				// family is MacOSX.
				if (blAction == BtnLineStatus.Submit)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.LoadStarted();
					Debug.Log("finished");
					UnityEngine.Screen.fullScreen = false;
					// The folder is created first when it is missing, so OpenURL always receives
					// an existing path.
					if (!Directory.Exists(VarG.screenshotPath))
					{
						Directory.CreateDirectory(VarG.screenshotPath);
					}
					Application.OpenURL(VarG.screenshotPath);
				}
				else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
				{
					_b.SetContent(blAction, "inconnu", "TryOpenDoor of ", fixWithManager: true, replaceMode: true, "incorrectValue", null, debug: true, null, underline: true, italic: false);
				}
				else
				{
					_b.SetContent(blAction, "The data must be evenly divisible by the stride.", "restore submits seaVehicle", fixWithManager: true, replaceMode: true, "checkingXStarted", null, debug: true, null, underline: true, italic: true);
				}
				break;
			case 7:
				// The whole case does nothing in the pause menu, not even a label refresh. Outside
				// pause, Select starts the loading screen and requests the privacy URL, with
				// MenuBase.ReceiveURL and ReceiveURLFail as the success and failure callbacks.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Select)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.LoadStarted();
						DataPrivacy.FetchPrivacyUrl(MenuBase.ReceiveURL, MenuBase.ReceiveURLFail);
					}
					else
					{
						_b.SetContent(blAction, "diaryjeremy", "instance is NULL - SystemWorldCanvas non instancié?", fixWithManager: false, replaceMode: false, "?", null, debug: true, null, underline: false, italic: true);
					}
				}
				break;
			case 8:
				// Outside pause only: Exit opens the about popup, and other statuses refresh the
				// label. In pause this button is left untouched.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Exit)
					{
						PopupManager.QuickBuildPopup(TypePopup.about, "navskidP", null, null);
					}
					else
					{
						_b.SetContent(blAction, "vmodif", "COMPLETE", fixWithManager: true, replaceMode: false, "REVIRTUALISER - revirtlistCount: ", null, debug: false, null, underline: false, italic: true);
					}
				}
				break;
			case 45:
				// Outside pause only: LeftClick opens the rewatch popup, and other statuses
				// refresh the label.
				if (!MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.LeftClick)
					{
						PopupManager.QuickBuildPopup(TypePopup.rewatchSeries, "connexionLyoko", null, null);
					}
					else
					{
						string s6 = "vehicule non reconnu pour la translation";
						_b.SetContent(blAction, s6, "skid", fixWithManager: true, replaceMode: false, "NOTFOUND", null, debug: true, null, underline: true, italic: true);
					}
				}
				break;
			case 34:
				// This is the reverse of the cases above and only acts in the pause menu. Confirm
				// opens the disconnection popup, and other statuses refresh the label.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.Confirm)
					{
						PopupManager.QuickBuildDisconnectionPopup(null, null);
					}
					else
					{
						_b.SetContent(blAction, "init", "damaged", fixWithManager: true, replaceMode: false, "_", null, debug: true, null, underline: true, italic: true);
					}
				}
				break;
			case 14:
				// The label is only refreshed for the status whose underlying value is 0, and only
				// when GetLogicList() returns a non-null result. The text joins a translated word,
				// VarG.twoPoints and the objective's target, in that order.
				if (blAction == 0 && GameObjectiveList.GetLogicList() != null)
				{
					_b.SetContent(blAction, MSG.GetWord("multiagent_transferSource") + VarG.twoPoints + GameObjectiveList.GetTaskLogicList().objectiveRef.GetVarTarget(), "error on TryCloseDoor for door: ", fixWithManager: true, replaceMode: false, "checkingXStarted", null, debug: true, null, underline: true, italic: false);
				}
				break;
			case 4:
				// The test is inverted: RightClick returns storyAchievement, and every other
				// status refreshes the label. ChangeActive receives true only while the caller is
				// in customGame_multiplayer_pseudoEdit.
				if (blAction != BtnLineStatus.RightClick)
				{
					_b.SetContent(blAction, "Canteen", "OnClassExchangeGraphStop", fixWithManager: true, replaceMode: true, "couldn't setup boneInit on ", null, debug: false, null, underline: true, italic: true);
					_b.ChangeActive(currentMenuMode == MenuBaseModes.customGame_multiplayer_pseudoEdit);
				}
				else
				{
					result = MenuBaseModes.storyAchievement;
				}
				break;
			case 3:
				// Exit returns the mapping mode. Other statuses refresh the label, and only in the
				// pause menu is the button enabled or disabled depending on whether
				// currentMenuMode is none.
				if (blAction != BtnLineStatus.Exit)
				{
					_b.SetContent(blAction, "", "NOTFOUND", fixWithManager: true, replaceMode: true, "'", null, debug: false, null, underline: true, italic: true);
					if (MenuBase.isPauseMenu)
					{
						_b.ActiveDisableBasedOnCurrent(currentMenuMode == MenuBaseModes.none);
					}
				}
				else
				{
					result = MenuBaseModes.mapping;
				}
				break;
			case 19:
				// RightClick returns options. Other statuses refresh the label and show the
				// language button only in customGameConfig_startup.
				if (blAction != BtnLineStatus.RightClick)
				{
					_b.SetContent(blAction, "reducImpo", "none", fixWithManager: true, replaceMode: true, "://", null, debug: false, null, underline: true, italic: false);
					_b.ShowLangageButton(currentMenuMode == MenuBaseModes.customGameConfig_startup);
				}
				else
				{
					result = MenuBaseModes.options;
				}
				break;
			case 13:
				// The test is inverted: Init returns customGameConfig_teams. Every other status
				// refreshes the label and shows the account button only in
				// customGameConfig_baseTeam.
				if (blAction != BtnLineStatus.Init)
				{
					_b.SetContent(blAction, "\n", "OnCutsceneShutdownMusic_Started - kill Music", fixWithManager: false, replaceMode: false, "Elevator_boxTrapOpen", null, debug: true, null, underline: false, italic: true);
					_b.ShowAccountButton(currentMenuMode == MenuBaseModes.customGameConfig_baseTeam);
				}
				else
				{
					result = MenuBaseModes.customGameConfig_teams;
				}
				break;
			case 44:
				// Enter returns the multiplayer adaptation mode. Other statuses refresh the label,
				// and the button is active only in customGameConfig_multiPlayer.
				if (blAction != BtnLineStatus.Enter)
				{
					string s10 = " error getting battle guide ";
					_b.SetContent(blAction, s10, "TowerInterface_Recognize", fixWithManager: true, replaceMode: true, "list LocDisplayableList scriptableObject not found", null, debug: false, null, underline: false, italic: true);
					_b.BtnSetActive(currentMenuMode == MenuBaseModes.customGameConfig_multiPlayer);
				}
				else
				{
					result = MenuBaseModes.customGameConfig_multiPlayerAdaptation;
				}
				break;
			case 9:
				// In StoryMode, Select returns loadStoryGame. Outside StoryMode, a LeftClick opens
				// the confirmSaveGame popup instead of navigating, and every other status
				// refreshes the label.
				if (VarG.gameMode == GameMode.StoryMode)
				{
					if (blAction == BtnLineStatus.Select)
					{
						result = MenuBaseModes.loadStoryGame;
					}
					else
					{
						_b.SetContent(blAction, "AndDisable", "factory", fixWithManager: false, replaceMode: false, "navskidP", null, debug: true, null, underline: false, italic: false);
						_b.ShowLangageButton(currentMenuMode == MenuBaseModes.customGameConfig_systemVeryBad);
					}
				}
				else if (blAction != BtnLineStatus.LeftClick)
				{
					_b.SetContent(blAction, "END_SetInDevirt + eventualRebirth ", "EndAnimVirt Step Alternatif 2/2 OK", fixWithManager: true, replaceMode: true, "", null, debug: true, null, underline: false, italic: true);
				}
				else
				{
					PopupManager.QuickBuildPopup(TypePopup.confirmSaveGame, null, null);
				}
				break;
			case 12:
				// Submit opens the error popup. Any other status only refreshes the label.
				if (blAction == BtnLineStatus.Submit)
				{
					PopupManager.QuickBuildErrorPopup(null, null);
				}
				else
				{
					_b.SetContent(blAction, "sps_cryptoNumbers_s", "NotificationOutput", fixWithManager: false, replaceMode: false, "{0:000000}", null, debug: true, null, underline: true, italic: false);
				}
				break;
			case 10:
				// The target depends on the game mode. Any mode other than None returns
				// population_guy, and None returns story_guide. On other statuses, the population
				// button shows in either the population or the population_mostRecurrentPseudos
				// mode.
				if (blAction == BtnLineStatus.LeftClick)
				{
					result = ((VarG.gameMode != GameMode.None) ? MenuBaseModes.population_guy : MenuBaseModes.story_guide);
				}
				else
				{
					string s3 = "activation";
					_b.SetContent(blAction, "\n", s3, fixWithManager: false, replaceMode: true, "call nested LG : AddLG : [", null, debug: false, null, underline: true, italic: false);
					_b.ShowPopulationButton(currentMenuMode == MenuBaseModes.population_mostRecurrentPseudos || currentMenuMode == MenuBaseModes.population);
				}
				break;
			case 28:
				// The test is inverted: Submit returns customGameConfig_startup_marathon, and
				// every other status refreshes the label.
				if (blAction != BtnLineStatus.Submit)
				{
					_b.SetContent(blAction, "", "  failed to load.", fixWithManager: true, replaceMode: false, "editFdCode", null, debug: false, null, underline: true, italic: true);
				}
				else
				{
					result = MenuBaseModes.customGameConfig_startup_marathon;
				}
				break;
			case 35:
				// On RightClick, SetCurrentEnergy runs only when the popup invokes its callback,
				// not when this method runs.
				if (blAction == BtnLineStatus.RightClick)
				{
					PopupManager.QuickBuildPopup(TypePopup.indispoVersion, "reset", delegate
					{
						HealthControl.Instance.SetCurrentEnergy();
					}, null);
				}
				else
				{
					_b.SetContent(blAction, "screenFolder", "</color>", fixWithManager: false, replaceMode: true, "RENDRE ENERGIE POUR VEHICULE", null, debug: false, null, underline: false, italic: false);
				}
				break;
			case 11:
				// LeftClick opens the saveMissing popup. Other statuses refresh the label.
				if (blAction == BtnLineStatus.LeftClick)
				{
					PopupManager.QuickBuildPopup(TypePopup.saveMissing, "aelita", null, null);
				}
				else
				{
					string s = "params_default.json";
					_b.SetContent(blAction, s, "Ƶ", fixWithManager: false, replaceMode: false, " ", null, debug: true, null, underline: true, italic: false);
				}
				break;
			case 23:
				// Confirm shows the quick loading screen before asking MenuBase to go to the
				// loading screen. Other statuses build the label by concatenation, with
				// VarG.buildNumber always appended last.
				if (blAction == BtnLineStatus.Confirm)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.LoadStarted();
					MenuBase.GoToLoadingScreen("manholePark");
				}
				else
				{
					string s13 = "auto confirm";
					string s14 = "other";
					string text = "incorrectValue";
					string s16 = "_Contrast";
					string s17 = VarG.buildNumber;
					_b.SetContent(blAction, s14, text + s13 + s16 + s17, fixWithManager: true, replaceMode: true, "", null, debug: false, null, underline: true, italic: true);
				}
				break;
			case 22:
				if (blAction == BtnLineStatus.LeftClick)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.BetweenScene();
					Debug.Log("coordonnéesbipolaires");
					// Like the screenshot folder, this branch sets fullscreen to false before
					// opening the link.
					UnityEngine.Screen.fullScreen = false;
					// The URL to open is picked from the language setting: a langageID
					// currentValue of 0 opens one link, and any other value opens the other.
					if (SavedSettingsOptions.langageID.currentValue == 0)
					{
						Application.OpenURL("-");
					}
					else
					{
						Application.OpenURL("");
					}
				}
				else
				{
					_b.SetContent(blAction, " fallback on S3 costume", " hasn't been assigned", fixWithManager: false, replaceMode: false, " ", null, debug: true, null, underline: false, italic: true);
				}
				break;
			case 29:
				// Only Select has an effect here, launching the agenda. No status refreshes this
				// button's label.
				if (blAction == BtnLineStatus.Select)
				{
					AgendaDisplay.instance.TryLaunch();
				}
				break;
			}
			// For label-only branches and for action values without a case, result is still the
			// none set at the start.
			return result;
	}

}
