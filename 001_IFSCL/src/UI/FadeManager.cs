/*
 * Drives a full-screen overlay image that fades the screen to dark or white and back, and records
 * the current direction in fadeStep, which other code polls through the static queries. DoFadeIn
 * sets the filter's colour and material, shows it and raises its alpha to 1, either at once or
 * through a tween. DoFadeOut lowers the alpha to 0 once pending asset loads finish, then
 * FadeOutEnds hides the filter and refreshes the menus, notifications and cursor. Each fade first
 * kills any tween already running on the filter, so a newer fade replaces an older one from the
 * alpha currently shown. Init must run before any fade, because it sets the static instance and
 * hides the filter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace IFSCL.UI
{
    public class FadeManager : MonoBehaviour
    {
        /// <summary>
        /// Set only by Init, so the static queries return false until then.
        /// </summary>
        public static FadeManager instance;
        public Image screenfadeFilter;
        public Material matAdditifBlanc;
        public FadeStep fadeStep;

        public void Init()
        {
            instance = this; //on mets une référence qu'on nomme instance, comme ça c'est facile de s'y référer
            screenfadeFilter.gameObject.SetActive(false);
            // Keeps the dark colour at alpha 0, so the first fade in starts from a fully
            // transparent screen.
            screenfadeFilter.color = new Color(ColorParameterList.instance.screenFadeDark.r, ColorParameterList.instance.screenFadeDark.g, ColorParameterList.instance.screenFadeDark.b, 0); //Quand le jeu se lance on en mets la transparence à 0
        }
        public void DoFadeOut(FadeType _fadeType, float duration, UnityAction callbackOnComplete = null, float _delay = 0)
        {
            global::DebugLogList.LogFade("DO FADE OUT " + _fadeType + " | duration = " + duration);

            if (_fadeType == FadeType.None)
            {
                callbackOnComplete?.Invoke();
                return;
            }
            // The eye-catch fade in leaves the filter at opaque white, so fading out from it is
            // handled like a white fade.
            if (_fadeType == FadeType.EyeCatch_Player || _fadeType == FadeType.EyeCatch_YumiS3) { _fadeType = FadeType.White; }

            if (DOTween.IsTweening(screenfadeFilter)) { global::DebugLogList.LogFade("FADEOUT " + _fadeType + " called over another one - KILL CURRENT"); }
            // DOKill(false) stops the running tween without jumping it to its end value, so the
            // new fade starts from the alpha currently shown.
            screenfadeFilter.DOKill(false);

            fadeStep = FadeStep.FadingOut;

            screenfadeFilter.material = _fadeType switch
            {
                FadeType.Dark => null,
                _ => matAdditifBlanc,
            };

            // Keeps the current alpha and changes only the tint, so a half-finished fade continues
            // smoothly.
            screenfadeFilter.color = _fadeType switch
            {
                FadeType.Dark => new Color(ColorParameterList.instance.screenFadeDark.r, ColorParameterList.instance.screenFadeDark.g, ColorParameterList.instance.screenFadeDark.b, screenfadeFilter.color.a),
                _ => new Color(1, 1, 1, screenfadeFilter.color.a),
            };

            // Returns after the colour change but before the filter is shown or tweened, and the
            // callback is not invoked on this path.
            if (RAZ.restarting || !GameScene.initEnd)
            {
                global::DebugLogList.LogFade("DoFadeOut Stopped because RAZ.restarting or !GameScene.initEnd");
                return;
            }

            screenfadeFilter.gameObject.SetActive(true);
            // The cursor check runs after the filter is shown, so it sees the screen as fading.
            CursorManager.Check();

            AssetsLoadWaiter.WaitLoadsAnd(() =>
            {
                // SetUpdate(true) runs the tween on unscaled time, so a zero timeScale does not
                // stall it. With auto-kill on, OnKill fires when the tween completes as well as
                // when it is killed.
                screenfadeFilter.DOFade(0, duration).SetDelay(_delay).SetUpdate(true).SetAutoKill(true).OnKill(() =>
                {
                    FadeOutEnds(callbackOnComplete);
                });
            });
        }
        public void DoFadeIn(FadeType _fadeType, float duration, UnityAction callbackOnComplete = null)
        {
            if (_fadeType == FadeType.None)
            {
                callbackOnComplete?.Invoke();
                return;
            }

            if (DOTween.IsTweening(screenfadeFilter)) global::DebugLogList.LogFade("FADEIN " + _fadeType + " called over another one - KILL CURRENT");
            else global::DebugLogList.LogFade("FADEIN " + _fadeType);
            screenfadeFilter.DOKill(false);

            fadeStep = FadeStep.FadingIn;
            // The notification zone, thought bubbles and radial menu are told about the fade in
            // before any branch runs, including the eye-catch ones.
            RealWorldCanvas.instance.notifZone.OnFadeIn();
            BubbleThoughtManager.Kill();
            RadialMenuV2.OnFadeIn();

            global::DebugLogList.LogFade("DO FADE IN " + _fadeType + " | duration = " + duration);
            switch (_fadeType)
            {
                // Shows the eye-catch screen over an opaque white filter and returns without a
                // tween. OnFadeInEnds is not called, so fadeStep stays FadingIn.
                case FadeType.EyeCatch_Player:
                    screenfadeFilter.color = new Color(1, 1, 1, 1);
                    SystemWorldCanvas.instance.eyeCatchScreen.Call(CharacterBase.jeremie, IFSCL.Cutscenes.PortraitCostume.earthS3, () =>
                    {
                        callbackOnComplete?.Invoke();
                    });
                    return;
                case FadeType.EyeCatch_YumiS3:
                    screenfadeFilter.color = new Color(1, 1, 1, 1);
                    SystemWorldCanvas.instance.eyeCatchScreen.Call(CharacterBase.yumi, IFSCL.Cutscenes.PortraitCostume.earthS3, () =>
                    {
                        callbackOnComplete?.Invoke();
                    });
                    return;
                case FadeType.Dark:
                    screenfadeFilter.material = null;
                    screenfadeFilter.color = new Color(ColorParameterList.instance.screenFadeDark.r, ColorParameterList.instance.screenFadeDark.g, ColorParameterList.instance.screenFadeDark.b, screenfadeFilter.color.a);
                    screenfadeFilter.gameObject.SetActive(true);
                    break;

                default:
                    screenfadeFilter.material = matAdditifBlanc;
                    screenfadeFilter.color = new Color(1, 1, 1, screenfadeFilter.color.a);
                    screenfadeFilter.gameObject.SetActive(true);
                    break;
            }

            // With a zero duration the alpha is set at once, and fadeStep goes back to None only
            // when a callback is given.
            if (duration == 0) //fondu instantané mis en place pour palier au pb suivant: lors d'un retour en RealWorld il y a une tentative de wait le passage eniglish<->français, ce qui provoque un call de fade_in infini et gelant le jeu,          
            {
                screenfadeFilter.SetTransparency(1);

                if (callbackOnComplete != null) { OnFadeInEnds(callbackOnComplete); }
            }
            else
            {
                if (callbackOnComplete == null)
                {
                    // No OnKill is attached here, so fadeStep stays FadingIn until a later fade
                    // changes it.
                    screenfadeFilter.DOFade(1, duration).SetUpdate(true);
                }
                else
                {
                    screenfadeFilter.DOFade(1, duration).SetUpdate(true).SetAutoKill(true).OnKill(() =>
                    {
                        OnFadeInEnds(callbackOnComplete);
                    });
                }
            }
        }
        void OnFadeInEnds(UnityAction actionOnKill)
        {
            fadeStep = FadeStep.None;

            if (actionOnKill != null) actionOnKill.Invoke();
        }
        public static bool IsFadingScreen_Out() => instance && instance.fadeStep == FadeStep.FadingOut;
        public static bool IsFadingScreen_In() => instance && instance.fadeStep == FadeStep.FadingIn;
        /// <summary>
        /// Counts as fading while the filter is active, or while the Fenleren core is fading when no
        /// QuickScene is present.
        /// </summary>
        public static bool IsFadingScreen() => instance && (instance.screenfadeFilter.gameObject.activeSelf || (QuickScene.instance == null && FenlerenCore.instance.IsInFadings()));
        private void FadeOutEnds(UnityAction callbackOnKill)
        {
            // A tween already running on the filter means another fade has taken over, so only the
            // callback runs and that fade keeps the filter and fadeStep.
            if (DOTween.IsTweening(screenfadeFilter))
            {
                global::DebugLogList.LogFade("FADE OUT QUICK KILL by another");
                if (callbackOnKill != null) { callbackOnKill.Invoke(); }
                return;
            }

            global::DebugLogList.LogFade("FADE OUT COMPLETE");

            fadeStep = FadeStep.None;

            // Hiding the filter makes IsFadingScreen false unless the Fenleren core is still
            // fading and no QuickScene exists.
            screenfadeFilter.gameObject.SetActive(false);
            RadialMenuV2.Check();
            RealWorldCanvas.instance.notifZone.UpdateVisibility(false);

            // The callback runs after the menus and notifications are refreshed, but before the
            // pointer and cursor checks.
            if (callbackOnKill != null) { callbackOnKill.Invoke(); }
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            CursorManager.Check();
        }
    }
}
