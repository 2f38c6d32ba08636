/*
 * Partial Fenetre members that resize a window and run its closing sequence.
 * ChangerTailleOriginelle stores the open size, then either applies it at once to the window and
 * content rects or shrinks the window through Reduire. Fermer picks a closing sound from the
 * program's type, tells the program via OnCloseStarted and turns the highlight off. It then either
 * tweens the window shut and calls FinishClosing, or passes minimized and direct closes to
 * Surbrillance_Fermeture. SetOpenCloseStatus writes the program's state and refreshes the
 * open-window count and sound muting.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using DG.Tweening.Core;
using UnityEngine.Events;
using static ProgramsF;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	/**
	 * Handles any visible window on the whole operating system
	 * script is directly linked to a ProgramF object, which contains all program logic and code
	 */
	public partial class Fenetre{

        /// <summary>
        /// The stored width is what Fermer later multiplies by facteurReduction for its shrink
        /// tween, so it is saved before any branch.
        /// </summary>
        public void ChangerTailleOriginelle(float _width, float _height, bool directChange = true, bool beforeOpening = false) {
			openLargeur = _width;
			openHauteur = _height;

			// The window rect is sized only when programLink exists, but content is always sized;
			// returning here skips Reduire.
			if (directChange)
			{
				if (programLink != null)
				{
					Debug.Log("<color=red>" + nf.ToString() + " ---> width: " + openLargeur+ " / height:"+ openHauteur+"  // ETAT: " + programLink.etat+ "</color>");
					this.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
				}
				content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
				return;
			}

			// With directChange false and beforeOpening true, the new size is only stored for
			// later use.
			if (beforeOpening) return;

			// Otherwise the window is marked as reduced, shrunk through Reduire(true), and its
			// name is refreshed.
			tailleReduite = true;
			Reduire(true);
			UpdateName(false);
		}

		private void Fermer(bool _direct = false)
		{
            // While PrgComCarte.lockGlobal is set, closing any ComCarte window other than the main
            // one first gives focus back to the main one.
            if (programLink is PrgComCarte && PrgComCarte.lockGlobal && (programLink as PrgComCarte).numero != PrgComCarte.mainFenetre)
            {
                PrgComCarte.FocusFenetre(PrgComCarte.mainFenetre, true);
            }

            #region OSTORIZ

            //BANQUE SONORE Localisation
            if (!(programLink is PrgCarteScann) && !_direct && !RAZ.restarting)
            {
                // Sounds are skipped for PrgCarteScann, for direct closes and during
                // RAZ.restarting; the first matching type decides the sound, so the order of these
                // checks matters.
                if (programLink is PrgSuperscan || programLink is PrgMegascan)
                {
                    BanqueSonore.PlayOneShotOS(BanqueSonore.instance.data.sonFermetureSupers, osParent);
                }
                else if (programLink is PrgTelephone)
                {
                    BanqueSonore.PlayOneShotLimitOS(BanqueSonore.instance.data.sonFermeturePhone, osParent);
                }
                else if (programLink is PrgLecteurCD || programLink is PrgLecteurFD)
                {
                    BanqueSonore.PlayOneShotOS(BanqueSonore.instance.data.sonFermetureLecteurCD, osParent);
                }
                else if (programLink is PrgAnomaly || programLink is PrgResolve)
                {
                    BanqueSonore.PlayOneShotLimitOS(BanqueSonore.instance.data.sonFermetureLecteurCD, osParent);
                }
                else if (programLink is PrgComCarte)
                {
                    BanqueSonore.PlayOneShotLimitOS(BanqueSonore.instance.data.sonFermeturePhone, osParent);
                }
                else
                {
                    // The fallback window sound depends on which OS the window belongs to.
                    if (osParent == OSTarget.OSCarthage)
                    {
                        BanqueSonore.PlayWindowSoundOS(BanqueSonore.instance.data.sonFermetureFenetre, osParent);
                    }
                    else
                    {
                        BanqueSonore.PlayWindowSoundOS(BanqueSonore.instance.data.fermetureFenetrePC, osParent);
                    }
                }
            }

            #endregion

            //on appel la fonction preclosing
            programLink.OnCloseStarted(false);

			//on desactive le gameObject de surbrillance
			SetHighlight(false);

			// Only a visible window closed without _direct gets the animated close.
			if (!minimized && !_direct)
			{
				float _time = 1252f;
				// The tween duration changes when Time.timeScale is above this threshold.
				if (Time.timeScale > 842f) _time = 723f;

				rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, 1697f), _time);
				// The shadow shrinks with the window, using the same duration and the same
				// facteurReduction applied to its offset size.
				ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, facteurOmbreY * facteurReduction), _time, true);

				if (osParent == OSTarget.OSCarthage)
				{
					surbrillanceInterne.SetActive(false);
					surbrillanceInterne.transform.SetAsLastSibling();
					surbrillanceInterne.SetActive(false);
					surbrillanceInterne.GetComponent<Image>().DOFade(1829f, 1602f);

					// FinishClosing runs only from this tween's OnComplete, so killing the tween
					// first would leave the close unfinished.
					content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(1699f, 1082f).SetEase(Ease.InOutExpo).OnComplete(() =>
					{
						FinishClosing(_direct);
					});
				}
				else
				{
					// On other OSes the content slides away vertically and FinishClosing is again
					// called from OnComplete.
					content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(192f, 1788f).SetEase(Ease.InOutExpo).OnComplete(() =>
					{
						FinishClosing(_direct);
					});

					surbrillanceInterne.SetActive(true);
				}

			}
			else //IF IS MINIMIZED
			{
				// Minimized windows and direct closes skip the tweens and finish through the
				// highlight routine.
				Surbrillance_Fermeture(_direct);
			}
		}

		public bool IsMinimized()
		{
			return minimized;
		}

        public void SetOpenCloseStatus(OpenCloseStatus _ocs)
        {
            // Setting etat here keeps the open-window count and sound muting in step with each
            // state change.
            programLink.etat = _ocs;
            UpdateTotalOpenedWindows();
            UpdateSoundMuting();
        }
}
}
