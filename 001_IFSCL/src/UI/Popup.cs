/*
 * A Unity popup component that picks its title, body and button labels from a TypePopup value,
 * pauses game time while it is shown, reads keyboard shortcuts each frame, and runs a
 * type-specific action once the player confirms. Display stores the override text, location and
 * confirm/cancel delegates, moves status to Opening, fills the texts, and decides whether the
 * cancel button shows. On first activation, if no other popup is active, it also saves
 * Time.timeScale into the shared static timeScaleBeforePause. Confirm snapshots the delegate, type
 * and teleport target, then Hide clears the delegates, starts the closing animation (or closes at
 * once when direct) and passes the snapshot to CompleteHide_FromConfirm. AnmOnAppearEnd and
 * AnmOnDisappearEnd finish the two transitions, moving status to Open and Closed; the latter
 * restores time only when no popup, pause mode or freeze overlay remains.
 */
using System;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class Popup : MonoBehaviour
	{
		/// <summary>
		/// Empty hook called as the last step of Display, after texts and buttons are set, so a
		/// subclass can add content on top of them.
		/// </summary>
		protected virtual void OnDisplay()
		{
		}

		public virtual void Update()
		{
			// Shortcuts stay live while Opening and Open. Blocking Closing and Closed stops a key
			// held during the disappear animation from confirming or cancelling a second time.
			if (this.status == OpenCloseStatus.Closing || this.status == OpenCloseStatus.Closed)
			{
				return;
			}
			if (!this.shortcutsEnabled)
			{
				return;
			}
			// In this mode only the radial menu key is read; Enter and Escape are ignored.
			if (this.overlayKey_AsConfirmButton)
			{
				if (Input.GetKeyDown(RadialMenuV2.menuKey))
				{
					this.Confirm();
				}
			}
			else if (this.typePopup == TypePopup.mapKey)
			{
				// In key-mapping mode Enter backs out without rebinding, and any other key press
				// is treated as a candidate binding.
				if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
				{
					this.Cancel();
				}
				else if (Input.anyKeyDown)
				{
					// Mouse buttons also raise anyKeyDown; returning here lets clicks reach the
					// popup buttons without triggering the warning below.
					if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
					{
						return;
					}
					// The first key in array order that went down this frame is taken, so pressing
					// several keys at once binds whichever comes first in desiredKeys.
					foreach (KeyCode desiredKey in this.desiredKeys)
					{
						if (Input.GetKeyDown(desiredKey))
						{
							// For mapKey popups overrideText holds the name of the input being
							// rebound, not text to display.
							string inputName = this.overrideText;
							if (inputName == "keyboardInput_Left" || inputName == "keyboardInput_Right" || inputName == "keyboardInput_Down" || inputName == "keyboardInput_Up" || inputName == "keyboardInput_Run" || inputName == "keyboardInput_Interact")
							{
								KeyboardInputs.SetKeyboardKey(this.overrideText, desiredKey);
							}
							else
							{
								Debug.LogError("keyboard input doesn't exist");
							}
							// Control strings are refreshed and the popup confirms even when the
							// input name was not one of the six known names.
							KeyboardInputs.UpdateControlStrings();
							this.Confirm();
							return;
						}
					}
					// Reached when no accepted key went down, such as arrows or function keys;
					// this requires a PopupSubWarn component on the same GameObject.
					base.gameObject.GetComponent<PopupSubWarn>().Display(MSG.GetPopupSentence("keyCannotBeUsed"));
				}
			}
			else
			{
				// E, Enter, Space and Backspace confirm, except for the profile popups that
				// CanConfirmWithKeyboardKey excludes.
				if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Backspace))
				{
					if (this.CanConfirmWithKeyboardKey())
					{
						this.Confirm();
					}
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					// For these three types Escape confirms instead of cancelling, because their
					// Cancel leaves fullscreen, shows a loading screen and opens an external page.
					if (this.typePopup == TypePopup.indispoVersion || this.typePopup == TypePopup.indispoOutsideStoryTemp || this.typePopup == TypePopup.indispoDexanatification)
					{
						this.Confirm();
					}
					else
					{
						this.Cancel();
					}
				}
			}
		}

		/// <summary>
		/// False only for the three profile creation and import types.
		/// </summary>
		public bool CanConfirmWithKeyboardKey()
		{
			return this.typePopup != TypePopup.createOrImportProfile && this.typePopup != TypePopup.createProfile && this.typePopup != TypePopup.importProfile;
		}

		/// <summary>
		/// Takes a snapshot of the values rather than reading the fields, because Hide has already
		/// set the delegates to null by the time this runs. The caller's delegate always runs
		/// before the type-specific action below.
		/// </summary>
		public static void CompleteHide_FromConfirm(PopupManager.PopupAction delegateIfConfirmSave, TypePopup typePopupSave, string teleportSave = "", LocationProperty _teleportToLoc = default(LocationProperty))
		{
			DebugLogList.LogRealCanvas("POPUP/ CompleteConfirm " + typePopupSave.ToString());
			if (delegateIfConfirmSave != null)
			{
				delegateIfConfirmSave();
			}
			// Types with no case here get nothing beyond the delegate.
			switch (typePopupSave)
			{
			case TypePopup.gameOverOffer:
			case TypePopup.gameOverOfferDefXana:
				Results.CallGameEnded("", true, ResultType.Fail);
				return;
			case TypePopup.offerAbandonUnit:
				EndGameStats.localStats.hasAbandonnedLwForWait = true;
				return;
			case TypePopup.useHeadset:
				SupercalculateurLocManager.instance.scDerivateur.OnUseHeadsetConfirm();
				SceneLoadManager.ScToNeuralCorridor(true);
				return;
			case TypePopup.useScanner:
				Scanographe3D.frontierScanographe.Close(false);
				// Teleports into the scanographe of the entry at index 2 of Scanner.liste.
				TeleportManager.TeleportToObject(Scanner.liste[2].scanographe.inside.gameObject, FadeType.White, false, CableType.classic);
				return;
			case TypePopup.offerQuitDemo:
				Results.CallGameEnded("", true, ResultType.Win);
				return;
			case TypePopup.quitGameConfirm:
				Results.CallGameEnded("", true, ResultType.Neutral);
				return;
			case TypePopup.resetOptionsConfirm:
				SavedGameOptions.ResetToDefault();
				SavedSettingsOptions.ResetToDefault(false);
				KeyboardInputs.SetKeyboardFromVarG();
				MenuBase.baseInstance.Initialisation(MenuBaseModes.options, true);
				return;
			case TypePopup.resetProfileConfirm:
				SavedProfileOptions.ResetToDefault(false);
				MenuBase.baseInstance.Initialisation(MenuBaseModes.options, true);
				return;
			case TypePopup.skipCutscene:
				CutsceneManager.SkipOrEndCurrent(true, false, false);
				return;
			case TypePopup.gotoOverride:
				// teleportSave is only filled by Display for goto popups with a non-empty
				// overrideText; when it is empty, nothing teleports and a critical message is
				// shown.
				if (teleportSave == "")
				{
					MSG.AffCriticalInfo("cannot teleport to destination, teleportSave is null");
					return;
				}
				RealPlayerParametersV2.instance.TeleportTo(_teleportToLoc, FadeType.Dark, teleportSave);
				return;
			case TypePopup.gotoOverrideDoor:
				if (teleportSave == "")
				{
					MSG.AffCriticalInfo("cannot teleport to destination, teleportSave is null");
					return;
				}
				RealPlayerParametersV2.instance.TeleportTo(_teleportToLoc, FadeType.Dark, teleportSave);
				return;
			case TypePopup.hopperNeededForEarthCode:
				LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).currentValue = 1;
				MenuBase.baseInstance.Initialisation(MenuBaseModes.customGameConfig_general, true);
				return;
			case TypePopup.lyokoNeededForAelitaLiveOnLyoko:
				LevelableOption.GetOp(GameOptionName.lyokoOnStartup).SetValue(1);
				MenuBase.baseInstance.Initialisation(MenuBaseModes.customGameConfig_startup, true);
				return;
			case TypePopup.onBoarding:
				if (ReadmeOverlay.Instance != null)
				{
					ReadmeOverlay.Instance.FinishOnBoardingTuto();
					return;
				}
				// When no ReadmeOverlay exists, the onboarding confirm does nothing more.
				break;
			case TypePopup.aelitaLivesOnLyokoNeededForMonoscan:
				LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).SetValue(1);
				MenuBase.baseInstance.Initialisation(MenuBaseModes.customGameConfig_startup, true);
				return;
			case TypePopup.confirmExceptionRuleChange:
				// Closes both macrocode windows on the LP target first, then regenerates every
				// software code whose blocks still report at least one issue.
				ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.LP).CloseWin(true);
				ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.LP).CloseWin(true);
				foreach (SoftwareCode softwareCode in SoftwareCode.liste.Where((SoftwareCode software) => software.GetTotalIssues_AllBlocks() > 0))
				{
					softwareCode.Generation();
				}
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Only the first call after a popup was hidden does the one-time work (saving time scale,
		/// freezing the scene, activating the GameObject). Calling it again on a shown popup only
		/// refills texts and replays the appear animation.
		/// </summary>
		public void Display(TypePopup newTypePopup = TypePopup.NONE, string _overrideText = "", PopupManager.PopupAction _delegateIfConfirm = null, PopupManager.PopupAction _delegateIfCancel = null, LocationProperty _loc = default(LocationProperty))
		{
			this.overrideText = _overrideText;
			this.teleportToLoc = _loc;
			this.delegateIfConfirm = _delegateIfConfirm;
			this.delegateIfCancel = _delegateIfCancel;
			DebugLogList.LogRealCanvas("POPUP/ Display  " + newTypePopup.ToString() + " | fenlerenWhiteOn: " + FenlerenCore.IsWhiteOn().ToString());
			// Game over offers are skipped during the white screen or once the offer was already
			// shown. The text, location and delegates assigned above are kept even when this
			// returns.
			if (newTypePopup == TypePopup.gameOverOffer || newTypePopup == TypePopup.gameOverOfferDefXana)
			{
				if (FenlerenCore.IsWhiteOn() || EndGameStats.gameOverOffer_CalledOnce)
				{
					return;
				}
			}
			// The confirm button is turned back on here because qualityUpdating switches it off.
			if (this.buttonConfirm != null)
			{
				this.buttonConfirm.SetActive(true);
			}
			this.status = OpenCloseStatus.Opening;
			// active becomes the cancel button's visibility: it stays true for yes/no popups and
			// is set false for single-button types.
			bool active = true;
			this.typePopup = newTypePopup;
			if (this.icon != null)
			{
				// The icon is hidden for NONE. Only the PopupManager's popupImpossible instance
				// swaps its sprite by type.
				this.icon.enabled = (newTypePopup != TypePopup.NONE);
				if (this == PopupManager.instance.popupImpossible)
				{
					switch (this.typePopup)
					{
					case TypePopup.gameOverOffer:
					case TypePopup.gameOverOfferDefXana:
						this.icon.sprite = PopupManager.instance.xanaIcon;
						break;
					case TypePopup.unlockInStoryMode:
						this.icon.sprite = PopupManager.instance.keylockIcon;
						break;
					default:
						this.icon.sprite = PopupManager.instance.warningIcon;
						break;
					}
				}
			}
			// A NONE popup is still displayed after this message; it falls to the default case, so
			// it shows no cancel button.
			if (this.typePopup == TypePopup.NONE)
			{
				MSG.AffCriticalInfo("NOTHING POPUP CANNOT BE CALLED");
			}
			switch (this.typePopup)
			{
			case TypePopup.impossibleInfo:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence("indispoVersion");
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.indispoVersion:
			case TypePopup.indispoOutsideStoryTemp:
			case TypePopup.indispoDexanatification:
				active = false;
				// The sentence key is the enum name itself. The second button label is set, but
				// its active state is left unchanged further down.
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString());
				this.btnsTXT[0].text = "ok";
				this.btnsTXT[1].text = "changelog";
				break;
			case TypePopup.earthAttackMinimum:
			case TypePopup.lyokoMinimum:
			case TypePopup.oldCommandsInfo:
			case TypePopup.bugReportOutdated:
			case TypePopup.noReportWhileSubmit:
			case TypePopup.optionsIncompatible:
			case TypePopup.fixAMD:
			case TypePopup.crashWarning:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString());
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.alertsManager:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString());
				break;
			case TypePopup.crouchInfo:
				if (this.icon != null)
				{
					this.icon.enabled = false;
				}
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString());
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.useHeadset:
			case TypePopup.useScanner:
				if (this.icon != null)
				{
					this.icon.enabled = false;
				}
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString());
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.quitIFSCLConfirm:
			case TypePopup.quitGameConfirm:
			case TypePopup.resetOptionsConfirm:
			case TypePopup.hopperNeededForEarthCode:
			case TypePopup.lyokoNeededForAelitaLiveOnLyoko:
			case TypePopup.offerQuitDemo:
			case TypePopup.aelitaLivesOnLyokoNeededForMonoscan:
			case TypePopup.confirmLoadGame:
			case TypePopup.overwriteSaveGame:
			case TypePopup.confirmSaveGame:
			case TypePopup.confirmExceptionRuleChange:
			case TypePopup.didCompletedCh01previously:
			case TypePopup.deleteSaveGame:
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString());
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.resetProfileConfirm:
				// The [USERNAME] placeholder is replaced by the profile name wrapped in white
				// rich-text colour tags.
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString()).Replace("[USERNAME]", "<color=white>" + SavedProfileOptions.username + "</color>");
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.simpleYesNo:
				// simpleYesNo and simple use overrideText as a sentence key, while
				// simplePretranslated shows it verbatim.
				this.contentTXT[0].text = MSG.GetPopupSentence(this.overrideText);
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.simple:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence(this.overrideText);
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.simplePretranslated:
				active = false;
				this.contentTXT[0].text = this.overrideText;
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.qualityUpdating:
				active = false;
				// No button is shown for this type, and buttonConfirm and icon are used without
				// null checks. The quality change itself waits for AnmOnAppearEnd, so this text is
				// visible first.
				this.buttonConfirm.SetActive(false);
				this.icon.enabled = false;
				this.contentTXT[0].text = MSG.GetSentence("pleaseWait") + "\n" + MSG.GetPopupSentence("qualityUpdate") + "\n...";
				break;
			case TypePopup.gameOverOffer:
				// Setting this flag makes the check at the top of Display refuse any later game
				// over offer.
				EndGameStats.gameOverOffer_CalledOnce = true;
				this.contentTXT[0].text = MSG.GetPopupSentence("gameOver_offer") + "\n" + MSG.GetPopupSentence("askResign");
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.gameOverOfferDefXana:
				EndGameStats.gameOverOffer_CalledOnce = true;
				this.contentTXT[0].text = MSG.GetPopupSentence("gameOver_offerXanaelita") + "\n" + MSG.GetPopupSentence("askResign");
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.skipCutscene:
				if (this.opaqueBg != null)
				{
					this.opaqueBg.SetActive(true);
				}
				this.contentTXT[0].text = MSG.GetPopupSentence("skipCutsceneConfirm");
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				// The cutscene stays paused until Cancel unpauses it or Confirm skips it.
				CutsceneManager.cutscenePlayer.PauseFromPopup();
				break;
			case TypePopup.onBoarding:
				active = false;
				this.titleTXT.text = MSG.GetPopupSentence("onBoarding_Title");
				this.contentTXT[0].text = MSG.GetPopupSentence("onBoarding_0");
				break;
			case TypePopup.rewatchSeries:
			case TypePopup.playStoryFirst:
				active = false;
				this.titleTXT.text = MSG.GetPopupSentence(newTypePopup.ToString());
				this.contentTXT[0].text = MSG.GetPopupSentence(newTypePopup.ToString() + "DESCR");
				this.btnsTXT[0].text = MSG.GetWord("continuer");
				break;
			case TypePopup.createOrImportProfile:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence("createOrImportProfileDESCR");
				this.btnsTXT[0].text = MSG.GetPopupSentence("createNewProfile");
				this.btnsTXT[1].text = MSG.GetPopupSentence("importPrevProfile");
				break;
			case TypePopup.createProfile:
				// [X] is replaced with VarG.followTxtVersionX; the body text is not set for
				// createProfile.
				this.titleTXT.text = MSG.GetPopupSentence("createProfileForCycleX").Replace("[X]", VarG.followTxtVersionX);
				this.btnsTXT[0].text = MSG.GetWord("continuer");
				break;
			case TypePopup.importProfile:
				this.titleTXT.text = MSG.GetPopupSentence("importProfileForCycleX").Replace("[X]", VarG.followTxtVersionX);
				this.contentTXT[0].text = MSG.GetPopupSentence("importProfileDESCR");
				this.contentTXT[1].text = MSG.GetPopupSentence("noProfileFound");
				this.btnsTXT[0].text = MSG.GetWord("continuer");
				break;
			case TypePopup.intentionNote:
				active = false;
				this.titleTXT.text = MSG.GetPopupSentence("intentionNote");
				this.contentTXT[0].text = MSG.GetPopupSentence("intentionNoteDESCR");
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.sendToScanners:
			case TypePopup.sendToLab:
			case TypePopup.readyToGo:
			case TypePopup.readyToGoSportsClass:
				// The sentence key is the enum name, and [X] is replaced with overrideText after
				// UppercaseFirst.
				this.contentTXT[0].text = MSG.GetPopupSentence(this.typePopup.ToString()).Replace("[X]", this.overrideText.UppercaseFirst());
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.watchIntro:
				this.contentTXT[0].text = MSG.GetPopupSentence("watchIntro");
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.futurePart:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence("futurePart");
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.offerAbandonUnit:
				// offerAbandonUnit and afterKnock set only button labels; their body comes from
				// overrideText in the block below.
				this.btnsTXT[0].text = MSG.GetWord("yes");
				this.btnsTXT[1].text = MSG.GetWord("no");
				break;
			case TypePopup.afterKnock:
				active = false;
				this.btnsTXT[0].text = "ok";
				break;
			case TypePopup.mapKey:
			{
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence("pressAnyKey");
				break;
			}
			case TypePopup.disclaimer:
			case TypePopup.endMissionTransfScanVirt:
			case TypePopup.cannotCode:
			case TypePopup.unavailableStoryMode:
			case TypePopup.unlockInStoryMode:
				active = false;
				this.contentTXT[0].text = MSG.GetPopupSentence(this.typePopup.ToString());
				this.btnsTXT[0].text = "ok";
				break;
			default:
				active = false;
				break;
			}
			// A non-empty overrideText overrides the body for most types. It is skipped where
			// overrideText was already used as a sentence key, an input name or the [X] value.
			if (!(this.overrideText == "") && this.typePopup != TypePopup.simpleYesNo && this.typePopup != TypePopup.simple)
			{
				// goto types fall to the default case above, so active is forced back to true here
				// to show the No button.
				if (this.typePopup == TypePopup.gotoOverride || this.typePopup == TypePopup.gotoOverrideDoor)
				{
					active = true;
					if (this.overrideText.Contains("_from_"))
					{
						// When overrideText contains "_from_", the place name comes from _loc;
						// otherwise it comes from overrideText. In both cases "Damaged" is removed
						// and the text lowercased before lookup, so "LabDamaged" becomes "lab".
						this.contentTXT[0].text = MSG.GetPopupSentence("gotoOverride").Replace("[X]", MSG.GetName(_loc.ToString().Replace("Damaged", "").ToLower()));
					}
					else
					{
						this.contentTXT[0].text = MSG.GetPopupSentence("gotoOverride").Replace("[X]", MSG.GetName(this.overrideText.Replace("Damaged", "").ToLower()));
					}
					DebugLogList.LogRealCanvas("POPUP/ teleportTo " + this.overrideText);
					// teleportTo is only ever assigned here; Confirm later snapshots it for the
					// teleport.
					this.teleportTo = this.overrideText;
					this.teleportToLoc = _loc;
					this.btnsTXT[0].text = MSG.GetWord("yes");
					this.btnsTXT[1].text = MSG.GetWord("no");
				}
				else if (this.typePopup != TypePopup.mapKey && this.typePopup != TypePopup.sendToLab && this.typePopup != TypePopup.sendToScanners && this.typePopup != TypePopup.readyToGo && this.typePopup != TypePopup.readyToGoSportsClass)
				{
					this.contentTXT[0].text = this.overrideText;
				}
			}
			// For the three indispo types the cancel button keeps whatever active state it had.
			if (this.buttonCancel && this.typePopup != TypePopup.indispoVersion && this.typePopup != TypePopup.indispoOutsideStoryTemp && this.typePopup != TypePopup.indispoDexanatification)
			{
				this.buttonCancel.SetActive(active);
			}
			if (!this.activated)
			{
				// The time scale is saved only when no popup is active yet, so a popup stacked on
				// another does not overwrite the value the first one saved.
				if (PopupManager.HasPopupActivated() == TypePopup.NONE)
				{
					DebugLogList.LogRealCanvas("TIME SaveTimeScale before pause: " + Time.timeScale.ToString());
					Popup.timeScaleBeforePause = Time.timeScale;
					if (VideoPlayer3D.Instance)
					{
						VideoPlayer3D.Instance.OnPopupDisplayed();
					}
				}
				// A QuickScene takes precedence; the game scene is frozen only when none exists.
				if (QuickScene.instance)
				{
					QuickScene.instance.OnPopupDisplayed();
				}
				else if (GameSceneTime.instance)
				{
					GameSceneTime.instance.TryFreezeGame();
				}
				base.gameObject.SetActive(true);
				this.activated = true;
			}
			// Restarts the appear animation from time zero even if the popup was already on
			// screen.
			this.animator.Play("popup_appear", -1, 0f);
			ProgramsF.KillAllKeyboardFocus();
			RealPlayerParametersV2.OnPopupDisplayed();
			RadialMenuV2.OnPopupDisplayed();
			BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupOpen);
			CursorManager.Check();
			this.OnDisplay();
		}

		private void Awake()
		{
			this.activated = false;
		}

		/// <summary>
		/// Quality settings are applied only once the popup has fully appeared, so the wait message
		/// is on screen during the change.
		/// </summary>
		public virtual void AnmOnAppearEnd()
		{
			if (this.typePopup == TypePopup.qualityUpdating)
			{
				SavedSettingsOptions.wantedQualityIndex.SetValue(MenuBase.tempQuality);
				QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
				QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
				OptimizationManager.StaticResetQuality();
			}
			this.status = OpenCloseStatus.Open;
		}

		/// <summary>
		/// Clears activated before the checks below, so a later Display does its one-time setup
		/// again.
		/// </summary>
		public void AnmOnDisappearEnd()
		{
			DebugLogList.LogRealCanvas("POPUP/ AnmOnDisappearEnd: " + this.typePopup.ToString());
			this.typePopup = TypePopup.NONE;
			this.activated = false;
			// Time is restored only when pause mode is off, no popup remains and no freeze overlay
			// is displayed. A saved scale of 0 skips the unfreeze calls below.
			if (!VarG.modePause && PopupManager.HasPopupActivated() == TypePopup.NONE && !RealWorldCanvas.IsAnyFreezeTimeOverlay_Displayed())
			{
				if (!CutscenePlayer.IsSkippingWithTimeFreeze())
				{
					GameSpeedControl.AdjustSpeedFromCode(Popup.timeScaleBeforePause);
				}
				if (Popup.timeScaleBeforePause > 0f)
				{
					if (QuickScene.instance)
					{
						QuickScene.instance.OnPopupHidden();
					}
					else
					{
						if (GameScene.Instance)
						{
							GameSceneTime.instance.TryUnfreezeGame();
						}
						if (VideoPlayer3D.Instance)
						{
							VideoPlayer3D.Instance.OnPopupHidden();
						}
					}
				}
			}
			// The radial menu is rechecked every time, but the player callback runs only when no
			// popup remains.
			RadialMenuV2.Check();
			if (PopupManager.HasPopupActivated() == TypePopup.NONE)
			{
				RealPlayerParametersV2.OnHidePopup();
			}
			this.status = OpenCloseStatus.Closed;
			if (this.opaqueBg != null)
			{
				this.opaqueBg.SetActive(false);
			}
			// Deactivating the GameObject also stops Update until the next Display.
			base.gameObject.SetActive(false);
			CursorManager.Check();
			if (RealWorldCanvas.instance)
			{
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
			}
		}

		/// <summary>
		/// The delegate, type and teleport target are copied before Hide clears the delegates; the
		/// lambda runs inside Hide, so teleportToLoc still holds the shown popup's value.
		/// </summary>
		public virtual void Confirm()
		{
			DebugLogList.LogRealCanvas("POPUP/ Confirm " + this.typePopup.ToString());
			PopupManager.PopupAction delegateIfConfirmSave = this.delegateIfConfirm;
			TypePopup typePopupSave = this.typePopup;
			string teleportSave = this.teleportTo;
			this.Hide(delegate
			{
				Popup.CompleteHide_FromConfirm(delegateIfConfirmSave, typePopupSave, teleportSave, this.teleportToLoc);
			}, false, true);
		}

		/// <summary>
		/// Delegates are cleared first, so a later Confirm or Cancel on this instance cannot run
		/// the old callbacks.
		/// </summary>
		public void Hide(PopupManager.PopupAction fromConfirmEvent = null, bool _direct = false, bool fromConfirm = false)
		{
			this.delegateIfConfirm = null;
			this.delegateIfCancel = null;
			DebugLogList.LogRealCanvas(string.Concat(new string[]
			{
				"POPUP/ Hide: ",
				this.typePopup.ToString(),
				" / activated=",
				this.activated.ToString(),
				" / fromConfirm=",
				fromConfirm.ToString()
			}));
			if (this.activated)
			{
				if (!_direct)
				{
					// A confirmed save or overwrite plays the profile sound, and a confirmed reset
					// or delete plays the delete sound. A cancelled createProfile or importProfile
					// plays no sound, while a cancelled resetProfileConfirm plays the close sound.
					if ((this.typePopup == TypePopup.confirmSaveGame || this.typePopup == TypePopup.overwriteSaveGame) && fromConfirm)
					{
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmProfileAction);
					}
					else if ((this.typePopup == TypePopup.resetProfileConfirm || this.typePopup == TypePopup.resetOptionsConfirm || this.typePopup == TypePopup.deleteSaveGame) && fromConfirm)
					{
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmDeleteAction);
					}
					else if (this.typePopup == TypePopup.createProfile || this.typePopup == TypePopup.resetProfileConfirm || this.typePopup == TypePopup.importProfile)
					{
						if (fromConfirm)
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmProfileAction);
						}
						else if (this.typePopup == TypePopup.resetProfileConfirm)
						{
							BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupClose);
						}
					}
					else
					{
						BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupClose);
					}
				}
				if (this.typePopup == TypePopup.qualityUpdating)
				{
					// Closing the quality popup writes settings and profile to disk.
					SaveGameManager.SaveSettingsAndProfile(true, false);
				}
				this.status = OpenCloseStatus.Closing;
				// A direct hide finishes synchronously and skips the disappear animation.
				if (_direct)
				{
					this.AnmOnDisappearEnd();
				}
				else
				{
					this.animator.Play("popup_disappear");
				}
			}
			else
			{
				// Hiding a popup that was never shown only resets its type, but the confirm
				// callback below still runs.
				this.typePopup = TypePopup.NONE;
			}
			// The callback runs right away, while the disappear animation is still playing, not
			// after AnmOnDisappearEnd.
			if (fromConfirmEvent != null)
			{
				fromConfirmEvent();
			}
			CursorManager.Check();
		}

		/// <summary>
		/// A lost Aelita takes priority over definitive Xana control. Both offers still pass
		/// through the once-only guard in Display.
		/// </summary>
		public static void OnFenlerenWhiteScreenEnd()
		{
			if (VarG.aelita.IsPerdu())
			{
				PopupManager.DisplayImpossible(TypePopup.gameOverOffer, "", null, null);
				return;
			}
			if (VarG.aelita.controle == XanaControlStatus.Definitive)
			{
				PopupManager.DisplayImpossible(TypePopup.gameOverOfferDefXana, "", null, null);
			}
		}

		public void Cancel()
		{
			DebugLogList.LogRealCanvas("POPUP/ Cancel: " + this.typePopup.ToString());
			// The caller's cancel delegate runs before any type handling.
			if (this.delegateIfCancel != null)
			{
				this.delegateIfCancel();
			}
			switch (this.typePopup)
			{
			// These types do not hide the popup. They leave fullscreen, launch the quick loading
			// screen and open an external page.
			case TypePopup.indispoVersion:
			case TypePopup.indispoOutsideStoryTemp:
			case TypePopup.indispoDexanatification:
				Debug.Log("FULL SCREEN TO FALSE");
				Screen.fullScreen = false;
				SystemWorldCanvas.instance.quickLoadingScreen.Launch();
				Application.OpenURL("https://changelog.example/");
				return;
			case TypePopup.skipCutscene:
				CutsceneManager.cutscenePlayer.UnPauseFromPopup();
				this.Hide(null, false, false);
				return;
			default:
				this.Hide(null, false, false);
				return;
			}
		}

		public TextMeshProUGUI titleTXT;

		/// <summary>
		/// Index 0 holds the main body; index 1 is filled only by importProfile.
		/// </summary>
		public TextMeshProUGUI[] contentTXT;

		public Animator animator;

		/// <summary>
		/// True from the first Display until AnmOnDisappearEnd or a Hide on an inactive popup.
		/// </summary>
		public bool activated;

		public TypePopup typePopup;

		public GameObject buttonConfirm;

		public GameObject buttonCancel;

		/// <summary>
		/// Index 0 labels the confirm button; index 1 labels the second (cancel or alternate)
		/// button.
		/// </summary>
		public TextMeshProUGUI[] btnsTXT;

		public Image icon;

		private string teleportTo;

		private LocationProperty teleportToLoc;

		/// <summary>
		/// Opening after Display, Open after the appear animation, Closing in Hide, Closed after
		/// disappearing; Update reads it to block shortcuts.
		/// </summary>
		public OpenCloseStatus status = OpenCloseStatus.Closed;

		private PopupManager.PopupAction delegateIfConfirm;

		private PopupManager.PopupAction delegateIfCancel;

		/// <summary>
		/// When false, Update reads no keys at all.
		/// </summary>
		public bool shortcutsEnabled = true;

		/// <summary>
		/// Depending on the type this is a sentence key, verbatim text, an input name to rebind, an
		/// [X] value or a teleport destination.
		/// </summary>
		public string overrideText = "";

		public GameObject opaqueBg;

		/// <summary>
		/// The only keys a mapKey popup accepts as a new binding: letters, top-row and keypad
		/// digits, and both Shift keys.
		/// </summary>
		private readonly KeyCode[] desiredKeys = new KeyCode[]
		{
			KeyCode.A,
			KeyCode.B,
			KeyCode.C,
			KeyCode.D,
			KeyCode.E,
			KeyCode.F,
			KeyCode.G,
			KeyCode.H,
			KeyCode.I,
			KeyCode.J,
			KeyCode.K,
			KeyCode.L,
			KeyCode.M,
			KeyCode.N,
			KeyCode.O,
			KeyCode.P,
			KeyCode.Q,
			KeyCode.R,
			KeyCode.S,
			KeyCode.T,
			KeyCode.U,
			KeyCode.V,
			KeyCode.W,
			KeyCode.X,
			KeyCode.Y,
			KeyCode.Z,
			KeyCode.Alpha1,
			KeyCode.Alpha2,
			KeyCode.Alpha3,
			KeyCode.Alpha4,
			KeyCode.Alpha5,
			KeyCode.Alpha6,
			KeyCode.Alpha7,
			KeyCode.Alpha8,
			KeyCode.Alpha9,
			KeyCode.Alpha0,
			KeyCode.Keypad1,
			KeyCode.Keypad2,
			KeyCode.Keypad3,
			KeyCode.Keypad4,
			KeyCode.Keypad5,
			KeyCode.Keypad6,
			KeyCode.Keypad7,
			KeyCode.Keypad8,
			KeyCode.Keypad9,
			KeyCode.Keypad0,
			KeyCode.LeftShift,
			KeyCode.RightShift
		};

		/// <summary>
		/// When set, Update reads only the radial menu key and uses it to confirm.
		/// </summary>
		public bool overlayKey_AsConfirmButton;

		/// <summary>
		/// Shared by every popup instance; starts at 1 and is written only when the first of any
		/// stacked popups is displayed.
		/// </summary>
		public static float timeScaleBeforePause = 1f;
	}
}
