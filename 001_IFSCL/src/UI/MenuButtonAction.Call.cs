/*
 * Handles a menu button being clicked or refreshed. It first picks a menu sound from the button's
 * own action and the click kind, and plays it only if the button can be interacted with. It then
 * runs the action's behaviour. A left click may return a MenuBaseModes value naming the screen to
 * open, pass a stored setting to MenuButton.ActionB, or open a popup or external path. Other
 * statuses rewrite the button's label through SetContent and, for tab buttons, its
 * continuous-select highlight. The caller passes the current menu mode and receives the mode to
 * switch to, which stays none for actions that do not change screens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using IFSCL.Save;

namespace IFSCL.UI
{
	public class MenuButtonAction
	{
		/// <summary>
		/// Dispatches one button event. The sound is chosen from _b.enm, while the behaviour switch
		/// uses _enmForced whenever it is anything other than IdBased, so a caller can reuse a
		/// button's sound with another action's behaviour.
		/// </summary>
		public static MenuBaseModes Call(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
		{
			// Stays none unless a left-click case picks a screen; for example, a left click on an
			// Audio button returns MenuBaseModes.audio.
			MenuBaseModes defaut = MenuBaseModes.none;

			// Only the sound is gated on the button and its Selectable being present and
			// interactable; the behaviour switch further down runs either way.
			if (_b != null && _b.bt != null && _b.bt.interactable)
			{
				if (blAction == BtnLineStatus.LeftClick)
				{
					// This switch reads _b.enm directly, so a forced action never changes which
					// sound plays.
					switch (_b.enm)
					{
					case BtnLineAction.Inventory:
					case BtnLineAction.SaveGame:
					case BtnLineAction.Phone:
					case BtnLineAction.Agenda:
					case BtnLineAction.ShuffleOptions:
					case BtnLineAction.Trombinoscope:
					case BtnLineAction.Timeline:

						// Buttons that open pause-menu sections share the tab sound.
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						break;
					case BtnLineAction.Options:
						// Options sounds like a tab inside the pause menu and like an option entry
						// elsewhere.
						if (MenuBasePause.pauseInstance)
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
						else
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;
					case BtnLineAction.StoryModeMain:
					case BtnLineAction.StoryModeCarthage:
					case BtnLineAction.ConfigStartup:
					case BtnLineAction.ConfigGenerale:
					case BtnLineAction.ConfigXanaLyoko:
					case BtnLineAction.ConfigXanaEarth:
						// Story and configuration entries use the custom-game selection sound.
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
						break;

					case BtnLineAction.IdBased:
					case BtnLineAction.Difficulty:
					case BtnLineAction.BattleTimerSpeed:
					case BtnLineAction.MacrocodeRulesExceptions:
					case BtnLineAction.ParenthesisMode:
					case BtnLineAction.CamShakeElevator:
						// Settings that cycle through values use the option-select sound.
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
						break;

					case BtnLineAction.Back:
						if (MenuBasePause.pauseInstance)
						{
							// In the pause menu, Back stays silent while one of these sub-screens
							// is open. This check reads the static MenuBase.currentMenuMode, not
							// the currentMenuMode parameter.
							if (!(MenuBase.currentMenuMode == MenuBaseModes.fastTravel
								|| MenuBase.currentMenuMode == MenuBaseModes.agenda
								|| MenuBase.currentMenuMode == MenuBaseModes.inventory
								|| MenuBase.currentMenuMode == MenuBaseModes.phone
								|| MenuBase.currentMenuMode == MenuBaseModes.timeline
								|| MenuBase.currentMenuMode == MenuBaseModes.shuffleOptions
								|| MenuBase.currentMenuMode == MenuBaseModes.trombinoscope
								|| MenuBase.currentMenuMode == MenuBaseModes.saveCustomGame
								|| MenuBase.currentMenuMode == MenuBaseModes.saveStoryGame
								|| MenuBase.currentMenuMode == MenuBaseModes.options))
								BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
						}
						else
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
						break;
					default:
						// Any action not listed above gets the generic select sound.
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
						break;
					}
				}
				else if (blAction == BtnLineStatus.RightClick)
				{
					// A right click plays the decrease sound whatever the action; every other
					// status plays nothing.
					BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
				}
			}

			BtnLineAction enm = _b.enm;
			if (_enmForced != BtnLineAction.IdBased)
                enm = _enmForced;

			switch (enm)
			{
			case BtnLineAction.Fullscreen:
				// A left click flips fullscreen, and the label is written from the requested value
				// rather than read back from Screen.fullScreen. Any other status only reports the
				// current state.
				if (blAction == BtnLineStatus.LeftClick)
				{
					if (Screen.fullScreen)
					{
						Debug.Log("FULL SCREEN TO FALSE");
						Screen.fullScreen = false;

						_b.SetContent(blAction, "fullscreen", MSG.GetWord("no"));
					}
					else
					{
						Screen.fullScreen = true;
						_b.SetContent(blAction, "fullscreen", MSG.GetWord("yes"));
					}
				}
				else
				{
					if (Screen.fullScreen)
						_b.SetContent(blAction, "fullscreen", MSG.GetWord("yes"));
					else
						_b.SetContent(blAction, "fullscreen", MSG.GetWord("no"));
				}
				break;
			
				case BtnLineAction.Audio:
					// Audio, Display, Accessibility, Mapping and VmapSkid share one pattern: a
					// left click returns their sub-screen mode, and anything else writes the label
					// from the given key.
					if (blAction == BtnLineStatus.LeftClick)
					{
						defaut = MenuBaseModes.audio;
					}
					else
					{
						_b.SetContent(blAction, "audio");
					}
					break;
					
				case BtnLineAction.Display:
					if (blAction == BtnLineStatus.LeftClick)
					{
						defaut = MenuBaseModes.display;
					}
					else
					{
						_b.SetContent(blAction, "display");
					}
					break;
				case BtnLineAction.Accessibility:
					if (blAction == BtnLineStatus.LeftClick)
					{
						defaut = MenuBaseModes.accessibility;
					}
					else
					{
						_b.SetContent(blAction, "accessibility");
					}
					break;
				case BtnLineAction.Mapping:
					if (blAction == BtnLineStatus.LeftClick)
					{
						defaut = MenuBaseModes.mapping;
					}
					else
					{
						_b.SetContent(blAction, "mapping");
					}
					break;
				case BtnLineAction.VmapSkid:
					if (blAction == BtnLineStatus.LeftClick)
					{
						defaut = MenuBaseModes.vmapSkid;
					}
					else
					{
						_b.SetContent(blAction, "vmapSkid");
					}
					break;
				
				case BtnLineAction.MacrocodeRulesExceptions:
					// In the pause menu, a left click first shows a confirmation popup, and
					// ActionB runs only inside the confirm callback. Every other path passes
					// futureOnly: true.
					if (MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.LeftClick)
						{
							PopupManager.DisplayWarning(TypePopup.confirmExceptionRuleChange, "", delegate {
							    _b.ActionB(BtnLineStatus.LeftClick, SavedSettingsOptions.macrocodeRulesExceptions);
							});
						}
						else
						{
                            _b.ActionB(blAction, SavedSettingsOptions.macrocodeRulesExceptions, futureOnly: true);
						}
					}
					else
					{
                        _b.ActionB(blAction, SavedSettingsOptions.macrocodeRulesExceptions, futureOnly: true);
					}
					break;
				
				case BtnLineAction.BattleTimerSpeed:
					// After ActionB, the label is rebuilt from currentValue 0 to 3; any other
					// value leaves the label as it was. Polish uses the plain word key and other
					// languages use the _fem key, so a value of 2 with langage "fr" shows
					// "high_fem".
					_b.ActionB(blAction, SavedSettingsOptions.battleTimerSpeed, false, false, false, false);
					string name = SavedSettingsOptions.battleTimerSpeed.nom;
					switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
					{
					case 0:
						if(VarG.langage == "pl")
						{
							_b.SetContent(blAction, name, MSG.GetWord("low"), true, true);
						}
						else
						{
							_b.SetContent(blAction, name, MSG.GetWord("low_fem"), true, true);
						}
						break;
					case 1:
						if(VarG.langage == "pl")
						{
							_b.SetContent(blAction, name, MSG.GetWord("normal"), true, true);
						}
						else
						{
							_b.SetContent(blAction, name, MSG.GetWord("normal_fem"), true, true);
						}
						break;
					case 2:
						if(VarG.langage == "pl")
						{
							_b.SetContent(blAction, name, MSG.GetWord("high"), true, true);
						}
						else
						{
							_b.SetContent(blAction, name, MSG.GetWord("high_fem"), true, true);
						}
						break;
					case 3:
						if(VarG.langage == "pl")
						{
							_b.SetContent(blAction, name, MSG.GetWord("veryhigh"), true, true);
						}
						else
						{
							_b.SetContent(blAction, name, MSG.GetWord("veryhigh_fem"), true, true);
						}
						break;
					}
					break;

				case BtnLineAction.ParenthesisMode:
					// A two-state setting: a stored value of 0 shows "no" and 1 shows "yes". The
					// next three cases follow the same layout.
					_b.ActionB(blAction, SavedSettingsOptions.parenthesisMode);
					switch (SavedSettingsOptions.parenthesisMode.currentValue)
					{
					case 0:
						_b.SetContent(blAction, "parenthesisMode", MSG.GetWord("no"), true, true);
						break;
					case 1:
						_b.SetContent(blAction, "parenthesisMode", MSG.GetWord("yes"), true, true);
						break;
					}
					break;
				
				case BtnLineAction.CamShakeElevator:
					_b.ActionB(blAction, SavedSettingsOptions.camShakeElevator);
					switch (SavedSettingsOptions.camShakeElevator.currentValue)
					{
					case 0:
						_b.SetContent(blAction, "camShakeElevator", MSG.GetWord("no"), true, true);
						break;
					case 1:
						_b.SetContent(blAction, "camShakeElevator", MSG.GetWord("yes"), true, true);
						break;
					}
					break;
				
				case BtnLineAction.DisplayReadmeShallPauseGame:
					_b.ActionB(blAction, SavedSettingsOptions.displayReadmeShallPauseGame);
					switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
					{
					case 0:
						_b.SetContent(blAction, "displayReadmeShallPauseGame", MSG.GetWord("no"), true, true);
						break;
					case 1:
						_b.SetContent(blAction, "displayReadmeShallPauseGame", MSG.GetWord("yes"), true, true);
						break;
					}
					break;
				
				case BtnLineAction.CustomGameTooltips:
					_b.ActionB(blAction, SavedSettingsOptions.customGameTooltipsEnabled);
					switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
					{
					    case 0:
						    _b.SetContent(blAction, "customGameTooltips", MSG.GetWord("no"), true, true);
						    break;
					    case 1:
						    _b.SetContent(blAction, "customGameTooltips", MSG.GetWord("yes"), true, true);
						    break;
					}
					break;
				
				case BtnLineAction.Difficulty:
					_b.ActionB(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, false);
					// The label comes from DifficultyManager.GetLevel() rather than from
					// difficultyLevel.currentValue, so it shows whatever level the manager reports
					// after ActionB. Only the normal level has a Polish/_fem split.
					switch (DifficultyManager.GetLevel())
					{
					    case 0:
						    _b.SetContent(blAction, "difficulty", MSG.GetWord("easy"), true, true);
						    
						    break;
					    case 1:
						    if(VarG.langage == "pl")
						    {
							    _b.SetContent(blAction, "difficulty", MSG.GetWord("normal"), true, true);
						    }
						    else
						    {
							    _b.SetContent(blAction, "difficulty", MSG.GetWord("normal_fem"), true, true);
						    }
						    
						    break;
					    case 2:
						    _b.SetContent(blAction, "difficulty", MSG.GetWord("hard"), true, true);
						    
						    break;
					}
					break;
					
				case BtnLineAction.ScreenFolder:
					if (blAction == BtnLineStatus.LeftClick)
					{
						// Shows the quick loading screen and leaves fullscreen. It creates the
						// screenshot folder if it is missing, so OpenURL always gets an existing
						// path.
						SystemWorldCanvas.instance.quickLoadingScreen.Launch();

						Debug.Log("FULL SCREEN TO FALSE");
						Screen.fullScreen = false;

						if (!System.IO.Directory.Exists(VarG.screenshotPath))
						{
							System.IO.Directory.CreateDirectory(VarG.screenshotPath);
						}
						
						Application.OpenURL(VarG.screenshotPath);
					}
					else
					{
						// On macOS the label gets an extra description key; other systems get the
						// default description.
						if(SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
						{
							_b.SetContent(blAction, "screenFolder", "", true, true, "screenFolderMacDESCR");
						}
						else
						{
							_b.SetContent(blAction, "screenFolder", "", true, true);
						}
					}
					break;
					
				case BtnLineAction.DataSecurity:
					// Only available outside the pause menu; in the pause menu the event does
					// nothing, not even a label update. The privacy address is fetched
					// asynchronously, with MenuBase handling success and failure.
					if(MenuBase.isPauseMenu == false)
					{
						if (blAction == BtnLineStatus.LeftClick)
						{
                            SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                            DataPrivacy.FetchPrivacyUrl(MenuBase.OpenDPUrl, MenuBase.OnDPFailure);
						}
						else
						{
							_b.SetContent(blAction, "dataSecurity", "", true, true);
						}
					}
					break;
				
				case BtnLineAction.ResetOptions:
					// Both reset actions work only outside the pause menu and just open a
					// confirmation popup here, with no callback passed.
					if(MenuBase.isPauseMenu == false)
					{
						if (blAction == BtnLineStatus.LeftClick)
						{
							PopupManager.DisplayWarning(TypePopup.resetOptionsConfirm);
						}
						else
						{
							_b.SetContent(blAction, "resetOptions", "", true, true);
						}
					}
					break;
				case BtnLineAction.ResetProfile:
					if(MenuBase.isPauseMenu == false)
					{
						if (blAction == BtnLineStatus.LeftClick)
						{
							PopupManager.DisplayWarning(TypePopup.resetProfileConfirm);
						}
						else
						{
							_b.SetContent(blAction, "resetProfile", "", true, true);
						}
					}
					break;
					
				case BtnLineAction.ResetWindows:
					// ResetWindows is the reverse case: it responds only inside the pause menu,
					// and there a left click only shows the future-only popup.
					if(MenuBase.isPauseMenu)
					{
						if (blAction == BtnLineStatus.LeftClick)
						{
							PopupManager.DisplayFutureOnlyPopup();
						}
						else
						{
							_b.SetContent(blAction, "resetWindowsPos", "", true, true);
						}
					}
					break;

			case BtnLineAction.Objective:
				// Refreshes only for the status equal to default(BtnLineStatus), and only while an
				// uncompleted objective exists. That lookup is called again to build the text.
				if (blAction == default(BtnLineStatus) && GameObjectiveList.GetLatestUncompletedObjective() != null)
				{
					_b.SetContent(blAction, MSG.GetWord("objective") + VarG.twoPoints + GameObjectiveList.GetLatestUncompletedObjective().objectiveRef.GetTranslatedName(), "", false, false);
				}
				break;

			case BtnLineAction.Inventory:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.inventory;
				}
				else
				{
					// Unlike the other tabs, refreshing Inventory also re-activates the button's
					// GameObject.
					_b.SetContent(blAction, "inventory");
					// Highlights the tab when the mode passed in by the caller is this tab's
					// screen.
					_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.inventory);
					_b.gameObject.SetActive(true);
				}
				break;

			case BtnLineAction.Options:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.options;
				}
				else
				{
					_b.SetContent(blAction, "options");
					// Options is highlighted only in the pause menu, where it acts as a tab.
					if (MenuBase.isPauseMenu) _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.options);
				}
				break;

			case BtnLineAction.ShuffleOptions:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.shuffleOptions;
				}
				else
				{
					_b.SetContent(blAction, "shuffleOptions");
					_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.shuffleOptions);
				}
				break;


			case BtnLineAction.Agenda:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.agenda;
				}
				else
				{
					_b.SetContent(blAction, "agenda");
					_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.agenda);
				}
				break;
			case BtnLineAction.Trombinoscope:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.trombinoscope;
				}
				else
				{
					_b.SetContent(blAction, "trombinoscope");
					_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.trombinoscope);
				}
				break;
			case BtnLineAction.Timeline:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.timeline;
				}
				else
				{
					_b.SetContent(blAction, "timeline");
					_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.timeline);
				}
				break;
			case BtnLineAction.FastTravel:
				// Fast travel opens only in Story mode. Elsewhere a left click shows the
				// unavailable-outside-story popup, and the label is written with the last
				// SetContent flag set, as for Phone.
				if (VarG.gameMode == GameMode.Story)
				{
					if (blAction == BtnLineStatus.LeftClick)
					{
						defaut = MenuBaseModes.fastTravel;
					}
					else
					{
						_b.SetContent(blAction, "fastTravel");
						_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.fastTravel);
					}
				}
				else
				{
					if (blAction == BtnLineStatus.LeftClick)
					{
						PopupManager.DisplayFutureOnlyPopup(TypePopup.indispoOutsideStoryTemp);
					}
					else
					{
						_b.SetContent(blAction, "fastTravel", "", true, false, "", null, false, null, true);
					}
				}
				break;
			case BtnLineAction.Phone:
				if (blAction == BtnLineStatus.LeftClick)
				{
					// Phone never opens a screen; a left click always shows the future-only popup.
					PopupManager.DisplayFutureOnlyPopup();
				}
				else
				{
					_b.SetContent(blAction, "phone", "", true, false, "", null, false, null, true);
				}
				break;

			case BtnLineAction.SaveGame:
				if (blAction == BtnLineStatus.LeftClick)
				{
					// The save screen depends on the game mode, and the tab is highlighted while
					// either save screen is open.
					if (VarG.gameMode == GameMode.Story)
						defaut = MenuBaseModes.saveStoryGame;
					else
						defaut = MenuBaseModes.saveCustomGame;
				}
				else
				{
					_b.SetContent(blAction, "save");
					_b.SetContinousSelectState(currentMenuMode == MenuBaseModes.saveCustomGame || currentMenuMode == MenuBaseModes.saveStoryGame);
				}
				break;

			case BtnLineAction.Credits:
				if (blAction == BtnLineStatus.LeftClick)
				{
					defaut = MenuBaseModes.credits;
				}
				else
				{
					_b.SetContent(blAction, "credits");
				}
				break;

			case BtnLineAction.QuitGame:
				if (blAction == BtnLineStatus.LeftClick)
				{
					// QuitGame starts the menu-to-quit transition only from the confirm callback.
					// Quit shows the same popup without a callback.
					PopupManager.DisplayWarning(TypePopup.quitGameConfirm, "", delegate {
					    SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToQuit);
					});
				}
				else
				{
					_b.SetContent(blAction, "quitter");
				}
				break;
				
			case BtnLineAction.Quit:
				if (blAction == BtnLineStatus.LeftClick)
				{
					PopupManager.DisplayWarning(TypePopup.quitGameConfirm);
				}
				else
				{
					_b.SetContent(blAction, "quitter");
				}
				break;
				case BtnLineAction.CreatedBy:
					if (blAction == BtnLineStatus.LeftClick)
					{
                        SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                        // The label shows the build type and VarG.buildNumber after the author
                        // text.
                        MenuBase.OpenDPUrl("http://author.example/");
					}
					else
					{
                            string typeVersion = "public";
                            _b.SetContent(blAction, "creerPar", "Veldabex [build " + typeVersion + " " + VarG.buildNumber + "]", true, true, "authorDESCR");
					}
					break;
				case BtnLineAction.OfficialWebsite:
					if (blAction == BtnLineStatus.LeftClick)
					{
						SystemWorldCanvas.instance.quickLoadingScreen.Launch();

						Debug.Log("FULL SCREEN TO FALSE");
						Screen.fullScreen = false;

                        // A langageID of 1 opens the first address; every other value opens the
                        // second.
                        switch (SavedSettingsOptions.langageID.currentValue)
                        {
                            case 1:
                                Application.OpenURL("http://ifscl-site.example/ifscl/");
                                break;
                            default:
                                Application.OpenURL("http://en.ifscl-site.example/ifscl/");
                                break;
                        }
					}
					else
					{
						_b.SetContent(blAction, "siteOfficiel");
					}
					break;

			case BtnLineAction.DoWait:
				if (blAction == BtnLineStatus.LeftClick)
				{
					// DoWait acts only on a left click, asking the agenda display to try to
					// launch. Other statuses leave the button unchanged.
					AgendaDisplay.instance.TryLaunch();
				}
                break;
			}
			// The caller uses this to switch menus; none means the current screen stays.
			return defaut;
		}
	}
	
}
