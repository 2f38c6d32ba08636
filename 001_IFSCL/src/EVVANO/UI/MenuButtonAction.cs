/*
 * Turns one interaction with a menu button into its effect and returns the menu mode to switch to.
 * When the button exists and is interactable, a feedback sound is picked first from the button's
 * own action and the interaction status. The method then dispatches on the action, which is the
 * button's own unless a forced one is passed. Each branch either sets a target mode, opens a popup
 * or external page, or redraws the button's content and tab highlight. Branches read static state
 * (MenuBase.isPauseMenu, MenuBasePause.pauseInstance, VarG, SavedSettingsOptions), and any branch
 * that sets no mode yields MenuBaseModes.none.
 */
using System.IO;
using UnityEngine;
using IFSCL;
using IFSCL.UI;
using UnityEngine.Analytics;
using UnityEngine.UI;

namespace EVVANO.UI
{
	public partial class MenuButtonAction
	{
		/// <summary>
		/// _b is the button that received the interaction and blAction is the kind of interaction.
		/// currentMenuMode is only compared against tab modes to compute highlight flags.
		/// _enmForced defaults to IdBased, which means the button's own enm is used.
		/// </summary>
		public static MenuBaseModes __BB_OBFUSCATOR_10(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
		{
			// Only this sound step checks _b for null. The dispatch below dereferences _b without
			// a check, so a missing or non-interactable button skips the sound but still runs the
			// action.
			if (_b != null && _b.bt != null && _b.bt.interactable)
			{
				// Sounds exist only for RightClick and Init; every other status is silent here.
				// The sound is chosen from _b.enm, never from _enmForced, so a forced action still
				// sounds like the button's own.
				if (blAction == BtnLineStatus.RightClick)
				{
					switch (_b.enm)
					{
					case BtnLineAction.Inventory:
					case BtnLineAction.Agenda:
					case BtnLineAction.Trombinoscope:
					case BtnLineAction.Timeline:
					case BtnLineAction.FastTravel:
					case BtnLineAction.Phone:
					case BtnLineAction.SaveGame:
						{
							BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.menuBtnTab);
							break;
						}
					case BtnLineAction.Options:
						{
							// The bool cast uses UnityEngine.Object's existence test. It is true
							// only while a pause instance exists and has not been destroyed, so
							// Options sounds like a tab inside the pause menu and like an option
							// elsewhere.
							if ((bool)MenuBasePause.pauseInstance)
							{
								BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.menuBtnTab);
							}
							else
							{
								BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
							}
							break;
						}
					case BtnLineAction.Story_LoadAnAutoSave:
					case BtnLineAction.CustomGameTooltips:
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
							break;
						}
					case BtnLineAction.IdBased:
					case BtnLineAction.Difficulty:
					case BtnLineAction.Objective:
					case BtnLineAction.Credits:
					case BtnLineAction.OfficialWebsite:
					case BtnLineAction.CreatedBy:
						{
							BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
							break;
						}
					case BtnLineAction.Quit:
						{
							if ((bool)MenuBasePause.pauseInstance)
							{
								if (MenuBase.currentMenuMode == MenuBaseModes.optionsAudio || MenuBase.currentMenuMode == MenuBaseModes.optionsDisplay || MenuBase.currentMenuMode == MenuBaseModes.optionsAccessibility || MenuBase.currentMenuMode == MenuBaseModes.optionsMapping || MenuBase.currentMenuMode == MenuBaseModes.agendaTab || MenuBase.currentMenuMode == MenuBaseModes.storyMain || MenuBase.currentMenuMode == MenuBaseModes.optionsVmapSkid || MenuBase.currentMenuMode == MenuBaseModes.optionsGameplay || MenuBase.currentMenuMode == MenuBaseModes.optionsReset || MenuBase.currentMenuMode == MenuBaseModes.main)
								{
									// This break only leaves the sound switch; the action dispatch
									// below still runs for Quit.
									break;
								}
								BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnRetour);
							}
							else
							{
								BanqueSonore.__BB_OBFUSCATOR_2(BanqueSonore.instance.data.sonMenuBtnRetour);
							}
							break;
						}
					// Every action not listed above, such as Fullscreen or Audio, falls back to
					// the generic select sound.
					default:
						{
							BanqueSonore.__BB_OBFUSCATOR_0(BanqueSonore.instance.data.sonMenuBtnSelect);
							break;
						}
					}
				}
				else if (blAction == BtnLineStatus.Init)
				{
					// Init uses a separate decrease sound regardless of the button's action.
					BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
			}
			// mbm stays none unless a branch below assigns it, so content-only branches and
			// unlisted actions return none.
			MenuBaseModes mbm = MenuBaseModes.none;
			// Example: _b.enm = Inventory with _enmForced = Audio dispatches as Audio, while the
			// sound above was still chosen for Inventory.
			BtnLineAction enm = ((_enmForced == BtnLineAction.IdBased) ? _b.enm : _enmForced);
			switch (enm)
			{
			case BtnLineAction.Fullscreen:
			{
				// Only RightClick toggles Screen.fullScreen, and the content drawn matches the new
				// state. Every other status only redraws from the current state without changing
				// it.
				if (blAction == BtnLineStatus.RightClick)
				{
					if (Screen.fullScreen)
					{
						Debug.Log("SetDate");
						Screen.fullScreen = false;
						_b.__BB_OBFUSCATOR_40(blAction, "/ZELLER/", MSG.GetWord(""), false, false, "crbTXT_end", null, false, null, true, false);
					}
					else
					{
						Screen.fullScreen = true;
						_b.__BB_OBFUSCATOR_40(blAction, "noName", MSG.__BB_OBFUSCATOR_43("RAZbyFENLEREN_step06"), false, false, "params_default.json", null, false, null, false, true);
					}
				}
				else if (Screen.fullScreen)
				{
					_b.__BB_OBFUSCATOR_40(blAction, "(", MSG.__BB_OBFUSCATOR_43("\ntype::virtual_structure"), false, true, "Xana initiative, tenterais bien d'activer une tour", null, true, null, false, true);
				}
				else
				{
					_b.SetContent(blAction, "", MSG.GetWord("END\n"), false, false, "scStatus_On", null, true, null, false, true);
				}
				break;
			}
			case BtnLineAction.Audio:
			{
				// Most branches follow this pattern: one specific status returns a target mode,
				// and every other status redraws the button through a content call. The triggering
				// status differs per action (Submit here, Select, Init, Press and so on), so check
				// the case before reusing it.
				if (blAction == BtnLineStatus.Submit)
				{
					mbm = MenuBaseModes.audio;
				}
				else
				{
					_b.__BB_OBFUSCATOR_51(blAction, "valuesError", "on track ", true, true, "</color>\n", null, false, null, true, true);
				}
				break;
			}
			case BtnLineAction.Display:
			{
				if (blAction == BtnLineStatus.Select)
				{
					mbm = MenuBaseModes.options;
				}
				else
				{
					_b.__BB_OBFUSCATOR_5(blAction, "Sector not found in lyoko3D miniature", "H CAM lockNONE cursor", true, false, "orange_1", null, false, null, false, false);
				}
				break;
			}
			case BtnLineAction.Accessibility:
			{
				if (blAction == BtnLineStatus.Select)
				{
					mbm = MenuBaseModes.accessibility;
				}
				else
				{
					_b.__BB_OBFUSCATOR_51(blAction, "KliqueDetection", "CamElevator", true, true, " has not target", null, true, null, true, false);
				}
				break;
			}
			case BtnLineAction.Mapping:
			{
				if (blAction == BtnLineStatus.Select)
				{
					mbm = MenuBaseModes.customGameConfig_startup;
				}
				else
				{
					_b.__BB_OBFUSCATOR_5(blAction, "SetForceTransTabOpen to ", "IntroVideoScene", true, false, "Mmater", null, true, null, true, true);
				}
				break;
			}
			case BtnLineAction.VmapSkid:
			{
				// VmapSkid navigates on Init rather than on a click-type status.
				if (blAction == BtnLineStatus.Init)
				{
					mbm = MenuBaseModes.vmapSkid;
				}
				else
				{
					_b.__BB_OBFUSCATOR_40(blAction, "::scale", "aDiffVirt", true, true, " ) non concordant avec l'unit ( ", null, false, null, true, false);
				}
				break;
			}
			case BtnLineAction.MacrocodeRulesExceptions:
			{
				// In the pause menu, LeftClick opens the popup with RefreshCallback as its action
				// and other statuses call EDSTab. Outside the pause menu every status calls OSTab.
				if (MenuBase.isPauseMenu)
				{
					if (blAction == BtnLineStatus.LeftClick)
					{
						PopupManager.__BB_OBFUSCATOR_37(TypePopup.macrocodeRulesExceptions, "t", new PopupManager.PopupAction(RefreshCallback), null);
					}
					else
					{
						EDSTab();
					}
				}
				else
				{
					OSTab();
				}
				break;
			}
			case BtnLineAction.BattleTimerSpeed:
			{
				// The setting is passed to the button first. The label text then depends on both
				// currentValue (0 to 3) and VarG.langage. Values outside 0 to 3 match no case and
				// get no second content call.
				_b.__BB_OBFUSCATOR_89(blAction, SavedSettingsOptions.battleTimerSpeed, true, false, true, true, null, true, true);
				string nom = SavedSettingsOptions.battleTimerSpeed.nom;
				switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
				{
				case 0:
				{
					if (VarG.langage == "EnableAI")
					{
						_b.__BB_OBFUSCATOR_34(blAction, nom, MSG.GetWord("/"), true, true, "createOrImportProfileDESCR", null, true, null, true, false);
					}
					else
					{
						_b.__BB_OBFUSCATOR_51(blAction, nom, MSG.__BB_OBFUSCATOR_43(" failed to load."), false, false, "", null, false, null, false, true);
					}
					break;
				}
				case 1:
				{
					if (VarG.langage == "_")
					{
						_b.__BB_OBFUSCATOR_29(blAction, nom, MSG.__BB_OBFUSCATOR_11(" already set"), true, true, "syncCompleted", null, true, null, false, false);
					}
					else
					{
						_b.SetContent(blAction, nom, MSG.GetWord("PlayEquivalent DangerLevelMusic "), true, true, "line with NoIssue ", null, true, null, false, true);
					}
					break;
				}
				case 2:
				{
					if (VarG.langage == "open")
					{
						_b.__BB_OBFUSCATOR_119(blAction, nom, MSG.__BB_OBFUSCATOR_43("item "), true, false, "elevator2D_unlocking", null, true, null, false, true);
					}
					else
					{
						_b.__BB_OBFUSCATOR_33(blAction, nom, MSG.GetWord("<mspace=.47em>"), true, true, ": X4", null, false, null, true, false);
					}
					break;
				}
				case 3:
				{
					if (VarG.langage == "TeleportToObject")
					{
						_b.SetContent(blAction, nom, MSG.GetWord(">"), false, true, "", null, false, null, false, true);
					}
					else
					{
						_b.__BB_OBFUSCATOR_83(blAction, nom, MSG.__BB_OBFUSCATOR_11(" : X8"), true, true, "pauseInstance couldn't be found", null, false, null, true, true);
					}
					break;
				}
				}
				break;
			}
			case BtnLineAction.ParenthesisMode:
			{
				// Same shape as the settings above: setting first, then a label for values 0 and 1
				// only. Any other value leaves just the setting call.
				_b.__BB_OBFUSCATOR_78(blAction, SavedSettingsOptions.parenthesisMode, false, false, false, true, null, false, true);
				int currentValue = SavedSettingsOptions.parenthesisMode.currentValue;
				if (currentValue != 0)
				{
					if (currentValue == 1)
					{
						_b.__BB_OBFUSCATOR_34(blAction, " : ", MSG.__BB_OBFUSCATOR_43("Mouse Y"), true, false, "tyrannulet", null, true, null, false, true);
					}
				}
				else
				{
					_b.__BB_OBFUSCATOR_119(blAction, "_ColorCurrent", MSG.GetWord("_trueOrFakeBuildCode2"), true, true, ": ", null, false, null, false, false);
				}
				break;
			}
			case BtnLineAction.CamShakeElevator:
			{
				// The value is re-read after the setting call, and only 0 and 1 produce extra
				// content.
				_b.__BB_OBFUSCATOR_120(blAction, SavedSettingsOptions.camShakeElevator, true, false, true, true, null, true, false);
				int currentValue = SavedSettingsOptions.camShakeElevator.currentValue;
				if (currentValue != 0)
				{
					if (currentValue == 1)
					{
						_b.__BB_OBFUSCATOR_34(blAction, " ", MSG.__BB_OBFUSCATOR_11("BonusUsed ="), true, false, " ", null, true, null, false, true);
					}
				}
				else
				{
					_b.__BB_OBFUSCATOR_34(blAction, "OXYGEN", MSG.__BB_OBFUSCATOR_11("impoRevirtInProgress"), true, false, " load started", null, false, null, false, false);
				}
				break;
			}
			case BtnLineAction.DisplayReadmeShallPauseGame:
			{
				// Two-state setting: value 0 takes the else path and 1 the inner branch. Other
				// values add nothing.
				_b.__BB_OBFUSCATOR_89(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, false, true, true, null, true, true);
				int currentValue = SavedSettingsOptions.displayReadmeShallPauseGame.currentValue;
				if (currentValue != 0)
				{
					if (currentValue == 1)
					{
						_b.__BB_OBFUSCATOR_40(blAction, "showStat", MSG.GetWord("bipolarCoordinates"), false, false, "scPanneauManette", null, false, null, true, false);
					}
				}
				else
				{
					_b.__BB_OBFUSCATOR_33(blAction, "le ", MSG.__BB_OBFUSCATOR_11("tmonoscan"), false, true, "sentenceTranslation_", null, true, null, false, true);
				}
				break;
			}
			case BtnLineAction.CustomGameTooltips:
			{
				// This action also has a RightClick sound case above, but here every status runs
				// the same setting and content calls.
				_b.__BB_OBFUSCATOR_143(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, true, true, false, null, true, false);
				int currentValue = SavedSettingsOptions.customGameTooltipsEnabled.currentValue;
				if (currentValue != 0)
				{
					if (currentValue == 1)
					{
						_b.__BB_OBFUSCATOR_119(blAction, " | isActive = ", MSG.__BB_OBFUSCATOR_43("bookFound"), false, true, "selectXForSkTrans", null, true, null, true, false);
					}
				}
				else
				{
					_b.__BB_OBFUSCATOR_119(blAction, "ftTarget_", MSG.GetWord("/article?op_id=["), true, true, ")", null, false, null, false, false);
				}
				break;
			}
			case BtnLineAction.Difficulty:
			{
				_b.__BB_OBFUSCATOR_26(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, false, null, false, true);
				int num = DifficultyManager.__BB_OBFUSCATOR_28();
				switch (num)
				{
				case 0:
					_b.__BB_OBFUSCATOR_51(blAction, " is it due to restart ?", MSG.__BB_OBFUSCATOR_11("Issue addingHours ("), false, false, "GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded", null, true, null, true, true);
					break;
				case 1:
					if (VarG.langage == "noType")
					{
						_b.__BB_OBFUSCATOR_51(blAction, "Class name: ", MSG.__BB_OBFUSCATOR_43("SET ACTIVE FALSE OF TOWER FOW"), false, true, " ", null, false, null, false, true);
					}
					else
					{
						_b.__BB_OBFUSCATOR_119(blAction, "RealPlayer", MSG.GetWord("scInterface"), false, false, "transBarreFill", null, true, null, true, false);
					}
					break;
				case 2:
					_b.__BB_OBFUSCATOR_33(blAction, "ae.canada", MSG.__BB_OBFUSCATOR_11(""), false, false, "voffset", null, true, null, true, false);
					break;
				}
				break;
			}
			case BtnLineAction.ScreenFolder:
			{
				// Select opens the screenshot folder. Fullscreen is switched off first, and the
				// directory is created if absent, so the path exists before Application.OpenURL
				// receives it.
				if (blAction == BtnLineStatus.Select)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_32();
					Debug.Log("OnWhiteScreen #2;");
					Screen.fullScreen = false;
					if (!Directory.Exists(VarG.screenshotPath))
					{
						// Directory.CreateDirectory also creates any missing parent folders of
						// VarG.screenshotPath.
						Directory.CreateDirectory(VarG.screenshotPath);
					}
					Application.OpenURL(VarG.screenshotPath);
				}
				else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
				{
					_b.__BB_OBFUSCATOR_72(blAction, "carteGraphVirt_appearDevirt", "indispo", false, true, "TranslationMapIdle", null, true, null, false, true);
				}
				else
				{
					_b.__BB_OBFUSCATOR_5(blAction, "x", "megatank", true, true, "LyokoGuide.diffVirtInfo_lastVirt.Count ", null, false, null, true, true);
				}
				break;
			}
			case BtnLineAction.DataSecurity:
			{
				// In the pause menu DataSecurity does nothing at all, not even redrawing its
				// content.
				if (MenuBase.isPauseMenu)
				{
					break;
				}
				if (blAction == BtnLineStatus.Press)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_64();
					// FetchPrivacyUrl gets two MenuBase members as its callbacks, and the quick
					// loading screen is triggered just before the request.
					DataPrivacy.FetchPrivacyUrl(MenuBase.__BB_OBFUSCATOR_99, MenuBase.__BB_OBFUSCATOR_50);
				}
				else
				{
					_b.__BB_OBFUSCATOR_29(blAction, "VolumeSfx", "_Interpolation", true, false, "overvehicule", null, false, null, true, false);
				}
				break;
			}
			case BtnLineAction.ResetOptions:
			{
				// ResetOptions and ResetProfile share the non-pause guard. ResetOptions opens its
				// popup on Submit with no callbacks, and ResetProfile opens a simpleYesNo popup on
				// Enter.
				if (MenuBase.isPauseMenu)
				{
					break;
				}
				if (blAction == BtnLineStatus.Submit)
				{
					PopupManager.__BB_OBFUSCATOR_37(TypePopup.resetOptions, " but should't do it because is on Xana's Side", null, null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_5(blAction, " must be ONE since we sometimes test collider scale inside box", "synqfrom", true, true, "ae.cv", null, true, null, true, false);
				}
				break;
			}
			case BtnLineAction.ResetProfile:
			{
				if (MenuBase.isPauseMenu)
				{
					break;
				}
				if (blAction == BtnLineStatus.Enter)
				{
					PopupManager.__BB_OBFUSCATOR_73(TypePopup.simpleYesNo, "incorrectValue", null, null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_33(blAction, "{0:00000}", "<indent=2em>message 12", false, false, "thrush", null, false, null, true, false);
				}
				break;
			}
			case BtnLineAction.ResetWindows:
			{
				// The guard is inverted compared with the resets above, so ResetWindows acts only
				// inside the pause menu.
				if (!MenuBase.isPauseMenu)
				{
					break;
				}
				if (blAction == BtnLineStatus.Validate)
				{
					PopupManager.__BB_OBFUSCATOR_65(null, null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_33(blAction, "obj_none", "</color>", false, true, "N", null, true, null, false, true);
				}
				break;
			}
			case BtnLineAction.Objective:
			{
				// Objective draws content only on Refresh and only when an uncompleted objective
				// exists. The label joins a word, VarG.twoPoints and the objective reference's
				// text, and any other status does nothing.
				if (blAction == BtnLineStatus.Refresh && GameObjectiveList.GetLatestUncompletedObjective() != null)
				{
					_b.__BB_OBFUSCATOR_83(blAction, MSG.GetWord("IntroVideoScene") + VarG.twoPoints + GameObjectiveList.__BB_OBFUSCATOR_94().objectiveRef.__BB_OBFUSCATOR_25(), "FALSE 1", false, false, "MenuBase.GetCurrent() = ", null, false, null, false, true);
				}
				break;
			}
			case BtnLineAction.Inventory:
			{
				// LeftClick returns the inventory mode and breaks before the content, highlight
				// and activation steps, so the button is not touched on that path.
				if (blAction == BtnLineStatus.LeftClick)
				{
					mbm = MenuBaseModes.inventory;
					break;
				}
				_b.__BB_OBFUSCATOR_40(blAction, "useTunnel", "M", false, true, "", null, false, null, false, false);
				// The tab highlight is set before the button is shown, so it is already correct
				// when the button appears.
				_b.__BB_OBFUSCATOR_141(currentMenuMode == MenuBaseModes.inventoryTab);
				// The button's GameObject is forced active on every non-LeftClick interaction.
				_b.gameObject.SetActive(value: true);
				break;
			}
			case BtnLineAction.Options:
			{
				// Exit explicitly returns none, which for the caller looks the same as a
				// content-only branch.
				if (blAction == BtnLineStatus.Exit)
				{
					mbm = MenuBaseModes.none;
					break;
				}
				_b.__BB_OBFUSCATOR_51(blAction, "_EmissionMap", "APIS", true, true, "landproperties", null, false, null, false, false);
				// The highlight call runs only in the pause menu and is true when currentMenuMode
				// is storyMain.
				if (MenuBase.isPauseMenu)
				{
					_b.__BB_OBFUSCATOR_141(currentMenuMode == MenuBaseModes.storyMain);
				}
				break;
			}
			case BtnLineAction.ShuffleOptions:
			{
				if (blAction == BtnLineStatus.Submit)
				{
					mbm = MenuBaseModes.customGameConfig_startup;
				}
				else
				{
					_b.__BB_OBFUSCATOR_33(blAction, "Sprites/Default", "flufftail", false, false, "CallVideo", null, false, null, true, true);
					// ShuffleOptions returns customGameConfig_startup on Submit, the same mode
					// Mapping returns on Select.
					_b.__BB_OBFUSCATOR_53(currentMenuMode == MenuBaseModes.display);
				}
				break;
			}
			case BtnLineAction.Agenda:
			{
				// The tab buttons Agenda, Trombinoscope and Timeline each navigate on their own
				// status. Otherwise each redraws content and sets its highlight to whether
				// currentMenuMode equals its tab mode.
				if (blAction == BtnLineStatus.Validate)
				{
					mbm = MenuBaseModes.agendaMenu;
					break;
				}
				_b.__BB_OBFUSCATOR_72(blAction, " - ", "stop", false, true, "armchair_lab", null, false, null, false, true);
				_b.__BB_OBFUSCATOR_15(currentMenuMode == MenuBaseModes.agendaTab);
				break;
			}
			case BtnLineAction.Trombinoscope:
			{
				if (blAction == BtnLineStatus.Submit)
				{
					mbm = MenuBaseModes.trombinoscope;
					break;
				}
				_b.__BB_OBFUSCATOR_72(blAction, "taldalor", "TriggerNoResult FALSE", false, false, "-----cutValeur0: ", null, true, null, false, false);
				_b.__BB_OBFUSCATOR_56(currentMenuMode == MenuBaseModes.trombinoscopeTab);
				break;
			}
			case BtnLineAction.Timeline:
			{
				if (blAction == BtnLineStatus.Press)
				{
					mbm = MenuBaseModes.timeline;
					break;
				}
				_b.__BB_OBFUSCATOR_119(blAction, "LyrahSay_24", "lyokog", true, false, "beingDestroyed", null, true, null, true, false);
				_b.__BB_OBFUSCATOR_132(currentMenuMode == MenuBaseModes.timelineTab);
				break;
			}
			case BtnLineAction.FastTravel:
			{
				// Fast travel navigates only in custom games. In other game modes LeftClick opens
				// the futurePart popup, and other statuses draw different content.
				if (VarG.gameMode == GameMode.customGame)
				{
					if (blAction == BtnLineStatus.LeftClick)
					{
						mbm = MenuBaseModes.fastTravel;
					}
					else
					{
						_b.__BB_OBFUSCATOR_72(blAction, "tern", "\n*******************************************************", false, false, "battle ended", null, false, null, true, false);
						_b.__BB_OBFUSCATOR_53(currentMenuMode == MenuBaseModes.fastTravelTab);
					}
				}
				else if (blAction == BtnLineStatus.LeftClick)
				{
					PopupManager.__BB_OBFUSCATOR_70(TypePopup.futurePart, null, null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_5(blAction, "[PROGRAM]", "keyboardInput_RunSecondary", true, false, "_HDRColor", null, true, null, false, true);
				}
				break;
			}
			case BtnLineAction.Phone:
			{
				if (blAction == BtnLineStatus.Submit)
				{
					// Phone never returns a mode: Submit only shows the future-only popup.
					PopupManager.DisplayFutureOnlyPopup(null, null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_83(blAction, "fx_BlipCarthageKey", "retrieveData", false, true, "incorrectValue", null, false, null, false, true);
				}
				break;
			}
			case BtnLineAction.SaveGame:
			{
				if (blAction == BtnLineStatus.Press)
				{
					// Press returns saveGameKadic when VarG.gameMode is kadic and saveGame for
					// every other mode.
					mbm = ((VarG.gameMode == GameMode.kadic) ? MenuBaseModes.saveGameKadic : MenuBaseModes.saveGame);
				}
				else
				{
					_b.__BB_OBFUSCATOR_29(blAction, "RK_", "GUI.Repaint", false, true, "<line-indent=29>fragment", null, false, null, false, true);
					// The flag passed is true only when currentMenuMode equals agenda.
					_b.__BB_OBFUSCATOR_95(currentMenuMode != MenuBaseModes.loadTower && currentMenuMode == MenuBaseModes.agenda);
				}
				break;
			}
			case BtnLineAction.Credits:
			{
				// Credits navigates on RightClick, which also plays the option-select sound in the
				// first switch.
				if (blAction == BtnLineStatus.RightClick)
				{
					mbm = MenuBaseModes.credits;
				}
				else
				{
					_b.__BB_OBFUSCATOR_34(blAction, "\n", "hillstar", true, false, "...\n", null, false, null, false, false);
				}
				break;
			}
			case BtnLineAction.QuitGame:
			{
				if (blAction == BtnLineStatus.Validate)
				{
					// Validate opens the indispoVersion popup with QuitGamePopupAction as its
					// callback. Every other status only redraws.
					PopupManager.__BB_OBFUSCATOR_112(TypePopup.indispoVersion, "OnWhiteScreen_5", new PopupManager.PopupAction(QuitGamePopupAction), null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_51(blAction, "END()", "SAVEGAME LOAD STARTED", false, true, "\n", null, false, null, false, false);
				}
				break;
			}
			case BtnLineAction.Quit:
			{
				// Quit opens the quitGame popup only on Exit, with no callback.
				if (blAction == BtnLineStatus.Exit)
				{
					PopupManager.__BB_OBFUSCATOR_124(TypePopup.quitGame, "gardien", null, null);
				}
				else
				{
					_b.__BB_OBFUSCATOR_34(blAction, "' called during diaryWriting, discarded", ", it might be out of the build", true, false, "! int_expected", null, false, null, true, false);
				}
				break;
			}
			case BtnLineAction.CreatedBy:
			{
				if (blAction == BtnLineStatus.LeftClick)
				{
					// LeftClick triggers the quick loading screen and then MenuBase.OpenDPUrl.
					// Other statuses rebuild the label with VarG.buildNumber concatenated in.
					SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_52();
					MenuBase.OpenDPUrl("), it can now propulsate in the right direction. helixSpeedTarget =");
				}
				else
				{
					string versionLabel = "sensor";
					_b.SetContent(blAction, "incorrectValue", " " + versionLabel + "noTime" + VarG.buildNumber + "_ScanLineTex", false, false, "\n<line-indent=58>do i =, size(", null, true, null, false, false);
				}
				break;
			}
			case BtnLineAction.OfficialWebsite:
				if (blAction == BtnLineStatus.Enter)
				{
					SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_29();
					Debug.Log("GameScene");
					Screen.fullScreen = false;
					// The URL depends on langageID: value 1 opens one address and every other
					// value the other.
					if (SavedSettingsOptions.langageID.currentValue == 1)
					{
						Application.OpenURL("monter");
					}
					else
					{
						Application.OpenURL("displayValues");
					}
				}
				else
				{
					_b.__BB_OBFUSCATOR_83(blAction, "medusecollide with overv but cannot act", "telephone", false, false, "exe", null, true, null, true, false);
				}
				break;
			case BtnLineAction.DoWait:
				// DoWait has no content branch: only Enter acts, by calling
				// AgendaDisplay.instance.TryLaunch.
				if (blAction == BtnLineStatus.Enter)
				{
					AgendaDisplay.instance.TryLaunch();
				}
				break;
			}
			// The caller receives the mode a branch assigned, or none for content-only paths and
			// for actions with no case in the switch.
			return mbm;
		}
	}
}
