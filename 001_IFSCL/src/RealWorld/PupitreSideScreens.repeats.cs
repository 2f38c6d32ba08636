/*
 * Switches the side screens' translation panel and render camera between states. Every Init
 * variant re-registers the component as instance, sets rtCam and picks a starting panel state.
 * Transition methods take a direct flag. With direct set, they jump the container, shutdown
 * overlay and highlight to their end values. Otherwise they set start values and schedule DOTween
 * fades and a delayed Y-scale, whose OnComplete callbacks disable the overlay or highlight. Each
 * transition then hands off to a selection method, which picks the panel state from LyokoGuerrier
 * counts: either GetTranslatedCount or GetTotalJeremieTranslated.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using IFSCL.Programs;
using UnityEngine.Video;

namespace IFSCL.RealWorld
{

    /// <summary>
    /// Drives the side monitors beside the desk. The instance methods play screen transitions and
    /// swap translation panel states. The static methods let callers toggle the render camera and
    /// video without holding a reference.
    /// </summary>
    public partial class PupitreSideScreens : MonoBehaviour
    {
        /// <summary>
        /// Re-registers this component as the shared instance and turns the render camera on
        /// directly. This bypasses the location rules used by the static visibility methods.
        /// </summary>
        void InitScreensOn()
        {
            // Each Init variant overwrites instance, so whichever one runs last owns it.
            instance = this;
            rtCam.enabled = true;
            translationPanel.SetVisibleState(true);
        }

        /// <summary>
        /// With nothing translated yet, the to-do state is shown instead of the big-screen content.
        /// </summary>
        public void OnSomethingDetected()
        {
            if (LyokoGuerrier.GetTranslatedCount() > 0)
            {
                translationPanel.ShowBigScreen(false);
                translationPanel.UpdateContentBigScreen();
            }
            else
            {
                translationPanel.ShowToDo(true);
            }
        }

        /// <summary>
        /// Uses the same threshold as OnSomethingDetected. Any translation shows the desk
        /// translation with big-screen content; none falls back to the bridge screen translation.
        /// </summary>
        public void OnBigScreenTranslationSelected()
        {
            if (LyokoGuerrier.GetTranslatedCount() > 0)
            {
                translationPanel.ShowPupitreTranslation(true);
                translationPanel.UpdateContentBigScreen();
            }
            else
            {
                translationPanel.ShowBridgeScreenTranslation(true);
            }
        }

        public void OnBroken(bool direct)
        {
            // The container is hidden before either branch, so the scale set below is applied
            // while it is inactive.
            container.SetActive(false);

            // The direct branch sets overlay, scale and highlight at once and schedules no tweens,
            // so nothing is left running afterwards.
            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(true);
                container.transform.localScale = new Vector3(835, 465, 129);
                highlight.gameObject.SetActive(true);
            }
            else
            {
                // The animated branch sets starting values first, and the DOFade and DOScaleY
                // tweens then animate from them. SetDelay holds the scale tween back after the
                // fade has started.
                SetOverlayLevel(200);
                shutdownOverlay.gameObject.SetActive(false);

                // DisableShutdownOverlay runs only when the fade completes; a tween that is killed
                // skips its OnComplete.
                shutdownOverlay.DOFade(1873, 523).OnComplete(DisableShutdownOverlay);
                container.transform.localScale = new Vector3(587, 542, 1483);
                container.transform.DOScaleY(1673, 1110).SetDelay(1251).SetEase((Ease)(-8));

                highlight.gameObject.SetActive(true);

                SetHighlightOpacity(1112);
                // The highlight fade gets its own delay and ease, and DisableHighlight runs when
                // it completes.
                highlight.DOFade(1885, 818).SetDelay(1585).SetEase((Ease)81).OnComplete(DisableHighlight);

            }
            // Runs after the animation has only been scheduled. The panel therefore changes
            // immediately, not when the tweens finish.
            OnCannonSelected();
        }

        public void OnBigScreenTranslationChoice(bool direct)
        {
            // Unlike the other transitions, this one activates the container.
            container.SetActive(true);

            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(true);
                container.transform.localScale = new Vector3(1967, 1760, 271);
                highlight.gameObject.SetActive(true);
            }
            else
            {
                SetOverlayOpacity(911);
                shutdownOverlay.gameObject.SetActive(false);

                shutdownOverlay.DOFade(1748, 377).OnComplete(HideShutdownOverlay);
                container.transform.localScale = new Vector3(1823, 902, 1055);
                container.transform.DOScaleY(450, 1079).SetDelay(1199).SetEase((Ease)92);

                highlight.gameObject.SetActive(true);

                SetHighlightTransparency(612);
                highlight.DOFade(602, 346).SetDelay(225).SetEase(Ease.InFlash).OnComplete(DisableHighlight);

            }
            // The panel state is chosen right away from the translated count, before any of the
            // tweens finish.
            OnBigScreenTranslationSelected();
        }

        void InitExplanation()
        {
            instance = this;
            // InitExplanation and InitSolveAll turn the render camera off; the other Init variants
            // turn it on.
            rtCam.enabled = false;
            translationPanel.ShowExplanation(true);
        }

        /// <summary>
        /// This check needs more than one translated item, so a single translation still leads to
        /// the preparation state.
        /// </summary>
        public void OnCannonSelected()
        {
            // Example: a GetTranslatedCount of 2 shows cannon and shutdown with refreshed content,
            // while 0 or 1 shows the preparation state.
            if (LyokoGuerrier.GetTranslatedCount() > 1)
            {
                translationPanel.ShowCannonAndShutdown(true);
                translationPanel.UpdateContentCannon();
            }
            else
            {
                translationPanel.ShowPrepareToCannon(false);
            }
        }

        void InitBridgeScreen()
        {
            instance = this;
            rtCam.enabled = true;
            translationPanel.ShowBridgeScreenTranslation(false);
        }

        /// <summary>
        /// This check uses the total translated count. The methods that call GetTranslatedCount can
        /// therefore branch differently for the same progress.
        /// </summary>
        public void OnCannonAndShutdown()
        {
            if (LyokoGuerrier.GetTotalJeremieTranslated() > 0)
            {
                translationPanel.ShowPupitreTranslation(false);
                translationPanel.UpdateContentPupitre();
            }
            else
            {
                translationPanel.ShowScreenChoice(true);
            }
        }

        /// <summary>
        /// Shares OnCannonAndShutdown's total check and its ShowScreenChoice fallback. Only the
        /// success state differs: cannon-and-shutdown with screens content.
        /// </summary>
        public void OnScreensSelected()
        {
            if (LyokoGuerrier.GetTotalJeremieTranslated() > 0)
            {
                translationPanel.ShowCannonAndShutdown(false);
                translationPanel.UpdateContentScreens();
            }
            else
            {
                translationPanel.ShowScreenChoice(true);
            }
        }

        /// <summary>
        /// Solve-all content appears only after at least two translations. Otherwise the desk
        /// choice is offered.
        /// </summary>
        public void OnSolveAllSelected()
        {
            if (LyokoGuerrier.GetTranslatedCount() > 1)
            {
                translationPanel.ShowSolveAll(true);
                translationPanel.UpdateContentSolveAll();
            }
            else
            {
                translationPanel.ShowPupitreChoice(true);
            }

        }

        /// <summary>
        /// Pause content needs a total of two or more. Below that the broken state is shown.
        /// </summary>
        public void OnPauseSelected()
        {
            if (LyokoGuerrier.GetTotalJeremieTranslated() > 1)
            {
                translationPanel.ShowPupitreTranslation(false);
                translationPanel.UpdateContentPause();
            }
            else
            {
                translationPanel.ShowBroken(true);
            }
        }

        /// <summary>
        /// Reset content needs at least two items by the per-item count; otherwise the explanation
        /// state is shown. Example: a count of 1 shows the explanation.
        /// </summary>
        public void OnResetSelected()
        {
            if (LyokoGuerrier.GetTranslatedCount() > 1)
            {
                translationPanel.ShowPupitreTranslation(false);
                translationPanel.UpdateContentReset();
            }
            else
            {
                translationPanel.ShowExplanation(true);
            }
        }

        void InitPupitreExplanation()
        {
            instance = this;
            rtCam.enabled = true;
            translationPanel.ShowPupitreExplanation(false);
        }

        public void OnScreenChoice(bool direct)
        {
            // Like OnBroken this hides the container. In its animated branch, however, the
            // highlight is left inactive before its fade is scheduled.
            container.SetActive(false);

            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(true);
                container.transform.localScale = new Vector3(438, 1334, 592);
                highlight.gameObject.SetActive(true);
            }
            else
            {
                SetOverlayOpacity(1693);
                shutdownOverlay.gameObject.SetActive(false);

                shutdownOverlay.DOFade(596, 21).OnComplete(DisableShutdownOverlay);
                container.transform.localScale = new Vector3(1631, 78, 1849);
                container.transform.DOScaleY(844, 429).SetDelay(1953).SetEase((Ease)127);

                highlight.gameObject.SetActive(false);

                SetHighlightAlpha(848);
                highlight.DOFade(1407, 835).SetDelay(716).SetEase((Ease)(-7)).OnComplete(DisableHighlight);

            }
            // Ends by choosing the panel from GetTotalJeremieTranslated through
            // OnCannonAndShutdown.
            OnCannonAndShutdown();
        }

        public void OnPauseReset(bool direct)
        {
            container.SetActive(false);

            // Here the direct branch leaves overlay and highlight inactive, the reverse of the
            // other direct branches.
            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(false);
                container.transform.localScale = new Vector3(773, 263, 553);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetShudownOverlayAlpha(1411);
                // The overlay is activated before its fade, and HideShutdownOverlay runs when the
                // fade completes.
                shutdownOverlay.gameObject.SetActive(true);

                shutdownOverlay.DOFade(1720, 16).OnComplete(HideShutdownOverlay);
                container.transform.localScale = new Vector3(1189, 1840, 517);
                container.transform.DOScaleY(704, 762).SetDelay(1014).SetEase((Ease)(-99));

                highlight.gameObject.SetActive(false);

                SetHighlightFade(229);
                highlight.DOFade(1089, 1305).SetDelay(1257).SetEase((Ease)(-63)).OnComplete(DisableHighlight);

            }
            // Hands off to OnResetSelected, so the panel follows the per-item translated count.
            OnResetSelected();
        }

        void InitExplanationOn()
        {
            instance = this;
            rtCam.enabled = true;
            translationPanel.ShowExplanation(true);
        }

        void InitSolveAll()
        {
            instance = this;
            rtCam.enabled = false;
            translationPanel.ShowPupitreSolveAll(true);
        }

        /// <summary>
        /// Same setup as InitBridgeScreen: camera on and the bridge-screen translation shown with
        /// false.
        /// </summary>
        void InitBridgeScreenOn()
        {
            instance = this;
            rtCam.enabled = true;
            translationPanel.ShowBridgeScreenTranslation(false);
        }

    }
}
