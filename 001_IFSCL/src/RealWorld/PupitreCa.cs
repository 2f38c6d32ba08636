/*
 * Drives this console's screen flow from boot to the Zeller program views. A loader state of 6
 * ends the boot and shows the floppy prompt. Update then polls the drive every frame, and once the
 * security disk is inserted and closed, LoadFD plays the loading sequence and opens the project
 * list. DisplayColumnOrArray hides all three Zeller views and shows the one that matches the
 * requested element, with its instruction line and breadcrumb path. Shutdown fades an overlay
 * before OnShutdownCompleted, and RAZ then hides every panel and clears securityPassed, so each
 * boot asks for the disk again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL.Programs.Zeller;
using ZellerColumnArray = EVVANO.Programs.Zeller.ZellerColumnArray;
using IFSCL.AbstractWorld;

namespace IFSCL.RealWorld {
	public class PupitreCa : Pupitre {
		/// <summary>
		/// Set in Awake and read by the static ShortcutsTrigger, so the last console to wake is the
		/// one keyboard shortcuts reach.
		/// </summary>
		public static PupitreCa instance;

		public GameObject enterFloppyScreen;
		[Header("----------------------------------------PROGRAMS")]
		public GameObject maininfo;

		public ZellerColumnArray zellerColumnArray;
		public ZellerLinesArray zellerLinesArray;
		public ZellerTextFileDisplay zellerTextFileDisplay;
		public GameObject rawScStatus;
		/// <summary>
		/// Stops Update from starting LoadFD again on later frames, and is cleared only by RAZ.
		/// </summary>
		public bool securityPassed;

		public Image maininfoMask;
		public TextMeshProUGUI loadingFdTXT;
		public TextMeshProUGUI legalTXT, enterFloppyDiskTXT, restrictedAccessTXT;
		public TextMeshProUGUI instructionsTXT;
		public TextMeshProUGUI filTXT;
		public GameObject footer;

		public GameObject warning;
		public TextMeshProUGUI warningTXT;

		public GameObject actionRequired;
		public TextMeshProUGUI actionRequiredTXT;

		public override void Start() {
			// Without a DamLabLocManager the chair stays unset here, and OnLabDamLoaded can link
			// it later. It is set before base.Start runs.
			if(DamLabLocManager.instance) linkedChair = DamLabLocManager.GetComputerChair();
			base.Start();
			// Hides all panels so the console starts blank until boot finishes.
			RAZ();
		}

		public override void Awake() {
			base.Awake();
			instance = this;
		}

		public void Update() {
			// All four must hold in the same frame: floppy prompt shown, disk not yet accepted,
			// drive holding an item named "fd_securityBoot", and drive lid closed.
			if(enterFloppyScreen.activeSelf && !securityPassed && lecteurFd.currentItem != null && lecteurFd.currentItem.GetNom() == "fd_securityBoot" && lecteurFd.interactiveElement.openCloseStatus == OpenCloseStatus.Closed) {
				// LoadFD sets securityPassed before its first yield, so the next frame fails the
				// check and only one coroutine starts.
				StartCoroutine(LoadFD());
			}
		}

        #region open acoumputer Close
        public override void OnShutdownCompleted() {
			ComputerShape3D.instance.Hide(false);
			base.OnShutdownCompleted();
			// Runs after the base shutdown logic, hiding every panel and resetting securityPassed.
			RAZ();
		}
        #endregion

		public void RAZ() {
			warning.SetActive(false);
			actionRequired.SetActive(false);
			enterFloppyScreen.SetActive(false);
			maininfo.SetActive(false);
			loadingFdTXT.gameObject.SetActive(false);
			zellerColumnArray.Hide();
			zellerLinesArray.Hide();
			zellerTextFileDisplay.Hide();
			rawScStatus.SetActive(false);
			footer.SetActive(false);
			filTXT.gameObject.SetActive(false);
			instructionsTXT.gameObject.SetActive(false);
			securityPassed = false;
		}

        public override void OnBootUpSequenceFinished(bool _direct) {
			// During a restart it returns before the base call, so neither the floppy prompt nor
			// the init message appears.
			if(IFSCL.RAZ.restarting) {
				Debug.Log ("OnBootUpSequence cut off");
				return;
			} else Debug.Log("OnBootUpSequenceFinished");
			base.OnBootUpSequenceFinished(_direct);
			enterFloppyScreen.SetActive(true);
			legalTXT.text = "OS UPSILON 75 - " + MSG.GetSentence("licenceProvidedByX").Replace("[X]", "Upsilon Corporation");
			legalTXT.maxVisibleCharacters = 0;
			// Typewriter reveal from 0 to 99 characters over 1s after a 0.5s delay. Any text past
			// 99 characters stays hidden.
			legalTXT.DOMaxVisibleCharacters(99, 1f).SetDelay(0.5f);
			enterFloppyDiskTXT.text = MSG.GetSentence("enterSecurityDisk").ToUpper();
			enterFloppyDiskTXT.maxVisibleCharacters = 0;
			// Starts at 1.5s, just as the legal line finishes at 0.5 + 1 = 1.5s, so the two lines
			// type one after the other.
			enterFloppyDiskTXT.DOMaxVisibleCharacters(99, 2f).SetDelay(1.5f);
			OnBootCompleted();
			CursorManager.Check();
			MSG.AffMultiple(MSG.GetWord("initCompleted"), infos.osTarget, MSGcolor.blue);
		}

		public void BackTo_InsideProject() {
			DisplayColumnOrArray(ZellerElement.insideProject, 1f);
		}

        #region SHUTDOWN & SCREEN LIGHT
        public override void Shutdown(bool direct, bool manual = true) {
			// Only a manual request can be refused. Automatic shutdowns skip this check.
			if (manual && manualShutdownForbidden) {
				BubbleThoughtManager.Call(BubbleT.ErrorBubble, "HAS CUT", "Cam_View");
				return;
			}
			// A second call during an ongoing shutdown is ignored, which prevents stacked fades
			// and a double completion.
			if (GetStatus() == BootStatus.shuttingDown) {
				return;
			}
			SetStatus(BootStatus.shuttingDown);
			shutdownOverlay.gameObject.SetActive(true);
			// A direct shutdown makes the overlay opaque and completes at once. Otherwise the
			// overlay fades in over 2s and WaitShutdownEnd adds 0.8s, about 2.8s in total.
			if (direct)	{
				SetShutdownOverlayAlpha(1f);
				OnShutdownCompleted();
			}
			else {
				SetShutdownOverlayAlpha(0f);
				BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownInterface, infos.osTarget);
				shutdownOverlay.DOFade(1f, 2f).OnComplete( () => { StartCoroutine(WaitShutdownEnd()); });
			}
			base.Shutdown(direct, manual);
		}

		public override IEnumerator WaitShutdownEnd() {
			yield return new WaitForSeconds(0.8f);
			OnShutdownCompleted();
		}
        #endregion

        // statut loader
        public override void OnNewStartupState(int loaderState) {
			// Only states 2 and 6 react; every other loader state is ignored.
			switch(loaderState) {
				case 2: if(bootField) bootField.SetActive(true); break;
				case 6: OnBootUpSequenceFinished(false); break;
			}
		}

		#region confirm boot & true bootup
		public override void ConfirmBoot(bool direct) {
			Debug.Log("ConfirmBoot");
			ComputerShape3D.instance.Show(false);
			base.ConfirmBoot(direct);
			if(bootField) {
				// A fixed date, shown as day.month.year in the boot text instead of the current
				// clock.
				System.DateTime dt = new System.DateTime(1977, 3, 11);
				bootFieldTXT.text = GetStartBootText() + "............................................................\n" + MSG.GetWord("newUser").ToUpper() + VarG.twoPoints + VarG.waldo.nomTraduit.ToUpper() + " - " + dt.ToString("dd.MM.yyyy") + "\n............................................................\n" + GetEndBootText();
			}
			ConfirmBootComplete_Simple(direct);
		}
		#endregion
		#region confirm box shortcuts
		public void DisplayWarning(string a, bool isPositive = false) {
			if(isPositive) {BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_confirmBox_appearPositive, infos.osTarget);}
			else BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_confirmBox_appearNegative, infos.osTarget);
			// Switching the object off and then on re-runs enable-time behaviour even when a
			// warning is already shown.
			warning.SetActive(false);
			warning.SetActive(true);
			warningTXT.text = a;
		}

		public void PlayDisappearWarningSound() {
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_confirmBox_disappear, infos.osTarget);
		}
		#endregion
		#region ACTION REQUIRED text shortcuts
		// show action required - text
		public void ShowActionRequired(string a) {
			actionRequired.SetActive(true);
			actionRequiredTXT.text = a;
		}

		public void HideActionRequired() {
			actionRequired.SetActive(false);
		}
		#endregion

		// ask if the computer is currently used (can be multiple computer/pupitre in higher tiers of the game)
		public static void ShortcutsTrigger() {
			// Only the console currently in use handles keys.
			if(Pupitre.GetCurrentlyUsed() != instance) return;
			// && binds tighter than ||, so this returns when a user report is open and not
			// submitting, or when either pause flag is set.
			if(UserReportingScript.instance && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting() || VarG.modePauseRebootFENLEREN || VarG.modePause) return;
			if(IFSCL.UI.FadeManager.IsFadingScreen()) return;
			// Each view reports whether it consumed the key. The column array gets first chance,
			// then the lines array, then the text file.
			if(instance.zellerColumnArray.OnKeyboardShortcuts()) return;
			if(instance.zellerLinesArray.OnKeyboardShortcuts()) return;
			instance.zellerTextFileDisplay.OnKeyboardShortcuts();
		}

		public void OnLabDamLoaded() {
			linkedChair = DamLabLocManager.GetComputerChair();
		}

        public void PlayBlinkWarningSound() {
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_confirmBox_blink, infos.osTarget);
		}

		public IEnumerator LoadFD() {
			// Set before the first yield, so Update sees it on the very next frame.
			securityPassed = true;
			// Timeline: loading text at 1s, banner sound and a 1s mask fill at 3s, project list at
			// 4s.
			yield return new WaitForSeconds(1f);
			loadingFdTXT.gameObject.SetActive(true);
			yield return new WaitForSeconds(2f);
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_bandeau, infos.osTarget);
			maininfo.SetActive(true);
			maininfoMask.fillAmount = 0f;
			maininfoMask.DOFillAmount(1f, 1f);
			yield return new WaitForSeconds(1f);
			Call_ProjectsList();
		}

		public void Call_ProjectsList() {
			enterFloppyScreen.SetActive(false);
			loadingFdTXT.gameObject.SetActive(false);
			// Typed out over 2s with no delay, using the same reveal as the boot texts.
			restrictedAccessTXT.text = MSG.GetWord("restrictedAccess").ToUpper() + ">" + MSG.GetWord("login") + "... 7.75.SCHAEFFER";
			restrictedAccessTXT.maxVisibleCharacters = 0;
			restrictedAccessTXT.DOMaxVisibleCharacters(99, 2f);
			footer.SetActive(true);
			DisplayColumnOrArray(ZellerElement.projects);			
		}

		public void DisplayColumnOrArray(ZellerElement _element, float delay = 1f) {
			// Hiding all three views first leaves at most one visible once the switch runs.
			zellerColumnArray.Hide();
			zellerLinesArray.Hide();
			zellerTextFileDisplay.Hide();
			switch(_element) {
				// display lines
				case ZellerElement.scStatus:
				case ZellerElement.legal:
				case ZellerElement.security:
				case ZellerElement.simulations:
				case ZellerElement.mainframe:
				case ZellerElement.circuits:
				case ZellerElement.nuclearBattery:
				case ZellerElement.cameras:
				case ZellerElement.scDoor:
				case ZellerElement.budgets:
				case ZellerElement.teamReport:
				case ZellerElement.launch:
					zellerLinesArray.DisplayAndFeed(_element);
					instructionsTXT.text = MSG.GetWord("selectAction").ToUpper() + " = <color=white>" + MSG.GetWord("returnKey").ToUpper() + "</color>" + " | " + GetBackTXT() + " | " + GetScrollingTXT();
					break;
				case ZellerElement.insideProject:
					zellerLinesArray.DisplayAndFeed(_element);
					instructionsTXT.text = MSG.GetWord("selectCategory").ToUpper() + " = <color=white>" + MSG.GetWord("returnKey").ToUpper() + "</color>" + " | " + GetBackTXT() + " | " + GetScrollingTXT();
					break;

				// display textfile
				case ZellerElement.contracts:
					zellerTextFileDisplay.DisplayAndFeed(_element);
					instructionsTXT.text = MSG.GetWord("signContract").ToUpper() + " = <color=yellow>" + MSG.GetWord("returnKey").ToUpper() + "</color>" + " | " + GetBackTXT() + " | " + GetScrollingTXT();
					break;

				// display column array
				case ZellerElement.projects:
					// Projects is the root list, so its hints offer shutdown instead of back.
					// Organization offers back and scrolling only.
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_list_Appear, infos.osTarget);
					zellerColumnArray.DisplayAndFeed(_element, 0f);
					instructionsTXT.text = MSG.GetWord("accessProject").ToUpper() + " = <color=white>" + MSG.GetWord("returnKey").ToUpper() + "</color>" + " | " + GetScrollingTXT() + " | " + GetShutdownTXT();
					break;
				case ZellerElement.organization:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_list_Appear, infos.osTarget);
					zellerColumnArray.DisplayAndFeed(_element, 0f);
					instructionsTXT.text = GetBackTXT() + " | " + GetScrollingTXT();
					break;
				
                default:
					// An unknown element leaves every view hidden, yet the breadcrumb and the
					// previous instructions text are still shown below.
					Debug.LogError("couldn't find container type for data element " + _element.ToString());
				break;
			}
			// Example: projects gives ".../ZELLER/PROJECTS", insideProject adds "/CARTHAGE", and
			// budgets adds "/CARTHAGE" followed by the uppercase translated word for its element
			// name.
			filTXT.text = "PRINT " + MSG.GetWord("computerBoot") + "/" + MSG.GetWord("login").ToUpper() + "/ZELLER/" + MSG.GetWord("projects").ToUpper();
			if(_element != ZellerElement.projects) filTXT.text += "/CARTHAGE";
			if(_element != ZellerElement.projects && _element != ZellerElement.insideProject)  filTXT.text += "/" + MSG.GetWord(_element.ToString()).ToUpper();
			filTXT.gameObject.SetActive(true);
			instructionsTXT.gameObject.SetActive(true);
		}
		/// <summary>
		/// Each helper builds one "LABEL = key" hint, with the key wrapped in a white rich-text
		/// colour tag.
		/// </summary>
		private string GetShutdownTXT() {
			return MSG.GetWord("shutdown").ToUpper() + " = <color=white>S</color>";
		}
		private string GetBackTXT() {
			return MSG.GetWord("back").ToUpper() + " = <color=white>" + MSG.GetWord("leftKey").ToUpper() + "</color>";
		}
		private string GetScrollingTXT() {
			return MSG.GetWord("scrolling").ToUpper() + " = <color=white>" + MSG.GetWord("upDownKey").ToUpper() + "</color>";
		}
    }
}
