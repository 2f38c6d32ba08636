/*
 * Drives one toolbar button tied to a program on the OS that toolbarLink.pt targets. A Setup
 * method turns the button's id into that OS's instance of one program type, stores it in prglink,
 * sets the highlight and starts a SlowUpdate coroutine. The Execute and Notify methods then act
 * only when toolbarLink.pt reports one particular BootStatus, and branch on whether prglink was
 * found. The availability checks map the same id to flags in VarG.otherData, and the Fade methods
 * restart a DOTween alpha tween on highlightImage. Setup must run before any method that reads
 * prglink.
 */
using System.Collections;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
	/// <summary>
	/// The shared state is id, prglink, toolbarLink and the two highlight objects. Most behaviours
	/// come in several variants that differ only in the required boot status, the flags passed on,
	/// or the tween numbers.
	/// </summary>
	public class ToolbarBtn : MonoBehaviour
	{

		/// <summary>
		/// DOKill stops any tween already running on highlightImage, so two fades never fight over
		/// its alpha. The new fade starts from wherever the alpha was left. DOFade takes the target
		/// alpha and then the duration, and SetDelay holds back the start.
		/// </summary>
		public void FadeVariant1()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1306f, 1347f).SetDelay(56f);
		}

		/// <summary>
		/// Maps ids 0 to 6 to their availability flags in VarG.otherData. Any other id, negative or
		/// 7 and up, falls to default and reports false. For example, id 3 returns
		/// toolbarHorloge_available and id 9 returns false. Id 5 has a flag here even though no
		/// Setup variant resolves a program for it.
		/// </summary>
		public bool IsAvailableVariant1()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Does nothing unless toolbarLink.pt reports restarting and Setup resolved a program. With
		/// prglink null, toolbarLink is never called.
		/// </summary>
		public void NotifyVariant1()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.restarting)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_38();
			}
		}

		/// <summary>
		/// Same kill-then-fade as the other Fade variants, but with no delay, so the fade begins at
		/// once.
		/// </summary>
		public void FadeVariant2()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(527f, 1207f);
		}

		/// <summary>
		/// Returns SlowUpdate's enumerator unchanged. SetupVariant3 and SetupVariant4 pass it to
		/// StartCoroutine, which is what lets Unity step it frame by frame.
		/// </summary>
		public IEnumerator SlowUpdateVariant1()
		{
			return SlowUpdate();
		}

		/// <summary>
		/// Same mapping as IsAvailableVariant1: ids outside 0 to 6 return false.
		/// </summary>
		public bool IsAvailableVariant2()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Acts only in the sleeping status with a resolved program, then makes an argument-less
		/// call on toolbarLink.
		/// </summary>
		public void NotifyVariant2()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.sleeping)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_121();
			}
		}

		/// <summary>
		/// Shows or hides highlightSelected with SetActive. Every SetHighlight variant does the
		/// same. SetupVariant2 to 6 each call one of them, while SetupVariant1 uses UpdateHighlight
		/// instead.
		/// </summary>
		public void SetHighlightVariant1(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		public void SetHighlightVariant2(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// Same id-to-flag mapping, except that an id outside 0 to 6 counts as available. Id 7
		/// returns true here but false from the IsAvailable variants.
		/// </summary>
		public bool IsAvailableOrDefault1()
		{
			switch (id)
			{
				default:
					return true;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Same mapping as the other IsAvailable variants, with false for unknown ids.
		/// </summary>
		public bool IsAvailableVariant3()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Reads the status through GetStatus and calls OnExitIcon only when the OS is booted and
		/// this button has a program.
		/// </summary>
		public void NotifyVariant3()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.booted)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.OnExitIcon();
			}
		}

		/// <summary>
		/// The delay means the old tween is killed now, but the new fade only begins once the delay
		/// has passed.
		/// </summary>
		public void FadeVariant3()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1702f, 1018f).SetDelay(1772f);
		}

		/// <summary>
		/// DOKill(true) completes the running tween before killing it, so the alpha first jumps to
		/// that tween's end value. The new fade then starts from there.
		/// </summary>
		public void FadeVariant4()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1659f, 331f);
		}

		public void SetHighlightVariant3(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// Same mapping as IsAvailableVariant1.
		/// </summary>
		public bool IsAvailableVariant4()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Acts only while the status is opening and prglink is set.
		/// </summary>
		public void NotifyVariant4()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.opening)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_102();
			}
		}

		/// <summary>
		/// Runs only while the status is restarting. The branch compares the exact runtime type
		/// with GetType, so a subclass of PrgDiaryTextWriter takes the generic path. For the diary
		/// writer, the OS's instance is fetched again through ProgramsF.GetAByOS. A boolean check
		/// on it chooses between Execution(true, false) and a PrgCantClose thought bubble. Any
		/// other program gets Execution(false, true), and a missing program leads to a PopupManager
		/// call with two nulls.
		/// </summary>
		public void ExecuteVariant1()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.restarting)
			{
				return;
			}

			if (prglink != null)
			{
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					// The check and the Execution call below each perform their own GetAByOS
					// lookup, rather than reusing prglink.
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).__BB_OBFUSCATOR_1())
					{
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).Execution(true, false);
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.PrgCantClose, "BDD/GameOptionList_DB",
							"\n[W1]read/write confirmed || disabling systemic changes ******** SAVING");
					}
				}
				else
				{
					prglink.Execution(false, true);
				}
			}
			else
			{
				PopupManager.__BB_OBFUSCATOR_20(null, null);
			}
		}

		/// <summary>
		/// Same shape as ExecuteVariant1 but gated on shuttingDown. The diary check uses a
		/// different method, success runs Execution(false, true) and failure shows PrgCantRestart.
		/// Non-diary programs get Execution(true, true).
		/// </summary>
		public void ExecuteVariant2()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.shuttingDown)
			{
				return;
			}

			if (prglink != null)
			{
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).__BB_OBFUSCATOR_41())
					{
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).Execution(false, true);
					}
					else
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.PrgCantRestart, "DisableTowerParticles",
							"BitmapContent/Spritesheet/sps_scanner_green");
					}
				}
				else
				{
					prglink.Execution(true, true);
				}
			}
			else
			{
				PopupManager.__BB_OBFUSCATOR_20(null, null);
			}
		}

		/// <summary>
		/// Same mapping as IsAvailableVariant1.
		/// </summary>
		public bool IsAvailableVariant5()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Reads toolbarLink.pt.infos.osTarget, so toolbarLink and its pt must already be assigned.
		/// Ids 0 to 4 and 6 each fetch one program type for that OS. For id 5 or any other id no
		/// case matches, and prglink keeps whatever value it already held. The Execute and Notify
		/// methods then test that value for null.
		/// </summary>
		public void SetupVariant1()
		{
			switch (id)
			{
				case 0:
					prglink = ProgramsF.GetAByOS<PrgLecteurFD>(toolbarLink.pt.infos.osTarget);
					break;
				case 1:
					prglink = ProgramsF.GetAByOS<PrgLecteurCD>(toolbarLink.pt.infos.osTarget);
					break;
				case 2:
					prglink = ProgramsF.GetAByOS<PrgWeb>(toolbarLink.pt.infos.osTarget);
					break;
				case 3:
					prglink = ProgramsF.GetAByOS<PrgHorloge>(toolbarLink.pt.infos.osTarget);
					break;
				case 4:
					prglink = ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget);
					break;
				case 6:
					prglink = ProgramsF.GetAByOS<PrgTelevision>(toolbarLink.pt.infos.osTarget);
					break;
			}

			// This is the only Setup variant that sets the highlight through UpdateHighlight
			// rather than a SetHighlight method.
			UpdateHighlight(true);

			// Each Setup call starts its own coroutine on this MonoBehaviour. Unity stops it when
			// the GameObject is deactivated or the component is destroyed.
			StartCoroutine(SlowUpdate());
		}

		public void SetHighlightVariant4(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// Reads the translated window name only after the null check, so a missing program never
		/// dereferences prglink. The name is handed to toolbarLink only when the OS is booted.
		/// </summary>
		public void NotifyVariant5()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.booted)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_23(prglink.GetFenetre_TranslatedName());
			}
		}

		/// <summary>
		/// Same mapping as IsAvailableOrDefault1: unknown ids count as available.
		/// </summary>
		public bool IsAvailableOrDefault2()
		{
			switch (id)
			{
				default:
					return true;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Gated on closing. The diary path runs Execution(false, false) or shows PrgCantShutDown,
		/// and other programs get Execution(true, true). When prglink is null it calls a different
		/// PopupManager method from ExecuteVariant1, 2 and 4.
		/// </summary>
		public void ExecuteVariant3()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.closing)
			{
				return;
			}

			if (prglink != null)
			{
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).__BB_OBFUSCATOR_1())
					{
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).Execution(false, false);
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.PrgCantShutDown, "", "indispo");
					}
				}
				else
				{
					prglink.Execution(true, true);
				}
			}
			else
			{
				PopupManager.__BB_OBFUSCATOR_65(null, null);
			}
		}

		/// <summary>
		/// Passes the program's translated window name to toolbarLink, but only in the shutdown
		/// status.
		/// </summary>
		public void NotifyVariant6()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.shutdown)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_23(prglink.GetFenetre_TranslatedName());
			}
		}


		/// <summary>
		/// Kill, then a delayed fade, as in FadeVariant3.
		/// </summary>
		public void FadeVariant5()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(647f, 1477f).SetDelay(1398f);
		}

		/// <summary>
		/// In the booting status, forwards the translated window name through the same toolbarLink
		/// call as NotifyVariant10.
		/// </summary>
		public void NotifyVariant7()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.booting)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_31(prglink.GetFenetre_TranslatedName());
			}
		}

		/// <summary>
		/// Immediate fade after the running tween is killed where it stands.
		/// </summary>
		public void FadeVariant6()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1661f, 72f);
		}


		/// <summary>
		/// Sleeping-gated, argument-less toolbarLink call, the same one NotifyVariant1 makes under
		/// restarting.
		/// </summary>
		public void NotifyVariant8()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.sleeping)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_38();
			}
		}

		/// <summary>
		/// Same mapping as IsAvailableVariant1.
		/// </summary>
		public bool IsAvailableVariant6()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// The old tween snaps to its end value at once, and the new fade waits for its delay
		/// before starting from that value.
		/// </summary>
		public void FadeVariant7()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1501f, 1783f).SetDelay(389f);
		}


		/// <summary>
		/// Complete-then-kill, followed by an immediate fade.
		/// </summary>
		public void FadeVariant8()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1110f, 1113f);
		}

		/// <summary>
		/// Complete-then-kill, then a very short fade.
		/// </summary>
		public void FadeVariant9()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(277f, 8f);
		}

		/// <summary>
		/// Unknown ids return true here.
		/// </summary>
		public bool IsAvailableOrDefault3()
		{
			switch (id)
			{
				default:
					return true;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Gated on sleeping. A diary writer that passes its check gets Execution(true, true), the
		/// same flags every other program gets here. A failed check shows PrgDiaryCantSave instead.
		/// </summary>
		public void ExecuteVariant4()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.sleeping)
			{
				return;
			}

			if (prglink != null)
			{
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).__BB_OBFUSCATOR_1())
					{
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget)
							.Execution(true, true);
					}
					else
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.PrgDiaryCantSave, "", "OnEndScan");
					}
				}
				else
				{
					prglink.Execution(true, true);
				}
			}
			else
			{
				PopupManager.__BB_OBFUSCATOR_20(null, null);
			}
		}

		/// <summary>
		/// Complete-then-kill, then an immediate fade.
		/// </summary>
		public void FadeVariant10()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(418f, 808f);
		}

		/// <summary>
		/// Sleeping-gated variant that forwards the translated window name to toolbarLink.
		/// </summary>
		public void NotifyVariant9()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.sleeping)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_99(prglink.GetFenetre_TranslatedName());
			}
		}


		/// <summary>
		/// Returns SlowUpdate's enumerator. SetupVariant5 is the one that starts it.
		/// </summary>
		public IEnumerator SlowUpdateVariant2()
		{
			return SlowUpdate();
		}

		public void SetHighlightVariant5(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// Same id-to-program resolution as SetupVariant1, then shows the highlight through
		/// SetHighlightVariant1(true).
		/// </summary>
		public void SetupVariant2()
		{
			switch (id)
			{
				case 0:
					prglink = ProgramsF.GetAByOS<PrgLecteurFD>(toolbarLink.pt.infos.osTarget);
					break;
				case 1:
					prglink = ProgramsF.GetAByOS<PrgLecteurCD>(toolbarLink.pt.infos.osTarget);
					break;
				case 2:
					prglink = ProgramsF.GetAByOS<PrgWeb>(toolbarLink.pt.infos.osTarget);
					break;
				case 3:
					prglink = ProgramsF.GetAByOS<PrgHorloge>(toolbarLink.pt.infos.osTarget);
					break;
				case 4:
					prglink = ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget);
					break;
				case 6:
					prglink = ProgramsF.GetAByOS<PrgTelevision>(toolbarLink.pt.infos.osTarget);
					break;
			}

			SetHighlightVariant1(true);

			StartCoroutine(SlowUpdate());
		}

		/// <summary>
		/// Gated on booted. The diary path runs Execution(false, true) or shows a PrgDiaryMessage
		/// bubble. This is the only Execute variant that shows DisplayFutureOnlyPopup when no
		/// program was resolved.
		/// </summary>
		public void ExecuteVariant5()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.booted)
			{
				return;
			}

			if (prglink != null)
			{
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).__BB_OBFUSCATOR_41())
					{
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget)
							.Execution(false, true);
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.PrgDiaryMessage, "non affichage - aucune fenêtre d'anomalie libre trouvée",
							" that has fallbackPos");
					}
				}
				else
				{
					prglink.Execution(true, true);
				}
			}
			else
			{
				PopupManager.DisplayFutureOnlyPopup();
			}
		}

		/// <summary>
		/// Returns SlowUpdate's enumerator for the caller to start.
		/// </summary>
		public IEnumerator SlowUpdateVariant3()
		{
			return SlowUpdate();
		}

		/// <summary>
		/// Same behaviour as NotifyVariant7, but reads the status through the other status
		/// accessor.
		/// </summary>
		public void NotifyVariant10()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.booting)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_31(prglink.GetFenetre_TranslatedName());
			}
		}

		/// <summary>
		/// Opening-gated, argument-less toolbarLink call.
		/// </summary>
		public void NotifyVariant11()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.opening)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_66();
			}
		}

		public void SetHighlightVariant6(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// Closing-gated, forwards the translated window name.
		/// </summary>
		public void NotifyVariant12()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.closing)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_23(prglink.GetFenetre_TranslatedName());
			}
		}

		/// <summary>
		/// Unknown ids count as available.
		/// </summary>
		public bool IsAvailableOrDefault4()
		{
			switch (id)
			{
				default:
					return true;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Same mapping as IsAvailableVariant1.
		/// </summary>
		public bool IsAvailableVariant7()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Complete-then-kill, then a delayed fade.
		/// </summary>
		public void FadeVariant11()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1562f, 1899f).SetDelay(942f);
		}


		/// <summary>
		/// Resolves prglink as in SetupVariant1, shows the highlight, and starts the coroutine
		/// through SlowUpdateVariant1.
		/// </summary>
		public void SetupVariant3()
		{
			switch (id)
			{
				case 0:
					prglink = ProgramsF.GetAByOS<PrgLecteurFD>(toolbarLink.pt.infos.osTarget);
					break;
				case 1:
					prglink = ProgramsF.GetAByOS<PrgLecteurCD>(toolbarLink.pt.infos.osTarget);
					break;
				case 2:
					prglink = ProgramsF.GetAByOS<PrgWeb>(toolbarLink.pt.infos.osTarget);
					break;
				case 3:
					prglink = ProgramsF.GetAByOS<PrgHorloge>(toolbarLink.pt.infos.osTarget);
					break;
				case 4:
					prglink = ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget);
					break;
				case 6:
					prglink = ProgramsF.GetAByOS<PrgTelevision>(toolbarLink.pt.infos.osTarget);
					break;
			}

			SetHighlightVariant1(true);
			StartCoroutine(SlowUpdateVariant1());
		}

		public void SetHighlightVariant7(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// The only Setup variant that passes false, so the button ends setup with
		/// highlightSelected hidden.
		/// </summary>
		public void SetupVariant4()
		{
			switch (id)
			{
				case 0:
					prglink = ProgramsF.GetAByOS<PrgLecteurFD>(toolbarLink.pt.infos.osTarget);
					break;
				case 1:
					prglink = ProgramsF.GetAByOS<PrgLecteurCD>(toolbarLink.pt.infos.osTarget);
					break;
				case 2:
					prglink = ProgramsF.GetAByOS<PrgWeb>(toolbarLink.pt.infos.osTarget);
					break;
				case 3:
					prglink = ProgramsF.GetAByOS<PrgHorloge>(toolbarLink.pt.infos.osTarget);
					break;
				case 4:
					prglink = ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget);
					break;
				case 6:
					prglink = ProgramsF.GetAByOS<PrgTelevision>(toolbarLink.pt.infos.osTarget);
					break;
			}

			SetHighlightVariant2(false);

			StartCoroutine(SlowUpdateVariant1());
		}


		/// <summary>
		/// Same mapping as IsAvailableVariant1.
		/// </summary>
		public bool IsAvailableVariant8()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}

		/// <summary>
		/// Booting-gated, argument-less toolbarLink call.
		/// </summary>
		public void NotifyVariant14()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.booting)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_108();
			}
		}


		/// <summary>
		/// Plain kill followed by a delayed fade.
		/// </summary>
		public void FadeVariant12()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(874f, 1406f).SetDelay(1756f);
		}

		/// <summary>
		/// Plain kill followed by a delayed fade.
		/// </summary>
		public void FadeVariant13()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(40f, 1614f).SetDelay(849f);
		}

		/// <summary>
		/// Resolves prglink, shows the highlight through SetHighlightVariant3(true), and starts the
		/// coroutine through SlowUpdateVariant2.
		/// </summary>
		public void SetupVariant5()
		{
			switch (id)
			{
				case 0:
					prglink = ProgramsF.GetAByOS<PrgLecteurFD>(toolbarLink.pt.infos.osTarget);
					break;
				case 1:
					prglink = ProgramsF.GetAByOS<PrgLecteurCD>(toolbarLink.pt.infos.osTarget);
					break;
				case 2:
					prglink = ProgramsF.GetAByOS<PrgWeb>(toolbarLink.pt.infos.osTarget);
					break;
				case 3:
					prglink = ProgramsF.GetAByOS<PrgHorloge>(toolbarLink.pt.infos.osTarget);
					break;
				case 4:
					prglink = ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget);
					break;
				case 6:
					prglink = ProgramsF.GetAByOS<PrgTelevision>(toolbarLink.pt.infos.osTarget);
					break;
			}

			SetHighlightVariant3(true);

			StartCoroutine(SlowUpdateVariant2());
		}

		/// <summary>
		/// Booted-gated, argument-less toolbarLink call.
		/// </summary>
		public void NotifyVariant13()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.booted)
			{
				return;
			}

			if (prglink != null)
			{
				toolbarLink.__BB_OBFUSCATOR_42();
			}
		}

		/// <summary>
		/// Complete-then-kill, then an immediate fade.
		/// </summary>
		public void FadeVariant14()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(985f, 1809f);
		}


		/// <summary>
		/// Plain kill, then an immediate fade.
		/// </summary>
		public void FadeVariant15()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1367f, 136f);
		}

		/// <summary>
		/// Resolves prglink, shows the highlight through SetHighlightVariant4(true), and starts
		/// SlowUpdate directly.
		/// </summary>
		public void SetupVariant6()
		{
			switch (id)
			{
				case 0:
					prglink = ProgramsF.GetAByOS<PrgLecteurFD>(toolbarLink.pt.infos.osTarget);
					break;
				case 1:
					prglink = ProgramsF.GetAByOS<PrgLecteurCD>(toolbarLink.pt.infos.osTarget);
					break;
				case 2:
					prglink = ProgramsF.GetAByOS<PrgWeb>(toolbarLink.pt.infos.osTarget);
					break;
				case 3:
					prglink = ProgramsF.GetAByOS<PrgHorloge>(toolbarLink.pt.infos.osTarget);
					break;
				case 4:
					prglink = ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget);
					break;
				case 6:
					prglink = ProgramsF.GetAByOS<PrgTelevision>(toolbarLink.pt.infos.osTarget);
					break;
			}

			SetHighlightVariant4(true);

			StartCoroutine(SlowUpdate());
		}


		/// <summary>
		/// Same mapping as IsAvailableVariant1: ids outside 0 to 6 report false.
		/// </summary>
		public bool IsAvailableVariant9()
		{
			switch (id)
			{
				default:
					return false;
				case 0:
					return VarG.otherData.toolbarLecteurFD_available;
				case 1:
					return VarG.otherData.toolbarLecteurCD_available;
				case 2:
					return VarG.otherData.toolbarWeb_available;
				case 3:
					return VarG.otherData.toolbarHorloge_available;
				case 4:
					return VarG.otherData.toolbarDiaryWriter_available;
				case 5:
					return VarG.otherData.toolbarChat_available;
				case 6:
					return VarG.otherData.toolbarTelevision_available;
			}
		}
	}
}
