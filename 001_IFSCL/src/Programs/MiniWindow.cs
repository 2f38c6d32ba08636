/*
 * Shows a small popup window that scales open, optionally fills a loading bar to 100%, then
 * shrinks away and is destroyed or deactivated. CreateInWindow builds one from a prefab and calls
 * Display. Display's open animation ends in OnOpenComplete, which starts the FillBar coroutine.
 * FillBar finishes by calling Hide with completion set, and Hide's close animation ends in
 * EndHide. An optional ReadySyncTooltip mirrors the fill progress and is told when the sync
 * starts, is cancelled or completes. The audio source must be set before Display or FillBar runs,
 * because both play one-shot sounds through it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

namespace IFSCL.Programs
{
    public class MiniWindow : MonoBehaviour
    {
        public Image highlight;
        public bool useLoadingBar;
        public float fillSpeed = 0.07f;
        public bool canAutoDelete = true;
        public UnityEngine.Events.UnityEvent onWindowEndsAnimation;

        public delegate void AnimCompletingDelegate();
        public event AnimCompletingDelegate OnAnimCompleteDynamicEvent;

        public Image loadingBar;
        public TextMeshProUGUI loadingTXT;
        public GameObject loadingBarHL;
        public UnityEngine.UI.Extensions.Gradient gradientBg;
        /// <summary>
        /// Handle of the running FillBar coroutine; Hide uses it to tell whether a fill is still in
        /// progress and must be cancelled.
        /// </summary>
        Coroutine fillCC;
        AudioSource linkedAudioSource;
        public ReadySyncTooltip syncTooltip;

        public void OnOpenComplete()
        {
            Debug.Log("miniWindow " + transform.parent.parent.name + "/" + gameObject.name + " DISPLAY COMPLETE");
            if (useLoadingBar)
            {
                fillCC = StartCoroutine(FillBar());
            }
        }

        /// <summary>
        /// Each step adds 0.01, or 0.1 when time is sped up, and then waits fillSpeed seconds. With
        /// the default 0.07 a full fill takes about 100 steps, roughly 7 seconds.
        /// </summary>
        public IEnumerator FillBar()
        {
            linkedAudioSource.PlayOneShot(BanqueSonore.instance.data.miniWindowReceive);
            if (syncTooltip != null && syncTooltip.gameObject.activeSelf) syncTooltip.OnStartSync();
            while (loadingBar.fillAmount < 1f)
            {
                if (Time.timeScale > 1f) loadingBar.fillAmount += 0.1f; else loadingBar.fillAmount += 0.01f;
                if (syncTooltip != null && syncTooltip.gameObject.activeSelf)
                    syncTooltip.SetFill(loadingBar.fillAmount);
                // The percentage is floored, so 0.995 shows as 99%, and it is clamped to the 0–100
                // range.
                loadingTXT.text = $"{Mathf.Clamp(Mathf.FloorToInt(loadingBar.fillAmount * 100f), 0, 100).ToString()}%";
                yield return new WaitForSeconds(fillSpeed);
            }
            // Blinks the highlight twice over 0.6 seconds to mark the fill as complete.
            loadingBarHL.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            loadingBarHL.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            loadingBarHL.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            loadingBarHL.SetActive(false);
            yield return new WaitForSeconds(0.1f);

            Debug.Log("miniWindow set fillNull");
            // Cleared before calling Hide so that Hide does not treat the finished fill as an
            // interrupted one and cancel the tooltip's sync.
            fillCC = null;
            if (syncTooltip != null && syncTooltip.gameObject.activeSelf && loadingBar.fillAmount == 1)
                syncTooltip.OnSyncCompleted();
            Hide(false, true);
        }

        /// <summary>
        /// Must be called before Display or FillBar, since both play sounds through this source.
        /// </summary>
        public void SetAudio(AudioSource asource)
        {
            linkedAudioSource = asource;
        }
        public void Display(bool direct)
        {
            Debug.Log("miniWindow parent = " + transform.parent.name);
            Debug.Log("miniWindow parent.parent = " + transform.parent.parent.name + "|" + gameObject.name + " DISPLAY");
            if (useLoadingBar)
            {
                loadingBar.fillAmount = 0f;
                loadingTXT.text = "0%";
                loadingBarHL.SetActive(false);
            }

            // Stops any open or close tween still running, so a window that is reopened
            // mid-animation starts from a known state.
            highlight.DOKill(false);
            gameObject.transform.DOKill(false);
            if (direct)
            {
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                Extensions.SetTransparency(highlight, 0f);
                gameObject.SetActive(true);
                OnOpenComplete();
            }
            else
            {
                gameObject.transform.localScale = new Vector3(0, 0.2f, 0);
                Extensions.SetTransparency(highlight, 1f);
                gameObject.SetActive(true);
                gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
                // The open is considered complete when the 1.2-second highlight fade ends, not
                // when the 0.25-second scale-up ends, so filling starts about a second after the
                // window reaches full size.
                highlight.DOFade(0, 1.2f).OnComplete(() =>
                {
                    OnOpenComplete();
                });
                linkedAudioSource.PlayOneShot(BanqueSonore.instance.data.miniWindowOpen);
            }
        }

        public static MiniWindow CreateInWindow(Transform _parent, AudioSource _linkedAudioSource, Color32 _gradientHaut, Color32 _gradientBas, Color32 _fillColorModifier, AnimCompletingDelegate _delegateOnComplete = null, ReadySyncTooltip _syncTooltip = null)
        {
            var miniWindow = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("MiniWindow_ReceiveInfoPrefab") as GameObject, _parent).GetComponent<MiniWindow>();
            // Assigning the event from inside the class replaces any handlers that were already
            // attached. A non-null handler here also lets EndHide destroy the window.
            miniWindow.OnAnimCompleteDynamicEvent = _delegateOnComplete;
            miniWindow.gradientBg.Vertex1 = _gradientHaut;
            miniWindow.gradientBg.Vertex2 = _gradientBas;
            miniWindow.linkedAudioSource = _linkedAudioSource;
            // The loading bar colour and the tooltip are set after Display. This still works
            // because FillBar only reads them once the open fade has finished.
            miniWindow.Display(false);
            miniWindow.loadingBar.color = _fillColorModifier;
            miniWindow.syncTooltip = _syncTooltip;
            if (miniWindow.syncTooltip != null)
                miniWindow.syncTooltip.LinkToMiniWindow(miniWindow);
            return miniWindow;
        }

        /// <summary>
        /// Lets the tooltip break the link, so later fill, cancel or complete calls leave it alone.
        /// </summary>
        public void RemoveSyncTooltipLink_FromTooltip()
        {
            Debug.Log("miniWindow RemoveSyncTooltipLink_FromTooltip");
            syncTooltip = null;
        }

        public void Hide(bool direct, bool fromCompletion = false)
        {
            Debug.Log("miniWindow " + transform.parent.parent.name + "/" + gameObject.name + " HIDE");
            if(fillCC != null)
            {
                if(syncTooltip != null && syncTooltip.gameObject.activeSelf)
                    syncTooltip.OnCancelSync();
                StopCoroutine(fillCC);
            }
            highlight.DOKill(false);
            gameObject.transform.DOKill(false);
            // The per-instance callback fires only when the fill completed, but the inspector
            // event fires on every hide.
            if (fromCompletion)
                OnAnimCompleteDynamicEvent?.Invoke();
            onWindowEndsAnimation?.Invoke();
            if (direct)
            {
                Extensions.SetTransparency(highlight, 0f);
                gameObject.transform.localScale = new Vector3(0, 0, 0);
                EndHide();
            }
            else
            {
                // Animated close: the highlight flashes from clear to opaque over 0.3 seconds
                // while the window shrinks to zero in 0.25 seconds.
                Extensions.SetTransparency(highlight, 0f);
                highlight.DOFade(1, 0.3f);
                gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.25f).OnComplete(() =>
                {
                    EndHide();
                });
            }
        }

        public void EndHide()
        {
            Debug.Log("miniWindow " + transform.parent.parent.name + "/" + gameObject.name + "  HIDE ENDS");
            // Windows that have a completion callback and allow auto-delete are destroyed. Any
            // other window is only deactivated, so Display can show it again.
            if (OnAnimCompleteDynamicEvent != null && canAutoDelete)
            {
                Destroy(gameObject);
            }
            else
            {
                gameObject.SetActive(false);
            }

        }
    }


}
