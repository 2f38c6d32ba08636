/*
 * Drives an on-screen pointer overlay with two separate switches: the container animator's
 * "ShowPointer" bool shows or hides the icon and label, and the canvas group's alpha hides the
 * whole overlay for a while. Awake starts both off. UnhideTemp restores the alpha only when the
 * camera type is neither none nor pupitre and no cutscene, knock-out or fade is running.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using Translations;

namespace IFSCL.UI
{
    public class InteractionFeedback : MonoBehaviour
    {
        public Animator pointerFXAnimator;
        public Animator pointerContainerAnimator;
        public TextMeshProUGUI pointerText;
        public Sprite[] pointerIcons;
        public Image pointerSprite;
        public CanvasGroup canvasGroup;

        public void AnimatePointer()
        {
            pointerFXAnimator.Play("tpsPointerFX_anim", 0);
        }

        /// <summary>
        /// The origin string is written to the feedback log, so callers can tell which caller hid
        /// the overlay.
        /// </summary>
        public void HideTemp(string origin = "HIDE TPS FEEDBACK")
        {
            // Checking the alpha first keeps repeated hide calls from logging again.
            if (canvasGroup.alpha != 0)
            {
                DebugLogList.LogTpsFeedback(origin);
                canvasGroup.alpha = 0;
            }
        }

        public void SetPointerVisual(PointerStyle _pointerType, string _texte = "", bool greyMode = false)
        {
            if (_pointerType == PointerStyle.None)
            {
                // The bool is cleared and logged only when it is set, so repeated None calls stay
                // quiet.
                if (pointerContainerAnimator.GetBool("ShowPointer"))
                {
                    DebugLogList.LogTpsFeedback("ShowPointer false");
                    pointerContainerAnimator.SetBool("ShowPointer", false);
                }
            }
            else
            {
                pointerText.text = _texte;
                // Icons are indexed by the style value minus one: a style whose value is 1 uses
                // pointerIcons[0].
                pointerSprite.sprite = pointerIcons[(int)_pointerType - 1];
                pointerContainerAnimator.SetBool("ShowPointer", true);
            }
            // The grey or normal text colour is applied for every style, None included.
            if (greyMode)
                pointerText.colorGradientPreset = RealWorldCanvas.instance.pointerTextColorDisabled;
            else
                pointerText.colorGradientPreset = RealWorldCanvas.instance.pointerTextColorEnabled;
        }

        public void UnhideTemp()
        {
            if (canvasGroup.alpha == 0 && CameraBrain.instance.realCameraType != RealCameraType.none && CameraBrain.instance.realCameraType != RealCameraType.pupitre && !CutsceneManager.IsPlayingCutscene())
            {
                if (KnockOutSequence.IsPlaying() || FadeManager.IsFadingScreen())
                    return;
                DebugLogList.LogTpsFeedback("UnhideTemp");
                canvasGroup.alpha = 1;
                canvasGroup.interactable = true;
                // If the pointer is hidden, the hovered object is passed to
                // RealWorldCanvas.IE_Colision to refresh the pointer.
                if (!pointerContainerAnimator.GetBool("ShowPointer"))
                {
                    if (RealPlayerParametersV2.instance != null && RealPlayerParametersV2.instance.tpsCollider.tpsHoveredObject != null)
                        RealWorldCanvas.instance.IE_Colision(RealPlayerParametersV2.instance.tpsCollider.tpsHoveredObject);
                }
            }
        }

        public void Awake()
        {
            pointerContainerAnimator.SetBool("ShowPointer", false);
            canvasGroup.alpha = 0;
        }
    }
}
