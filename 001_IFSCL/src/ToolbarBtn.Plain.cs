/*
 * Links one toolbar button to a program of the toolbar's target OS and reacts to it. Setup picks
 * the program by id, clears the highlight, then polls once a second to light the highlight while
 * that program is open. Clicks and pointer enter and exit do nothing unless the toolbar's OS is
 * booted.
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
	public class ToolbarBtn : MonoBehaviour
	{
		public OSToolbar toolbarLink;
		public GameObject highlightSelected;
		public Image highlightImage;
		public int id;
		public ProgramsF prglink;

		/// <summary>
		/// autoaffectation des toolbar par id
		/// </summary>
		public void Setup()
		{
			// An id with no case here leaves prglink null. Its clicks then show the future-only
			// popup, and pointer enter and exit do nothing.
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

			UpdateHighlight(false);

			// The loop runs only while GameScene.initEnd is true. If it is false when Setup runs,
			// the coroutine ends at once and the highlight stays off.
			StartCoroutine(SlowUpdate());
		}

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

		/// <summary>
		/// allume le fondu du bouton de toolbar
		/// </summary>
		public void FadeIn()
		{
			highlightImage.DOKill();
			// DOKill stops the running fade first, so repeated calls do not stack. The image is
			// fully shown 1.2 s after the call: a 0.6 s delay, then a 0.6 s fade.
			highlightImage.DOFade(1f, 0.6f).SetDelay(0.6f);
		}

		public void FadeOut()
		{
			highlightImage.DOKill();
			highlightImage.DOFade(0, 0.02f);
		}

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

				// Polling once a second means the highlight can lag the program opening or closing
				// by up to a second.
				yield return new WaitForSeconds(1f);
			}
		}

		public void UpdateHighlight(bool _onOff)
		{
			highlightSelected.SetActive(_onOff);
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
				// The diary writer opens only when a diary is in progress. Otherwise a thought
				// bubble says there is nothing to write.
				if (prglink.GetType() == typeof(PrgDiaryTextWriter))
				{
					if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).HasDiaryInProgress())
					{
						ProgramsF.GetAByOS<PrgDiaryTextWriter>(toolbarLink.pt.infos.osTarget).Execution(true, false);
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.nothingToWrite, "", "");
					}
				}
				else
				{
					prglink.Execution(true, false);
				}
			}
			else
			{
				PopupManager.DisplayFutureOnlyPopup();
			}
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

			if (prglink != null)
			{
				toolbarLink.OnEnterIcon(prglink.GetFenetre_TranslatedName());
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

			// Exit is forwarded only when a program is linked, the same case in which enter showed
			// its name.
			if (prglink != null)
			{
				toolbarLink.OnExitIcon();
			}
		}
	}
}
