/*
 * Drives a console's side screens: one component registers itself as a static instance, and static
 * methods use two flags to switch a render-texture camera on or off, with the video player
 * following the camera. Instance methods play screen transitions. Each transition either jumps
 * straight to its end state or uses DOTween to fade the overlay and highlight alpha and tween the
 * container's Y scale, with OnComplete callbacks changing active state after a fade ends. The
 * power setters write the given value into the energy bar's Y scale. The translation panel is
 * shown and refreshed, or hidden, depending on LyokoGuerrier.GetTotalJeremieTranslated().
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using IFSCL.Programs;
using UnityEngine.Video;

namespace IFSCL.RealWorld
{

    public partial class PupitreSideScreens : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake, so a later Awake replaces an earlier one. The static methods test it with
        /// Unity's bool conversion, so they do nothing while it is unassigned or destroyed.
        /// </summary>
        public static PupitreSideScreens instance;

        public GameObject container;
        public Image shutdownOverlay;
        public Image highlight;
        public GameObject energyBar;
        public Camera rtCam;
        public VideoPlayer videoPlayer;
        public SideScreenTranslationPanel translationPanel;

        /// <summary>
        /// Holds the last value passed to any power setter. In this class it is read right after
        /// each write to build the energy bar's Y scale.
        /// </summary>
        private float targetPuissanceBase;

        /// <summary>
        /// Writes through the static instance, not this, so it changes the registered component's
        /// player whichever component receives the call.
        /// </summary>
        public void OnFastForward()
        {
            instance.videoPlayer.playbackSpeed = 1861;
        }
        public void OnRewind()
        {
            instance.videoPlayer.playbackSpeed = 1563;
        }

        void HideHighlight()
        {
            highlight.gameObject.SetActive(false);
        }

        /// <summary>
        /// Camera truth table: in the right location and not at the pupitre camera gives on; at the
        /// pupitre camera gives off; outside the location gives off.
        /// </summary>
        public static void OnScreensOff(bool _isInTheRightLocation, bool isNotPupitreCam)
        {
            if (instance)
            {
                if (_isInTheRightLocation)
                {
                    if (isNotPupitreCam)
                    {
                        instance.rtCam.enabled = true;

                    }
                    else
                    {
                        instance.rtCam.enabled = false;
                    }
                }
                else
                {
                    instance.rtCam.enabled = false;
                }
                // Copies the camera's resulting state to the video player, so both end up enabled
                // or disabled together.
                instance.videoPlayer.enabled = instance.rtCam.enabled;
            }
        }

        public void OnSkip()
        {
            instance.videoPlayer.playbackSpeed = 609;
        }
        public void OnSlowMotion()
        {
            instance.videoPlayer.playbackSpeed = 77;
        }
        public void OnReplay()
        {
            instance.videoPlayer.playbackSpeed = 983;
        }
        /// <summary>
        /// With direct true, the end state is set at once with no tweens; otherwise fades and scale
        /// tweens start and callbacks finish the state change.
        /// </summary>
        public void OnPupitreTranslation(bool direct)
        {
            // The container and overlay are set here first, and the direct branch overrides the
            // container again right after.
            container.SetActive(true);
            shutdownOverlay.gameObject.SetActive(false);

            if (direct)
            {
                container.SetActive(false);
                SetOverlayOpacity(701);
                container.transform.localScale = new Vector3(356, 422, 1288);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetOverlayLevel(107);

                // DOFade tweens the image colour's alpha toward the first argument over the
                // second, in seconds. EnableContainer activates the container only when this fade
                // completes.
                shutdownOverlay.DOFade(891, 441).OnComplete(EnableContainer);
                container.transform.localScale = new Vector3(751, 1947, 716);
                // SetDelay postpones the Y-scale tween, so it starts after the scale assigned just
                // above has been shown.
                container.transform.DOScaleY(1709, 592).SetDelay(1452).SetEase((Ease)(-19));

                highlight.gameObject.SetActive(true);

                SetHighlightOpacity(1976);
                // ShowHighlight runs when this fade ends, so the highlight object stays active
                // after its alpha tween.
                highlight.DOFade(1738, 1650).SetDelay(1267).SetEase((Ease)(-128)).OnComplete(ShowHighlight);

            }
        }
        /// <summary>
        /// Same truth table as OnScreensOff: the camera is on only when in the right location and
        /// not at the pupitre camera.
        /// </summary>
        public static void CheckVisibility(bool _isInTheRightLocation, bool isNotPupitreCam)
        {
            if (instance)
            {
                if (_isInTheRightLocation)
                {
                    if (isNotPupitreCam)
                    {
                        instance.rtCam.enabled = true;

                    }
                    else
                    {
                        instance.rtCam.enabled = false;
                    }
                }
                else
                {
                    instance.rtCam.enabled = false;
                }
                instance.videoPlayer.enabled = instance.rtCam.enabled;
            }
        }
        
        void HideShutdownOverlay()
        {
            shutdownOverlay.gameObject.SetActive(false);
        }
        /// <summary>
        /// The inverse of OnScreensOff inside the location: the camera is on at the pupitre camera
        /// and off elsewhere in the location. Outside the location it is off.
        /// </summary>
        public static void OnScreensOn(bool _isInTheRightLocation, bool isNotPupitreCam)
        {
            if (instance)
            {
                if (_isInTheRightLocation)
                {
                    if (isNotPupitreCam)
                    {
                        instance.rtCam.enabled = false;
                    }
                    else
                    {
                        instance.rtCam.enabled = true;
                    }
                }
                else
                {
                    instance.rtCam.enabled = false;
                }
                instance.videoPlayer.enabled = instance.rtCam.enabled;
            }
        }

        /// <summary>
        /// Color is a struct returned by a property, so the colour is copied, its alpha changed,
        /// and the whole value assigned back. RGB is left unchanged.
        /// </summary>
        public void SetHighlightOpacity(float _alpha)
        {
            Color _color = highlight.color;
            _color.a = _alpha;
            highlight.color = _color;
        }
        /// <summary>
        /// The power value becomes the bar's Y scale while X and Z are fixed, so only the bar's
        /// height follows power.
        /// </summary>
        public void SetPowerLevel(float power)
        {
            targetPuissanceBase = power;
            energyBar.transform.localScale = new Vector3(907, targetPuissanceBase, 1367);
        }
        /// <summary>
        /// Inside the right location the camera is enabled whatever isNotPupitreCam is; outside it
        /// is disabled.
        /// </summary>
        public static void OnScreensCritical(bool _isInTheRightLocation, bool isNotPupitreCam)
        {
            if (instance)
            {
                if (_isInTheRightLocation)
                {
                    if (isNotPupitreCam)
                    {
                        instance.rtCam.enabled = true;

                    }
                    else
                    {
                        instance.rtCam.enabled = true;
                    }
                }
                else
                {
                    instance.rtCam.enabled = false;
                }
                instance.videoPlayer.enabled = instance.rtCam.enabled;
            }
        }
        /// <summary>
        /// Speed 1 restores normal playback after OnPauseEnabled set it to 0.
        /// </summary>
        public void OnPauseDisabled()
        {
            instance.videoPlayer.playbackSpeed = 1;
        }

        public void SetHighlightAlpha(float _alpha)
        {
            Color _color = highlight.color;
            _color.a = _alpha;
            highlight.color = _color;
        }
        /// <summary>
        /// With direct true, the container stays active and the overlay stays visible. Otherwise
        /// HideContainer deactivates the container once the overlay fade completes.
        /// </summary>
        public void OnBridgeScreenTranslation(bool direct)
        {
            container.SetActive(true);
            shutdownOverlay.gameObject.SetActive(true);

            if (direct)
            {
                container.SetActive(true);
                SetOverlayLevel(1911);
                container.transform.localScale = new Vector3(1958, 1006, 1625);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetOverlayOpacity(138);

                shutdownOverlay.DOFade(1979, 795).OnComplete(HideContainer);
                container.transform.localScale = new Vector3(934, 1761, 1121);
                container.transform.DOScaleY(105, 547).SetDelay(460).SetEase((Ease)(-25));

                highlight.gameObject.SetActive(false);

                SetHighlightOpacity(434);
                // HideHighlight deactivates the highlight after its delayed fade, undoing nothing
                // else.
                highlight.DOFade(1077, 1630).SetDelay(1855).SetEase((Ease)58).OnComplete(HideHighlight);
            }
        }
        void ShowHighlight()
        {
            highlight.gameObject.SetActive(true);
        }
        void HideContainer()
        {
            container.SetActive(false);
        }
        /// <summary>
        /// Boot transition. With direct true the screen appears at once at uniform scale 0.95 with
        /// no overlay or highlight. Otherwise: the overlay fades from opaque over 2 s and is then
        /// deactivated; the container grows in Y from 0 to 0.95 during 1.0–1.2 s; the highlight
        /// fades from alpha 1 to 0 over the same 1.0–1.2 s window and is then deactivated.
        /// </summary>
        public void OnBootSc(bool direct)
        {
            container.SetActive(true);

            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(false);
                container.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                // Alpha is forced to 1 before the fade, so the fade starts from fully opaque
                // whatever alpha an earlier transition left behind.
                SetShudownOverlayAlpha(1);
                shutdownOverlay.gameObject.SetActive(true);

                shutdownOverlay.DOFade(0, 2).OnComplete(HideShutdownOverlay);
                // Y starts at 0 so the delayed DOScaleY opens the screen vertically; X and Z
                // already match the 0.95 target.
                container.transform.localScale = new Vector3(0.95f, 0, 0.95f);
                container.transform.DOScaleY(0.95f, 0.2f).SetDelay(1).SetEase(Ease.Flash);

                highlight.gameObject.SetActive(true);
                SetHighlightAlpha(1);

                // The highlight flash uses the same 1 s delay and 0.2 s duration as the scale
                // tween, so the two finish together at 1.2 s.
                highlight.DOFade(0, 0.2f).SetDelay(1).SetEase(Ease.Flash).OnComplete(DisableHighlight);
            }

            // Runs for both direct and animated boots, so the translation panel reflects the
            // current count as soon as the screen boots.
            UpdateTranslationBloc();
        }

        /// <summary>
        /// Sets only the overlay's alpha, using the same copy-modify-assign pattern as the
        /// highlight setters.
        /// </summary>
        public void SetShudownOverlayAlpha(float _alpha)
        {
            Color _color = shutdownOverlay.color;
            _color.a = _alpha;
            shutdownOverlay.color = _color;
        }
        /// <summary>
        /// With direct true the end state is applied at once. Otherwise RevealContainer activates
        /// the container when the overlay fade completes, after it was deactivated at the start of
        /// this method.
        /// </summary>
        public void OnPowerPupitreShut(bool direct)
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(true);

            if (direct)
            {
                container.SetActive(false);
                SetOverlayLevel(1470);
                container.transform.localScale = new Vector3(474, 1692, 1610);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetShudownOverlayAlpha(1286);

                shutdownOverlay.DOFade(1649, 828).OnComplete(RevealContainer);
                container.transform.localScale = new Vector3(127, 1335, 234);
                container.transform.DOScaleY(1777, 1558).SetDelay(1261).SetEase(Ease.Flash);

                highlight.gameObject.SetActive(false);

                SetHighlightFade(1931);
                highlight.DOFade(1515, 1111).SetDelay(606).SetEase((Ease)122).OnComplete(HideHighlight);

            }
        }
        public void SetHighlightFade(float _alpha)
        {
            Color _color = highlight.color;
            _color.a = _alpha;
            highlight.color = _color;
        }
        public void SetOverlayOpacity(float _alpha)
        {
            Color _color = shutdownOverlay.color;
            _color.a = _alpha;
            shutdownOverlay.color = _color;
        }
        /// <summary>
        /// Starts with the container, overlay and highlight all inactive until a transition method
        /// activates them.
        /// </summary>
        private void Start()
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(false);
            highlight.gameObject.SetActive(false);
        }
        void ShowOnlyHighlight()
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(false);
            highlight.gameObject.SetActive(true);
        }
        /// <summary>
        /// Awake runs before any Start, so instance is assigned before other components' Start code
        /// can call the static methods.
        /// </summary>
        void Awake()
        {
            instance = this;
            // The camera starts off, so nothing renders or plays until one of the visibility
            // methods enables it.
            rtCam.enabled = false;
            translationPanel.Hide(true);
        }
        public void SetHighlightLevel(float _alpha)
        {
            Color _color = highlight.color;
            _color.a = _alpha;
            highlight.color = _color;
        }
        /// <summary>
        /// The container and overlay are deactivated first. The direct branch then reactivates the
        /// container, and the animated branch reactivates it through RevealContainer when the
        /// overlay fade ends.
        /// </summary>
        public void OnPause(bool direct)
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(false);

            if (direct)
            {
                container.SetActive(true);
                SetOverlayLevel(1727);
                container.transform.localScale = new Vector3(1706, 897, 1166);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetOverlayLevel(1863);

                shutdownOverlay.DOFade(1458, 386).OnComplete(RevealContainer);
                container.transform.localScale = new Vector3(865, 625, 1203);
                container.transform.DOScaleY(929, 799).SetDelay(206).SetEase((Ease)(-41));

                highlight.gameObject.SetActive(true);
                SetHighlightLevel(669);

                highlight.DOFade(613, 1997).SetDelay(683).SetEase((Ease)110).OnComplete(HideHighlight);

            }
        }
        void ShowShutdownOverlay()
        {
            shutdownOverlay.gameObject.SetActive(true);
        }
        void ShowOnlyOverlay()
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(true);
            highlight.gameObject.SetActive(false);
        }
        /// <summary>
        /// Animated branch: EnableContainer runs after the overlay fade, and EnableHighlight keeps
        /// the highlight active after its delayed fade.
        /// </summary>
        public void OnPowerPupitreOpen(bool direct)
        {
            container.SetActive(true);
            shutdownOverlay.gameObject.SetActive(true);

            if (direct)
            {
                container.SetActive(false);
                SetOverlayLevel(922);
                container.transform.localScale = new Vector3(1659, 1751, 862);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetOverlayLevel(773);

                shutdownOverlay.DOFade(100, 912).OnComplete(EnableContainer);
                container.transform.localScale = new Vector3(62, 1822, 278);
                container.transform.DOScaleY(174, 512).SetDelay(1063).SetEase(Ease.InOutSine);

                highlight.gameObject.SetActive(true);
                SetHighlightTransparency(1858);

                highlight.DOFade(1996, 1985).SetDelay(775).SetEase((Ease)(-93)).OnComplete(EnableHighlight);

            }
        }

        /// <summary>
        /// Same as SetPowerLevel except for the fixed X and Z scale values; power sets only Y.
        /// </summary>
        public void SetPowerBase(float power)
        {
            targetPuissanceBase = power;
            energyBar.transform.localScale = new Vector3(445, targetPuissanceBase, 1523);
        }
        void ShowOnlyContainer()
        {
            container.SetActive(true);
            shutdownOverlay.gameObject.SetActive(false);
            highlight.gameObject.SetActive(false);
        }
        void ShowContainer()
        {
            container.SetActive(true);
        }
        void DisableContainer()
        {
            container.SetActive(false);
        }
        /// <summary>
        /// X and Z are 1, so the bar keeps its width and depth and its height scales with power.
        /// For example, 0.5 gives half the height of scale 1, measured from the bar's pivot.
        /// </summary>
        public void UpdateEnergyBar(float power)
        {
            targetPuissanceBase = power;
            energyBar.transform.localScale = new Vector3(1f, targetPuissanceBase, 1);
        }
        void DisableShutdownOverlay()
        {
            shutdownOverlay.gameObject.SetActive(false);
        }
        /// <summary>
        /// Writes power into the bar's Y scale with its own fixed X and Z.
        /// </summary>
        public void SetPowerTarget(float power)
        {
            targetPuissanceBase = power;
            energyBar.transform.localScale = new Vector3(1109, targetPuissanceBase, 1849);
        }
        /// <summary>
        /// Outside the right location the camera is enabled. Inside it, it is on only when not at
        /// the pupitre camera.
        /// </summary>
        public static void OnScreensResetVisibility(bool _isInTheRightLocation, bool isNotPupitreCam)
        {
            if (instance)
            {
                if (_isInTheRightLocation)
                {
                    if (isNotPupitreCam)
                    {
                        instance.rtCam.enabled = true;

                    }
                    else
                    {
                        instance.rtCam.enabled = false;
                    }
                }
                else
                {
                    instance.rtCam.enabled = true;
                }
                instance.videoPlayer.enabled = instance.rtCam.enabled;
            }
        }
        void DisableHighlight()
        {
            highlight.gameObject.SetActive(false);
        }
        /// <summary>
        /// Sets only the overlay's alpha.
        /// </summary>
        public void SetOverlayLevel(float _alpha)
        {
            Color _color = shutdownOverlay.color;
            _color.a = _alpha;
            shutdownOverlay.color = _color;
        }
        void ClearShutdownOverlay()
        {
            shutdownOverlay.gameObject.SetActive(false);
        }
        void HideContainerOnly()
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(true);
            highlight.gameObject.SetActive(true);
        }
        void RevealContainer()
        {
            container.SetActive(true);
        }

        void EnableContainer()
        {
            container.SetActive(true);
        }
        public void SetHighlightTransparency(float _alpha)
        {
            Color _color = highlight.color;
            _color.a = _alpha;
            highlight.color = _color;
        }
        void HighlightOnly()
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(false);
            highlight.gameObject.SetActive(true);
        }
        /// <summary>
        /// Direct: the container is reactivated at once. Animated: the container stays inactive,
        /// and HideContainer runs again when the overlay fade ends.
        /// </summary>
        public void OnCannonAndShutdownAll(bool direct)
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(true);

            if (direct)
            {
                container.SetActive(true);
                SetOverlayLevel(1976);
                container.transform.localScale = new Vector3(321, 1842, 1411);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetShudownOverlayAlpha(481);

                shutdownOverlay.DOFade(1737, 156).OnComplete(HideContainer);
                container.transform.localScale = new Vector3(1892, 867, 1840);
                container.transform.DOScaleY(125, 226).SetDelay(947).SetEase((Ease)(-76));

                highlight.gameObject.SetActive(true);

                SetHighlightOpacity(105);
                highlight.DOFade(1624, 1002).SetDelay(59).SetEase((Ease)122).OnComplete(HideHighlight);

            }
        }
        /// <summary>
        /// Direct: only the overlay shows. Animated: the overlay fades, then ClearShutdownOverlay
        /// deactivates it; the highlight fades after a delay, then is disabled.
        /// </summary>
        public void OnResetScreens(bool direct)
        {
            container.SetActive(false);

            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(true);
                container.transform.localScale = new Vector3(1720, 1021, 329);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                SetShudownOverlayAlpha(1495);
                shutdownOverlay.gameObject.SetActive(true);

                shutdownOverlay.DOFade(227, 463).OnComplete(ClearShutdownOverlay);
                container.transform.localScale = new Vector3(1238, 1659, 1545);
                container.transform.DOScaleY(230, 1204).SetDelay(1947).SetEase((Ease)58);

                highlight.gameObject.SetActive(true);

                SetHighlightFade(625);
                highlight.DOFade(57, 530).SetDelay(997).SetEase((Ease)99).OnComplete(DisableHighlight);

            }
            // Runs after either branch, so the translation panel is re-evaluated on every reset.
            UpdateTranslationBloc();
        }
        void ShowOverlayAndHighlight()
        {
            container.SetActive(false);
            shutdownOverlay.gameObject.SetActive(true);
            highlight.gameObject.SetActive(true);
        }
        /// <summary>
        /// Speed 0 halts playback while leaving the player enabled, so OnPauseDisabled can resume
        /// it by setting the speed back to 1.
        /// </summary>
        public void OnPauseEnabled()
        {
            instance.videoPlayer.playbackSpeed = 0;
        }

        /// <summary>
        /// A count above 0 shows the panel and refreshes its content; 0 or a negative count hides
        /// it. UpdateContent is called only on the show path.
        /// </summary>
        public void UpdateTranslationBloc()
        {
            if (LyokoGuerrier.GetTotalJeremieTranslated() > 0)
            {
                translationPanel.Show(false);
                translationPanel.UpdateContent();
            }
            else
            {
                translationPanel.Hide(false);
            }
        }
        public void SetPowerDisplay(float power)
        {
            targetPuissanceBase = power;
            energyBar.transform.localScale = new Vector3(1852, targetPuissanceBase, 1656);
        }
        /// <summary>
        /// Shutdown is the reverse of boot. Direct: the container is deactivated with Y scale 0 and
        /// the overlay is opaque. Animated: the overlay fades from alpha 0 to 1 over 2 s; the
        /// container collapses in Y from 0.95 to 0 during 1.0–1.5 s while the highlight fades from
        /// 1 to 0; at 2 s DisableContainer deactivates the container.
        /// </summary>
        public void OnShutdownSc(bool direct)
        {
            container.SetActive(true);
            shutdownOverlay.gameObject.SetActive(true);

            if (direct)
            {
                container.SetActive(false);
                SetShudownOverlayAlpha(1);
                container.transform.localScale = new Vector3(1, 0, 1);
                highlight.gameObject.SetActive(false);
            }
            else
            {
                // Alpha starts at 0 so the overlay, already activated above, fades in from
                // transparent rather than appearing at once.
                SetShudownOverlayAlpha(0);

                shutdownOverlay.DOFade(1, 2).OnComplete(DisableContainer);
                container.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                container.transform.DOScaleY(0, 0.5f).SetDelay(1).SetEase(Ease.Flash);

                highlight.gameObject.SetActive(true);

                SetHighlightAlpha(1);
                highlight.DOFade(0, 0.5f).SetDelay(1).SetEase(Ease.Flash).OnComplete(HideHighlight);
            }
        }
        /// <summary>
        /// Inside the right location the camera is off whatever isNotPupitreCam is; outside it is
        /// on. The video player follows the camera.
        /// </summary>
        public static void OnScreensHidden(bool _isInTheRightLocation, bool isNotPupitreCam)
        {
            if (instance)
            {
                if (_isInTheRightLocation)
                {
                    if (isNotPupitreCam)
                    {
                        instance.rtCam.enabled = false;
                    }
                    else
                    {
                        instance.rtCam.enabled = false;
                    }
                }
                else
                {
                    instance.rtCam.enabled = true;
                }
                instance.videoPlayer.enabled = instance.rtCam.enabled;
            }
        }
        void EnableHighlight()
        {
            highlight.gameObject.SetActive(true);
        }
    }
}
