/*
 * Displays a notification with a title, its highlight copy and a secondary line, fading in over
 * 0.2 seconds and fading out after five seconds. Show drops the call while the panel is active or
 * a cutscene plays; ShowFollow restarts the fade and the auto-hide coroutine; Hide switches off at
 * once or after a one-second fade.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class CentralNotifier : MonoBehaviour
    {
        #region Calls
        public void Show(string _titleTxt, string _secondaryTxt)
        {
            // A call arriving while the panel is visible is dropped, not queued.
            if (gameObject.activeSelf)
                return;

            if (CutsceneManager.IsPlayingCutscene())
            {
                MSG.AffDebugInfo("notification (" + _titleTxt + " " + _secondaryTxt + ") cancelled, cutscene is playing");
                return;
            }

            titleTXT.text = _titleTxt;
            titleTXT_HL.text = _titleTxt;
            objectiveLineTXT.text = _secondaryTxt;
            ShowFollow();
        }
        #endregion


        #region ReferenceVariables
        public TextMeshProUGUI titleTXT;
        public TextMeshProUGUI titleTXT_HL;
        public TextMeshProUGUI objectiveLineTXT;
        public CanvasGroup canvasGroup;
        public Image icon;
        #endregion

        public IEnumerator AutoHide()
        {
            yield return new WaitForSeconds(5f);
            Hide(false);
        }
        void Deactivate()
        {
            gameObject.SetActive(false);
        }
        public virtual void Hide(bool direct = true)
        {
            // Stops running fades without completing them, so an earlier fade cannot finish after
            // this call.
            canvasGroup.DOKill(false);
            if (direct || RAZ.restarting)
            {
                gameObject.SetActive(false);
                canvasGroup.alpha = 0;
                return;
            }

            canvasGroup.DOFade(0, 1).OnComplete(Deactivate);
        }
        public virtual void ShowFollow()
        {
            canvasGroup.DOKill(false);
            // Starts each show from fully transparent.
            canvasGroup.alpha = 0;
            gameObject.SetActive(true);
            canvasGroup.DOFade(1, 0.2f);
            StartCoroutine(AutoHide());
        }
    }
}
