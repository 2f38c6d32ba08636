/*
 * Draws a fill overlay over a ButtonBloc. Show reparents it onto the button and fades it in.
 * Release moves it out to the grandparent, grows and fades it, then deactivates it. Hide cuts it
 * off at once. One shared instance is published through SetupInstance, so that must run before the
 * static field is used. HidePerMenu keeps the overlay only in the two custom-game configuration
 * menu modes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
namespace IFSCL.UI
{
    public class ButtonBlocSubClick : MonoBehaviour
    {
        #region Instance
        public static ButtonBlocSubClick instance;
        public Image imageFill;
        #endregion

        #region SetupInstance
        public void SetupInstance()
        {
            instance = this;
        }
        #endregion

        #region HidePerMenu
        public void HidePerMenu(MenuBaseModes newMainMenuMode)
        {
            switch (newMainMenuMode)
            {
                case MenuBaseModes.customGameConfig_startup:
                    break;
                case MenuBaseModes.customGameConfig_overview:
                    break;
                default:
                    Hide();
                    break;
            }
        }
        #endregion

        #region Show
        public void Show(ButtonBloc origin)
        {
            transform.SetParent(origin.transform);
            // Last sibling draws on top of the button's other children.
            transform.SetAsLastSibling();

            // An overlay that is already visible is only reparented; the reset and fade-in run
            // only when it was hidden.
            if (!gameObject.activeSelf)
            {
                // Killing the fill tween drops a pending Release completion, which would otherwise
                // deactivate the overlay right after it is shown again.
                transform.DOKill();
                imageFill.DOKill();

                imageFill.SetTransparency(0f);

                gameObject.SetActive(true);
                gameObject.GetComponent<RectTransform>().sizeDelta = origin.GetComponent<RectTransform>().sizeDelta;
                gameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

                // Scale jumps to 1.08 without a tween, and the fill fades in over 0.2 s after a
                // 0.2 s delay.
                transform.localScale = Vector3.one * 1.08f;
                imageFill.DOFade(1, 0.2f).SetEase(Ease.Linear).SetDelay(0.2f);
            }
        }
        #endregion

        #region Release
        public void Release()
        {
            if (gameObject.activeSelf)
            {
                // Moving to the grandparent takes the overlay off the button before it scales to
                // 2.8 and fades out over 0.6 s; the object deactivates only when the fade
                // completes.
                transform.SetParent(transform.parent.parent);
                transform.SetAsLastSibling();
                transform.DOScale(2.8f, 0.6f);
                imageFill.DOFade(0, 0.6f).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                });
            }
        }
        #endregion

        #region Hide
        public void Hide()
        {
            if (gameObject.activeSelf)
            {
                // Killing the fade drops any pending Release completion; only the fill tween is
                // killed here, so a running scale tween keeps going.
                imageFill.DOKill();
                gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
