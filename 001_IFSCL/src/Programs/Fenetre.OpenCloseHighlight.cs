/*
 * Drives a window's opening, closing highlight and size-state changes with DOTween. Opening uses
 * Surbrillance_Ouverture for the pop-in scale and overlay, Ouvrir to grow the content, frame and
 * shadow, and Ouvrir_Suite to set the final layout, either at once or as tweens, before it calls
 * programLink.OnOpenStarted and starts the EndOpening coroutine. Sizes come from openLargeur and
 * openHauteur multiplied by facteurReduction, and the shadow adds facteurOmbreX and facteurOmbreY
 * before that multiplication. Shared state includes minimized, tailleReduite, the isResizing
 * flags, myTween and the coroutine handles. Static helpers act on latestHighlightedWindow and on
 * every window in listeF.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using DG.Tweening.Core;
using UnityEngine.Events;
using static IFSCL.ProgramsF;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	/**
	 * Handles any visible window on the whole operating system
	 * script is directly linked to a ProgramF object, which contains all program logic and code
	 */
	public partial class Fenetre : MonoBehaviour {

		/// <summary>
		/// Plays the opening pop. The window starts at zero width and half height, then X reaches
		/// full scale in 0.3 s while Y takes 0.7 s, so the window widens before it finishes growing
		/// tall. EndSurbrillance hides the overlay later, and its handle is kept in
		/// EndSurbrillanceCC.
		/// </summary>
		private void Surbrillance_Ouverture()
		{
			//On Active et on met devant le gameObject de surbrillance
			surbrillance.transform.SetAsLastSibling();
			// The overlay is moved last before it is shown because Unity UI draws later siblings
			// on top.
			surbrillance.SetActive(true);

			// isCST windows get an extra FixCS_tailleAndReduc(true) before the scale reset, and
			// every window gets one more call after the tweens start.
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
        /// Sets facteurReduction and then sizes everything from it. The content is sized with
        /// DOSizeDelta for a Carthage window and with a uniform DOScale otherwise. The frame and
        /// shadow then grow to their open sizes.
        /// </summary>
        private void Ouvrir(bool asCarthageWindow = false) {

            facteurReduction = 298f;
			// The scale-up sound is only requested while this GameObject itself is active.
			if (gameObject.activeSelf)
			{
				ASF_PlayOneShot(BanqueSonore.instance.data.window_scaleUp, 543f);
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

            // Cleared here; Agrandir is what sets it back to true.
            isResizingUp = false;

            //ETAPE 3 ON AGRANDI
            if (!minimized)
            {
                // Both paths end in SuiteRapetisserTaille (resize flags cleared, name refreshed); the minimized path
                // keeps a collapsed height.
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 410f).SetEase(Ease.OutCirc).OnComplete(SuiteRapetisserTaille);
                // The shadow width is (openLargeur + facteurOmbreX) × facteurReduction, so the
                // shadow margin scales together with the window.
                shadowRect.DOSizeDelta(new Vector2((openLargeur+ facteurOmbreX)*facteurReduction, (openHauteur + facteurOmbreY)*facteurReduction), 937f).SetEase(Ease.OutQuart);
            }
            else
            {
                // A minimized window gets its full open width, but the frame and shadow keep fixed
                // collapsed heights.
                shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, 160f), 65f, true);
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, 1431f), 865f).OnComplete(SuiteRapetisserTaille);
            }

            // These two program types need the maximize rotate-clamp fix; the minimized path in
            // Ouvrir_Suite applies the minimize version.
            if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) dragP.MaximizeRotateClampFix();
			FixCS_tailleAndReduc(true);

			// Opening the transition program also enlarges the transition scanner card.
			if (programLink is PrgTransition)
			{
				PrgCarteScann.GetSpecific(CarteScannType.trans).AgrandirTaille(false);
			}
		}

		/// <summary>
		/// on dimmensionne la fenetre a 100%
		/// </summary>
		private void Ouvrir_Suite(bool direct)
		{
			// Ouvrir_Suite sets the open layout. When direct is true, sizes are written
			// immediately. Otherwise they are tweened over openDuration, and the content tween is
			// stored in myTween.
			if (isCST) FixCS_tailleAndReduc(true);
			// The SC console scales the content unevenly per axis; every other OS scales it
			// uniformly by facteurReduction.
			if (osParent == OSTarget.SC)
			{
				content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1224f*facteurReduction, 1840f, 886f * facteurReduction);
				surbrillanceInterne.SetActive(true);
			}
			else
			{
				content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = Vector3.one * facteurReduction;
				surbrillanceInterne.SetActive(true);
			}

			// Content goes in front and ombreB goes first, so the shadow renders behind the
			// window.
			content.gameObject.transform.SetAsLastSibling();
			shadowRect.transform.localScale = new Vector3(644f, 131f, 1426f);

			//On met l'ombre derrière
			ombreB.transform.SetAsFirstSibling();


			// When not direct, the internal highlight is hidden. On SC it is also moved in front,
			// set to openingSuiteAlphaStart, and given a yoyo fade toward openingSuiteAlphaMax
			// that repeats openingSuiteYoyoQuantity times.
			if (direct)
			{
				surbrillanceInterne.SetActive(true);
			}
			else
			{
				if (osParent == OSTarget.SC)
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

			// With direct set, no content tween exists, so myTween is cleared instead of pointing
			// at an old tween.
			if (direct) myTween = null;

			// This is the normal path. The other branch runs only for a CST window while the
			// transition card is to be reduced. In that case the window ends
			// up minimized.
			if (!isCST || isCST && !ProgramsF.GetA_SC<PrgTransition>().graph.ShouldCardBeReduced())
			{
				// At a time scale above 189 the direct path is forced, and that forced value is
				// also what EndOpening receives.
				if (Time.timeScale > 189) direct = true;
				DebugLogList.LogWindows("emplacements"+nf);
				if (direct)
				{
					shadowRect.sizeDelta   = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
					shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 1303f * facteurReduction);

					rect.sizeDelta = new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction);

					if (osParent == OSTarget.SC)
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
					// SetUpdate(true) runs these tweens on unscaled time, so Time.timeScale
					// doesn't slow them. The frame tween below uses SetUpdate(false) and does
					// follow time scale.
					shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), openDuration, true).SetEase(Ease.InOutBack).SetUpdate(true);
					shadowRect.transform.DOScaleY(1204f* facteurReduction, openDuration).SetEase(Ease.InOutElastic).SetUpdate(true);
					shadowRect.transform.DOScaleY(174f, openDuration).SetEase(Ease.OutQuint).SetUpdate(true);

					rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), openDuration, true).SetEase(Ease.InOutSine).SetUpdate(false);

					if (osParent == OSTarget.SC)
					{
						// myTween keeps the content animation: a Y scale on SC, and an anchored Y
						// position on other OSes.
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
				// On this branch the frame rect is never resized, only the shadow and content. The
				// window is then flagged minimized, and content.Open is called.
				if (direct)
				{
					shadowRect.sizeDelta   = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
					shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 1555);

					if (osParent == OSTarget.SC)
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

					if (osParent == OSTarget.SC)
					{
						myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(970f * facteurReduction, 507f).SetEase(Ease.InOutBack).SetUpdate(true);
					}
					else
					{
						myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(400f * facteurReduction, 970f).SetEase(Ease.Flash).SetUpdate(true);
					}
				}
				// Passes false, unlike the true used on the normal opening path.
				FixCS_tailleAndReduc(false);
				content.Open();
				minimized = true;

				// Mirrors the maximize clamp fix used in Ouvrir for the same two program types.
				if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) dragP.MinimizeRotateClampFix();
			}
			// Both branches reach this point, so every Ouvrir_Suite call notifies the program and
			// starts EndOpening.
			programLink.OnOpenStarted();
			EndOpeningCC = StartCoroutine(EndOpening(direct));

        }

        private void DesactiverSurbrillanceInterne()
        {
            surbrillanceInterne.SetActive(false);
        }

        /// <summary>
        /// Undoes Agrandir: both flags are cleared and the name is refreshed with false.
        /// </summary>
        private void RestorerTailleOriginelle()
		{
			isResizingDown = false;
			tailleReduite = false;
			UpdateName(false);
		}

		/// <summary>
		/// Makes the content visible, reapplies the maximize clamp fix, then notifies the program.
		/// </summary>
		private void FinishMaximize()
		{
			content.RendreVisible();
			dragP.MaximizeRotateClampFix();
			programLink.OnMaximizedComplete();
		}

		/// <summary>
		/// Shows the overlay for a close. An active, non-direct window lets the EndSurbrillance
		/// coroutine finish the job. Otherwise the overlay is hidden at once, and Suppression runs
		/// unless the program is already Close. The active check matters because Unity cannot start
		/// coroutines on an inactive GameObject.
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

		/// <summary>
		/// Calls SetReductionFactor before using facteurReduction, so the width is always computed
		/// with the current factor. The height is fixed, and converting to sizeDelta drops the
		/// Vector3's z.
		/// </summary>
		public void ReinitialiserTaille()
		{
            tailleReduite = false;
            SetReductionFactor();
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 465f, 704f);
		}

		/// <summary>
		/// Raises the reduced-size and resizing-up flags, then refreshes the name with true.
		/// </summary>
		private void Agrandir()
		{
			tailleReduite = true;
            isResizingUp = true;

			UpdateName(true);
		}

		#region FixCarteScanI
		/// <summary>
		/// IsTailleReduite and GetTailleReduite both return the same flag.
		/// </summary>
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
                // For PrgFenleren the window is not closed here; the glitch call returns right
                // away.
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
                // The listed programs get CloseWinOnCondition, and any further step is up to them.
                programLink.CloseWinOnCondition();
                return;
            }
            else
            {
                // Any other program closes at once through CloseWin(false).
                CloseWin(false);
            }
		}

		/// <summary>
		/// Flashes the border. Running border tweens are killed first so flashes don't stack, and
		/// the colour is reset. Four yoyo loops of 0.1 s (0.4 s in total) end back on windowBorder,
		/// and isHighlightingAnim clears in OnComplete.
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

		#region GESTION FACTEUR REDUCTION ET facteurOmbreY
		/// <summary>
		/// The shadow has no vertical offset on the supercomputer and Carthage consoles. Every other OS
		/// offsets it by -30.
		/// </summary>
		public void SetFacteurOmbreY()
		{
			if (osParent == OSTarget.SC || osParent == OSTarget.CA)
			{
				facteurOmbreY = 0;
				return;
			}
			// Used in the shadow height (openHauteur + facteurOmbreY) × facteurReduction, so
			// outside SC and CA the shadow is 30 units shorter before scaling.
			facteurOmbreY = -30;
		}
		#endregion
		/// <summary>
		/// Does nothing when no window has been highlighted yet.
		/// </summary>
		public static void DoHighlightLatestWindow()
		{
			if (latestHighlightedWindow != null) latestHighlightedWindow.HighlightBorder(true);
		}

		/// <summary>
		/// Nothing happens until ProgramsF.allPrgLoaded; after that, every window in listeF is
		/// asked to disable dragging.
		/// </summary>
		public static void TryDisableDragAll()
		{
			if (!ProgramsF.allPrgLoaded) return;
			foreach (var fenetre in listeF)
			{
				fenetre.TryDisableDrag();
			}
		}

        public void TryEnableDrag()
        {
            // Drag stays off while keepDisabled is set or while this OS's console has
            // firewallBlock raised.
            if (keepDisabled || Pupitre.GetByOS(osParent).firewallBlock) return;
            dragP.enabled = true;
        }

        /// <summary>
        /// Stops tweens on the content and on this window's RectTransform. DOKill(false) leaves
        /// values where they are rather than completing the tweens. ChangerTailleOriginelle(350,
        /// 200, true, false) then sets the new size.
        /// </summary>
        public void KillWindowTweenVirtualShell()
        {
            DebugLogList.LogWindows("KillWindowTweenVirtualShell");
            content.gameObject.transform.GetComponent<RectTransform>().DOKill(false);
            content.gameObject.transform.GetComponent<RectTransform>().transform.DOKill(false);

            this.GetComponent<RectTransform>().DOKill(false);

            content.gameObject.transform.GetComponent<RectTransform>().sizeDelta.Set(350, 200);
            ChangerTailleOriginelle(350, 200, true, false);

            this.GetComponent<RectTransform>().sizeDelta.Set(350, 0);
        }

    }
}
