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
	/// Taskbar button tied by its id to one built-in program of the desktop's target OS. prglink is
	/// filled by Setup; the highlight tracks whether that program is open.
	/// </summary>
	public class ToolbarBtn : MonoBehaviour
	{
		/// <summary>
		/// Owning toolbar. Its pt gives the boot status and the target OS used to look up programs.
		/// </summary>
		public OSToolbar toolbarLink;
		public GameObject highlightSelected;
		public Image highlightImage;
		/// <summary>
		/// Set per button. It selects both the linked program in Setup and the unlock flag in the
		/// availability checks.
		/// </summary>
		public int id;
		/// <summary>
		/// Stays null for ids with no program. Every handler checks for null before using it.
		/// </summary>
		public ProgramsF prglink;

		public void FadeVariant1()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1306f, 1347f).SetDelay(56f);
		}

		public bool IsAvailableVariant1()
		{
			// Unknown ids count as unavailable.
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

		public void FadeVariant2()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(527f, 1207f);
		}

		public IEnumerator SlowUpdateVariant1()
		{
			// Returns a fresh polling iterator; it does nothing until passed to StartCoroutine.
			return SlowUpdate();
		}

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

		public void SetHighlightVariant1(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		public void SetHighlightVariant2(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

		/// <summary>
		/// Same lookup as the availability checks, except an unknown id counts as available here.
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

		public void FadeVariant3()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1702f, 1018f).SetDelay(1772f);
		}

		public void FadeVariant4()
		{
			// Passing true completes the killed tween, so the image jumps to that tween's end
			// value before the new fade starts.
			highlightImage.DOKill(true);
			highlightImage.DOFade(1659f, 331f);
		}

		public void SetHighlightVariant3(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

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

		public void ExecuteVariant1()
		{
			if (toolbarLink.pt.__BB_OBFUSCATOR_24() != BootStatus.restarting)
			{
				return;
			}

			if (prglink != null)
			{
				// The diary writer runs only if its own check passes. Otherwise a thought bubble
				// is shown.
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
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
					// Non-diary programs launch directly with these flags.
					prglink.Execution(false, true);
				}
			}
			else
			{
				PopupManager.__BB_OBFUSCATOR_20(null, null);
			}
		}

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

			// Starts with the highlight on until the first poll replaces it with the real open
			// state.
			UpdateHighlight(true);

			StartCoroutine(SlowUpdate());
		}

		public void SetHighlightVariant4(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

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

		public void FadeOut()
		{
			// Kills any pending fade-in, including one still in its delay, then drops to
			// transparent in 0.02 s, which looks instant.
			highlightImage.DOKill();
			highlightImage.DOFade(0, 0.02f);
		}

		public void FadeVariant5()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(647f, 1477f).SetDelay(1398f);
		}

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

		public void FadeVariant6()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1661f, 72f);
		}

		/// <summary>
		/// Polls the program's open state once per second. The loop runs only while
		/// GameScene.initEnd is true. If it is false when the coroutine starts, the loop exits at
		/// once and nothing restarts it.
		/// </summary>
		public IEnumerator SlowUpdate()
		{
			while (GameScene.initEnd)
			{
				if (prglink != null)
				{
					UpdateHighlight(prglink.IsOpen(false));
				}
				else
				{
					UpdateHighlight(false);
				}

				// A one-second wait means the highlight can lag behind a window opening or closing
				// by up to a second.
				yield return new WaitForSeconds(1f);
			}
		}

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

		public void FadeVariant7()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1501f, 1783f).SetDelay(389f);
		}

		/// <summary>
		/// lors d'un clic
		/// </summary>
		public void OnIconClick()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.booted)
			{
				return;
			}

			if (prglink != null)
			{
				// This is an exact type match, so a subclass of the diary writer would take the
				// generic branch instead.
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					// The diary writer opens only when a diary is in progress. Otherwise the
					// player gets a thought bubble instead of an empty window.
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).HasDiaryInProgress())
					{
						// The program is fetched again by OS rather than through prglink. Both
						// come from the same lookup in Setup.
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).Execution(true, false);
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.PrgDiaryCantLaunchErrNotConnected, "", "");
					}
				}
				else
				{
					// Every other program is launched with the same flags, true then false.
					prglink.Execution(true, false);
				}
			}
			else
			{
				PopupManager.DisplayFutureOnlyPopup();
			}
		}

		public void FadeVariant8()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1110f, 1113f);
		}

		public void FadeVariant9()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(277f, 8f);
		}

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

		public void FadeVariant10()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(418f, 808f);
		}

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
		/// lors de la sortie de l'icone
		/// </summary>
		public void OnPointerExit()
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

		public IEnumerator SlowUpdateVariant2()
		{
			return SlowUpdate();
		}

		public void SetHighlightVariant5(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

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

		public IEnumerator SlowUpdateVariant3()
		{
			return SlowUpdate();
		}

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

		public void FadeVariant11()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(1562f, 1899f).SetDelay(942f);
		}

		/// <summary>
		/// autoaffectation des toolbar par id
		/// </summary>
		public void Setup()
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

			// Starts with the highlight off; the polling loop corrects it within a second if the
			// program is already open.
			UpdateHighlight(false);

			// Each call starts one more polling loop, so calling Setup twice leaves two loops
			// setting the same highlight.
			StartCoroutine(SlowUpdate());
		}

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

			// Starts with the highlight off until the first poll.
			SetHighlightVariant2(false);

			StartCoroutine(SlowUpdateVariant1());
		}

		/// <summary>
		/// Shows or hides the open-program marker object. The image fades act on the image's alpha
		/// instead and are independent of this.
		/// </summary>
		public void UpdateHighlight(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
		}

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
		/// Reads the unlock flag for this id from the shared game data. Unknown ids are never
		/// interactable. Id 5 is checked here even though Setup links no program to it.
		/// </summary>
		public bool ShouldBeInteractable()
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

		public void FadeVariant12()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(874f, 1406f).SetDelay(1756f);
		}

		public void FadeVariant13()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(40f, 1614f).SetDelay(849f);
		}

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

		public void FadeVariant14()
		{
			highlightImage.DOKill(true);
			highlightImage.DOFade(985f, 1809f);
		}

		/// <summary>
		/// allume le fondu du bouton de toolbar
		/// </summary>
		public void FadeIn()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1f, 0.6f).SetDelay(0.6f);
		}

		public void FadeVariant15()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(1367f, 136f);
		}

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
		/// lors de l'entree de l'icone
		/// </summary>
		public void OnPointerEnter()
		{
			if (toolbarLink.pt.GetStatus() != BootStatus.booted)
			{
				return;
			}

			// Buttons with no program show no name on hover.
			if (prglink != null)
			{
				toolbarLink.OnEnterIcon(prglink.GetFenetre_TranslatedName());
			}
		}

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
