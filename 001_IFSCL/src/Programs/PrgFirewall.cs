/*
 * Manages a firewall program window that, while open, blocks the console of its target OS. Opening
 * is refused in story mode when the firewall-lock constant is on, or when the energy request
 * fails. Opening adds a padlock to the view and blocks the console; closing removes both and
 * releases the energy profile. Pressing Return closes it only once canClose is true, and every
 * open resets canClose to false.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs {
	public class PrgFirewall : ProgramsF {
		public FFirewallPrefab graph;

		public static CodeStudyProgression study =
			new CodeStudyProgression(StudyConfigName.firewall);

		public bool canClose;

		public override void Initialisation(FContentPrefab fenetreGameObject) {
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FFirewallPrefab>();
			graph.SetActionLink(this);
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.firewall, 0, "firewall");
		}

		private bool OnKeyPress() {
			// The window closes only if it is open and allowed to close; true tells the caller
			// that the key press was used.
			if (IsOpen() && canClose == true) {
				CloseWin();

				return true;
			}

			return false;
		}

		public PrgFirewall(params object[] args) : base(args) { }

		public override void Execution(bool withErrorMessage = true, bool _direct = false) {
			if (etat == OpenCloseStatus.Closed) {
				if (VarG.gameMode == GameMode.Story &&
				    StoryConstantList.GetREF(StoryConstantType.prgFirewallLocked).IsOn()) {
					BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow);

					return;
				}

				// The window opens only when the energy request succeeds.
				if (AskForEnergyAndSEND(withErrorMessage))
					base.Execution(withErrorMessage);
			} else {
				// An already open window shows a message only when withErrorMessage is set.
				if (withErrorMessage) {
					AffDejaOuvert();
				}
			}
		}

		public override void OnOpenStarted() {
			this.canClose = false;
			GiveKeyboardFocus();
			graph.AddCadenas();
			Pupitre.GetByOS(osTarget).SetFirewallBlock(true);
		}

		public override void OnOpenFinished() {
			PlayOneShot(BanqueSonore.instance.data.firewall);
			base.OnOpenFinished();
		}

		public override void OnCloseStarted(bool direct = false) {
			graph.RemoveCadenas();
			Pupitre.GetByOS(osTarget).SetFirewallBlock(false);
			this.energyProfile.RendreEnergie(true, true);
		}

		public override void OnCloseFinished() {
			base.OnCloseFinished();
		}

		public override void OnGiveKeyboardFocus() {
			EventSystem.current.SetSelectedGameObject(graph.gameObject);
			base.OnGiveKeyboardFocus();
		}

		public override void KeepKeyboardFocus() {
			// Re-selects the view only when focus has moved away.
			if (EventSystem.current.currentSelectedGameObject != graph.gameObject) {
				OnGiveKeyboardFocus();
			}
		}

		/// <summary>
		/// Static entry point that checks Return or keypad Enter on the current frame; it acts only
		/// when an OS is in use and its firewall is installed.
		/// </summary>
		public static bool TryOnKeyReturn() {
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.NONE) {
					if (ProgramsF.GetAByOS<PrgFirewall>(Pupitre.GetCurrentlyUsedOS()).installed) {
						return ProgramsF.GetAByOS<PrgFirewall>(Pupitre.GetCurrentlyUsedOS()).OnKeyPress();
					}
				}
			}

			return false;
		}
	}
}
