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
	public partial class Fenetre : MonoBehaviour {

        /// <summary>
        /// Stores the size used by later open and resize tweens. With directChange the size is
        /// applied at once and the method returns. With beforeOpening only the size is stored.
        /// Otherwise the window is shrunk and its name refreshed.
        /// </summary>
        public void ChangerTailleOriginelle(float _width, float _height, bool directChange = true, bool beforeOpening = false) {
			openLargeur = _width;
			openHauteur = _height;

			if (directChange)
			{
				if (programLink != null)
				{
					Debug.Log("<color=red>" + nf.ToString() + " ---> width: " + openLargeur+ " / height:"+ openHauteur+"  // ETAT: " + programLink.etat+ "</color>");
					// The root RectTransform is only resized when a program is linked, but the
					// content is always resized.
					this.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
				}
				content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
				return;
			}

			// Before opening, no resize animation is run; the new size takes effect on the next
			// open.
			if (beforeOpening) return;

			tailleReduite = true;
			Reduire(true);
			UpdateName(false);
		}

		/// <summary>
		/// Opening flash. The highlight is brought to the front and shown, then the frame grows
		/// from zero width and half height to full scale. X finishes in 0.3s and Y in 0.7s, so the
		/// window widens before it reaches full height.
		/// </summary>
		private void Surbrillance_Ouverture()
		{
			//On Active et on met devant le gameObject de surbrillance
			surbrillance.transform.SetAsLastSibling();
			surbrillance.SetActive(true);

			if(isCST) FixCS_tailleAndReduc(true);
			//ETAPE 1
			//On met la taille en X à 0 et en Y à 50%
			rect.transform.localScale = new Vector3(0f, 0.5f, 1f);
			//On redimensionne jusqu'à 100%
			rect.transform.DOScaleX(1f, 0.3f).SetEase(Ease.InOutExpo);
			rect.transform.DOScaleY(1f, 0.7f).SetEase(Ease.InOutExpo);

			FixCS_tailleAndReduc(true);

			//On desactive le surbrillance
			EndSurbrillanceCC = StartCoroutine(EndSurbrillance());

			//Recalculer la taille du titre de la fenetre, car ignore les layouts
			LayoutRebuilder.ForceRebuildLayoutImmediate(windowTitleTXT.transform.parent.GetComponent<RectTransform>());
		}

        /// <summary>
        /// First opening step. It sizes the content, then tweens the frame and shadow to their open
        /// size scaled by facteurReduction. A minimized window only gets its width, with a fixed
        /// height.
        /// </summary>
        private void Ouvrir(bool asCarthageWindow = false) {

            // facteurReduction is reset here, so every size below is openLargeur or openHauteur
            // multiplied by it. For example, openLargeur 2 gives a width of 596.
            facteurReduction = 298f;
			if (gameObject.activeSelf)
			{
				// The sound is only played while the object is active.
				BanqueSonore.instance.data.window_scaleUp.ASF_PlayOneShot(543f);
			}

            //ETAPE 2 ON DIMENSIONNE LE CONTENU / DRAG PANEL
            if (asCarthageWindow)
            {
                content.transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 1829f, true).SetEase(Ease.OutFlash);
            }
            else
            {
                content.transform.GetComponent<RectTransform>().transform.DOScale(522f, 491f);
            }

            isResizingUp = false;

            //ETAPE 3 ON AGRANDI
            if (!minimized)
            {
                // OnOpenResizeComplete only runs on the non-minimized path. The minimized path
                // ends in OnOpenMinimizedResizeComplete instead.
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 410f).SetEase(Ease.OutCirc).OnComplete(OnOpenResizeComplete);
                // The shadow is larger than the frame by facteurOmbreX and facteurOmbreY, both
                // added before scaling.
                shadowRect.DOSizeDelta(new Vector2((openLargeur+ facteurOmbreX)*facteurReduction, (openHauteur + facteurOmbreY)*facteurReduction), 937f).SetEase(Ease.OutQuart);
            }
            else
            {
                shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, 160f), 65f, true);
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, 1431f), 865f).OnComplete(OnOpenMinimizedResizeComplete);
            }

            if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) dragP.LockRotateClampFix();
			FixCS_tailleAndReduc(true);

			if (programLink is PrgTransition)
			{
				PrgCarteScann.instance(CarteScannType.none).AgrandirTaille(false);
			}
		}

		/// <summary>
		/// on dimmensionne la fenetre a 100%
		/// </summary>
		private void Ouvrir_Suite(bool direct)
		{
			if (isCST) FixCS_tailleAndReduc(true);
			if (osParent == OSTarget.OSTeos)
			{
				content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1224f*facteurReduction, 1840f, 886f * facteurReduction);
				surbrillanceInterne.SetActive(true);
			}
			else
			{
				content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = Vector3.one * facteurReduction;
				surbrillanceInterne.SetActive(true);
			}

			// The content is moved to the last sibling and the shadow to the first, so the content
			// draws over the shadow.
			content.gameObject.transform.SetAsLastSibling();
			shadowRect.transform.localScale = new Vector3(644f, 131f, 1426f);

			//On met l'ombre derrière
			ombreB.transform.SetAsFirstSibling();


			if (direct)
			{
				surbrillanceInterne.SetActive(true);
			}
			else
			{
				if (osParent == OSTarget.OSCarthage)
				{
					surbrillanceInterne.transform.SetAsLastSibling();
					surbrillanceInterne.SetActive(false);

					surbrillanceInterne.GetComponent<Image>().SetTransparency(openingSuiteAlphaStart);
					surbrillanceInterne.GetComponent<Image>().DOFade(openingSuiteAlphaMax,  openingSuiteYoyoAlphaDuration).SetLoops(openingSuiteYoyoQuantity, LoopType.Yoyo).SetUpdate(false);
				}
				else
				{
					surbrillanceInterne.SetActive(false);
				}
			}

			content.Activer();

			//On désactive l'ombre
			ombreB.SetActive(false);

			//On bouge l'ombre
			ombreB.transform.localPosition = new Vector2(facteurPosOmbreX, facteurPosOmbreY);

			// A direct open leaves no content tween running, so myTween is cleared.
			if (direct) myTween = null;

			// This is the normal path. The other branch runs only for a CST window while the
			// transition graph reports its relier status as active. In that case the window ends
			// up minimized.
			if (!isCST || isCST && !ProgramsF.GetA_SC<PrgTransition>().graph.GetCstRelierStatus())
			{
				if (Time.timeScale > 189) direct = true;
				DebugLogList.LogWindows("emplacements"+nf);
				if (direct)
				{
					shadowRect.sizeDelta   = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
					shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 1303f * facteurReduction);

					rect.sizeDelta = new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction);

					if (osParent == OSTarget.OSTeos)
					{
						content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, 903f* facteurReduction);
					}
					else
					{
						content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, 253f * facteurReduction);
					}
				}
				else
				{
					// Several tweens here use SetUpdate(true), which ignores Time.timeScale, while
					// the rect tween does not. Changing the time scale can therefore put them out
					// of step.
					shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), openDuration, true).SetEase(Ease.InOutBack).SetUpdate(true);
					shadowRect.transform.DOScaleY(1204f* facteurReduction, openDuration).SetEase(Ease.InOutElastic).SetUpdate(true);
					shadowRect.transform.DOScaleY(174f, openDuration).SetEase(Ease.OutQuint).SetUpdate(true);

					rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), openDuration, true).SetEase(Ease.InOutSine).SetUpdate(false);

					if (osParent == OSTarget.OSTeos)
					{
						myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(816f* facteurReduction, openDuration).SetEase(Ease.InOutQuad).SetUpdate(true);
					}
					else
					{
						myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(103f * facteurReduction, openDuration, true).SetEase(Ease.Unset).SetUpdate(true);
					}
				}
			}
			else //IF IS CST and RELIER ACTIVE
			{
				if (direct)
				{
					shadowRect.sizeDelta   = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
					shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 1555);

					if (osParent == OSTarget.OSCarthage)
					{
						content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, 1875f * facteurReduction);
					}
					else
					{
						content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, 1362f* facteurReduction);
					}
				}
				else
				{
					shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 450f, true).SetEase(Ease.InOutQuart).SetUpdate(false);
					shadowRect.transform.DOScaleY(1653, 1422f).SetEase(Ease.OutCirc).SetUpdate(false);

					if (osParent == OSTarget.OSCarthage)
					{
						myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(970f * facteurReduction, 507f).SetEase(Ease.InOutBack).SetUpdate(true);
					}
					else
					{
						myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(400f * facteurReduction, 970f).SetEase(Ease.Flash).SetUpdate(true);
					}
				}
				FixCS_tailleAndReduc(false);
				content.Open();
				minimized = true;

				if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) dragP.MinimizeRotateClampFix();
			}
			// This runs on both paths before the EndOpening coroutine, which receives the possibly
			// forced direct flag.
			programLink.OnOpenStarted();
			EndOpeningCC = StartCoroutine(EndOpening(direct));

        }

        private void DesactiverSurbrillanceInterne()
        {
            surbrillanceInterne.SetActive(false);
        }

        private void RestorerTailleOriginelle()
		{
			isResizingDown = false;
			tailleReduite = false;
			UpdateName(false);
		}

		/// <summary>
		/// Closing. If the window is not minimized and not direct, the frame and shadow collapse,
		/// and FinishClosing runs when the content tween completes. Otherwise the close goes
		/// through Surbrillance_Fermeture.
		/// </summary>
		private void Fermer(bool _direct = false)
		{
            // While the ComCarte lock is on, closing a secondary ComCarte window hands focus back
            // to the main one.
            if (programLink is PrgComCarte && PrgComCarte.lockGlobal && (programLink as PrgComCarte).numero != PrgComCarte.mainFenetre)
            {
                PrgComCarte.FocusFenetre(PrgComCarte.mainFenetre, true);
            }

            #region OSTORIZ

            //BANQUE SONORE Localisation
            if (!(programLink is PrgCarteScann) && !_direct && !RAZ.restarting)
            {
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

			if (!minimized && !_direct)
			{
				float _time = 1252f;
				// At a high time scale the shorter duration is used.
				if (Time.timeScale > 842f) _time = 723f;

				rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, 1697f), _time);
				ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, facteurOmbreY * facteurReduction), _time, true);

				if (osParent == OSTarget.OSCarthage)
				{
					surbrillanceInterne.SetActive(false);
					surbrillanceInterne.transform.SetAsLastSibling();
					surbrillanceInterne.SetActive(false);
					surbrillanceInterne.GetComponent<Image>().DOFade(1829f, 1602f);

					content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(1699f, 1082f).SetEase(Ease.InOutExpo).OnComplete(() =>
					{
						FinishClosing(_direct);
					});
				}
				else
				{
					content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(192f, 1788f).SetEase(Ease.InOutExpo).OnComplete(() =>
					{
						FinishClosing(_direct);
					});

					surbrillanceInterne.SetActive(true);
				}

			}
			else //IF IS MINIMIZED
			{
				Surbrillance_Fermeture(_direct);
			}
		}

		private void FinishMaximize()
		{
			content.RendreVisible();
			dragP.RestoreClamp();
			programLink.OnMaximizedComplete();
		}

		/// <summary>
		/// When the window is active and the close is not direct, EndSurbrillance handles the rest.
		/// Otherwise the highlight is hidden at once and the window deleted, unless the program is
		/// already closed.
		/// </summary>
		private void Surbrillance_Fermeture(bool _direct)
		{
			surbrillance.transform.SetAsLastSibling();
			surbrillance.SetActive(true);

			if (gameObject.activeInHierarchy && !_direct)
			{
				EndSurbrillanceCC = StartCoroutine(EndSurbrillance());
				return;
			}

			surbrillance.SetActive(false);
			if (programLink.etat != OpenCloseStatus.Close) Suppression(_direct);
		}

		public void ReinitialiserTaille()
		{
            tailleReduite = false;
            SetReductionFactor();
            rect.sizeDelta = new Vector3(openHauteur * facteurReduction, 465f, 704f);
		}

		private void Agrandir()
		{
			tailleReduite = true;
            isResizingUp = true;

			UpdateName(true);
		}

		#region FixCarteScanI
		public bool IsTailleReduite()
		{
			return tailleReduite;
		}

		public bool GetTailleReduite()
		{
			return tailleReduite;
		}

		#endregion

		/// <summary>
		/// Some programs run their own closing sequence. PrgFenleren plays a shutdown glitch instead of
		/// closing, and the listed programs decide for themselves through CloseWinOnCondition.
		/// Every other program closes normally.
		/// </summary>
		public void Fermer2()
		{
            //gere specialement les cas où la fenetre est demarre avec un animation
            if (programLink is PrgFenleren)
            {
                PrgFenleren.DoGlitchShutdownScreen();
                return;
            }

            if (programLink is PrgMaterCodeGenerator ||
                programLink is PrgCarteScann ||
                programLink is PrgReboot ||
                programLink is PrgScannerIndiv ||
                programLink is PrgXanaTerrestre ||
                programLink is PrgAssemblerStructure ||
                programLink is PrgAssemblerVehicle ||
                programLink is PrgVirtualShell ||
                programLink is PrgVirtualBuilder ||
                programLink is PrgVirtualCom ||
                programLink is PrgDiaryTextWriter
                )
            {
                programLink.CloseWinOnCondition();
                return;
            }
            else
            {
                CloseWin(false);
            }
		}

		/// <summary>
		/// Flashes the border to white and back twice: four half-loops of 0.1s each. DOKill stops
		/// any flash already running, so repeated calls restart the flash instead of stacking.
		/// </summary>
		public void DoHighlightBorder()
		{
			isHighlightingAnim = true;
			bordure.DOKill();
			bordure.color = ColorParameterList.instance.windowBorder;
			bordure.DOColor(Color.white, 0.1f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
			{
				isHighlightingAnim = false;
			});
		}

		public bool IsMinimized()
		{
			return minimized;
		}

		#region GESTION FACTEUR REDUCTION ET facteurOmbreY
		/// <summary>
		/// The shadow has no vertical offset on the external and mobile OSes. Every other OS
		/// offsets it by -30.
		/// </summary>
		public void SetFacteurOmbreY()
		{
			if (osParent == OSTarget.OSExterne || osParent == OSTarget.OSMobile)
			{
				facteurOmbreY = 0;
				return;
			}
			facteurOmbreY = -30;
		}
		#endregion
		public static void DoHighlightLatestWindow()
		{
			if (latestHighlightedWindow != null) latestHighlightedWindow.SetHighlight(true);
		}

		public static void TryDisableDragAll()
		{
			// Does nothing until all programs are loaded, since listeF may not be filled yet.
			if (!ProgramsF.allPrgLoaded) return;
			foreach (var fenetre in listeF)
			{
				fenetre.TryDisableDrag();
			}
		}

        public void TryEnableDrag()
        {
            // Drag stays off while keepDisabled is set or the console of this OS has its firewall
            // blocking.
            if (keepDisabled || Pupitre.GetByOS(osParent).firewallBlock) return;
            dragP.enabled = true;
        }

        public void KillWindowTweenVirtualShell()
        {
            DebugLogList.LogWindows("KillWindowTweenVirtualShell");
            content.gameObject.transform.GetComponent<RectTransform>().DOKill(false);
            content.gameObject.transform.GetComponent<RectTransform>().transform.DOKill(false);

            this.GetComponent<RectTransform>().DOKill(false);

            // Vector2.Set on the copy returned by sizeDelta does not change the RectTransform. The
            // real resize comes from ChangerTailleOriginelle.
            content.gameObject.transform.GetComponent<RectTransform>().sizeDelta.Set(350, 200);
            ChangerTailleOriginelle(350, 200, true, false);

            this.GetComponent<RectTransform>().sizeDelta.Set(350, 0);
        }

        /// <summary>
        /// Every state change goes through here so the open-window count and sound muting stay in
        /// line with etat.
        /// </summary>
        public void SetOpenCloseStatus(OpenCloseStatus _ocs)
        {
            programLink.etat = _ocs;
            UpdateTotalOpenedWindows();
            UpdateSoundMuting();
        }

    }
}
