/*
 * Drives the kernel-update panel. LaunchOrClose slides the panel in or out with DOTween, and
 * StartUpdate works only once the panel is fully Open. StartUpdate sets a TimeUnitDateManager
 * deadline and starts the WaitUpdate coroutine, which polls the timer once per second. When the
 * timer stops, the coroutine reboots the PupitreSc console if it is booted, regenerates Carthage's
 * mater codes when they are missing, and closes the panel through EndVisual. The ocs and state
 * fields hold the panel's phase and the update's phase; Close, EndVisual and LoadFromSaveGame read
 * and reset them.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace IFSCL
{
    public class KernelUpdater : MonoBehaviour
    {
        /// <summary>
        /// Opening counts as open for closing. Because of this, a second LaunchOrClose during the
        /// 0.3 s slide-in starts the close instead of being ignored.
        /// </summary>
        public OpenCloseStatus ocs = OpenCloseStatus.Closed;
        private void Awake()
        {
            // Registers the singleton and hides the panel, timer and code loop, so the first
            // LaunchOrClose starts from a Closed, invisible state.
            instance = this;
            gameObject.SetActive(false);
            time_Ends.DESACTIVER();
            lineStart.anchoredPosition.Set(lineStart.anchoredPosition.x, 300);
            lineStartCanvasG.alpha = 0;
            codeLoopGroup.alpha = 0;
            codeLoop.gameObject.SetActive(false);
            lineStartCanvasG.DOKill();
        }
        
        /// <summary>
        /// Toggles the panel. A direct open jumps straight to Open with no tween or sound;
        /// LoadFromSaveGame uses this. An animated open reaches Open only in the tween's
        /// OnComplete, so StartUpdate during those 0.3 s reports kernelNotOpened. While Closing,
        /// the call does nothing.
        /// </summary>
        public void LaunchOrClose(bool direct)
        {
            if (ocs == OpenCloseStatus.Closed)
            {
                ocs = OpenCloseStatus.Opening;
                gameObject.SetActive(true);
                if (direct)
                {
                    lineStartCanvasG.alpha = 1;
                    // Places the panel at its open position at once.
                    lineStart.anchoredPosition = new Vector2(-277, lineStart.anchoredPosition.y);
                    ocs = OpenCloseStatus.Open;
                    return;
                }
                lineStart.anchoredPosition.Set(-600, lineStart.anchoredPosition.y);
                lineStartCanvasG.alpha = 0;
                // Kills leftover close tweens first. Otherwise the close tween's OnComplete would
                // still deactivate the object and set Closed after this open.
                lineStartCanvasG.DOKill();
                lineStartCanvasG.DOFade(1, 0.3f).SetEase(Ease.InOutExpo);
                lineStart.DOKill();
                lineStart.DOAnchorPosX(-277, 0.3f).SetEase(Ease.InOutExpo).OnComplete(() =>
                {
                    ocs = OpenCloseStatus.Open;
                    DoReceiveInfoFeedback();
                });
                BanqueSonore.PlayOneShot_Interface(kernelOpens, OSTarget.SC);
                return;
            }
            if (ocs == OpenCloseStatus.Open || ocs == OpenCloseStatus.Opening)
            {
                Close();
            }
        }

        /// <summary>
        /// Reports cancellation only when an update timer is running or a coroutine handle exists.
        /// In every case it then hands over to EndVisual for the slide-out.
        /// </summary>
        public void Close()
        {
            if (time_Ends != null && time_Ends.IsRUNNING() || WaitUpdateCC != null)
            {
                time_Ends?.DESACTIVER();
                if (WaitUpdateCC != null)
                {
                    StopCoroutine(WaitUpdateCC);
                }
                DoReceiveInfoFeedback();
                MSG.AffSentence("kernelUpdateCancelled", OSTarget.SC, MSGcolor.yellow);
            }
            EndVisual();
        }

        /// <summary>
        /// Flashes the title: it resets to colorDefault, goes to colorHL in 0.1 s, then back over
        /// 0.5 s after a 0.2 s delay. Resetting first means repeated calls restart the flash
        /// cleanly.
        /// </summary>
        public void DoReceiveInfoFeedback()
        {
            titleTXT.color = colorDefault;
            titleTXT.DOColor(colorHL, 0.1f).OnComplete(() =>
            {
                titleTXT.DOColor(colorDefault, 0.5f).SetDelay(0.2f);
            });
        }
        
        /// <summary>
        /// Stops only the timer and coroutine. The panel's visuals, ocs and state are left as they
        /// are.
        /// </summary>
        public void RAZ_FromRestart()
        {
            time_Ends?.DESACTIVER();
            if (WaitUpdateCC != null)
            {
                StopCoroutine(WaitUpdateCC);
            }
        }
        
        /// <summary>
        /// Refuses to start while the code loop is active, so a second call cannot stack timers or
        /// coroutines.
        /// </summary>
        public void StartUpdate()
        {
            if (ocs == OpenCloseStatus.Open)
            {
                if (codeLoop.gameObject.activeSelf)
                {
                    MSG.AffSentence("operationAlreadyStarted", OSTarget.SC, MSGcolor.yellow);
                    return;
                }
                DoReceiveInfoFeedback();
                codeLoop.gameObject.SetActive(true);
                codeLoopGroup.DOFade(1, 0.5f);
                SetupReadyTime(3);
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.buildStartCompiling, OSTarget.SC);
                return;
            }
            MSG.AffSentence("kernelNotOpened", OSTarget.SC, MSGcolor.yellow);
        }

        public TimeUnitDateManager time_Ends = new TimeUnitDateManager();

        /// <summary>
        /// StartUpdate passes 3, so the timer is set with 2 + 3 = 5 and tagged kernelUpdated. The
        /// state becomes updating right after the coroutine starts.
        /// </summary>
        public void SetupReadyTime(int _additionalDF)
        {
            time_Ends.Set(2 + _additionalDF, AgendaTimeMarkerType.kernelUpdated, "");
            Debug.Log("SetupReadyTime - KernelUpdater: " + time_Ends.GetDateTime().ToShortTimeString());
            WaitUpdateCC = StartCoroutine(WaitUpdate());
            state = KernelState.updating;
        }
        
        /// <summary>
        /// Polls the timer once per real second. When the timer stops, it marks completingUpdate,
        /// fades the code loop out over 1 s and waits 1 s before touching the console.
        /// </summary>
        public IEnumerator WaitUpdate()
        {
            while (time_Ends.IsRUNNING())
            {
                yield return new WaitForSeconds(1);
                
            }
            state = KernelState.completingUpdate;
            MSG.AffSentence("kernelUpdateCompleted", OSTarget.SC, MSGcolor.blue);
            codeLoopGroup.DOFade(0, 1).OnComplete(() =>
            {
                codeLoop.gameObject.SetActive(false);
            });
            yield return new WaitForSeconds(1);

            // A booted console is forced back to booting. Its startup bar is created once, and the
            // coroutine waits while that bar stays active.
            if (PupitreSc.instance.GetStatus() == BootStatus.booted)
            {
                PupitreSc.instance.SetStatus(BootStatus.booting);
                if (endLoader == null)
                {
                    endLoader = Instantiate(PupitreSc.instance.infos.startUpBar, PupitreSc.instance.transform);
                }

                BanqueSonore.PlayOneShot_Interface(PupitreSc.instance.infos.startUpSound, OSTarget.SC);
                // The status is set back to booted after every one-second wait, so it is booted
                // again once the bar is gone or inactive.
                while (endLoader != null && endLoader.gameObject.activeSelf)
                {
                    yield return new WaitForSeconds(1);
                    PupitreSc.instance.SetStatus(BootStatus.booted);
                }
            }

            // Also covers a console that was not booted when the timer ended: code generation
            // waits until it reports booted.
            while (PupitreSc.instance.GetStatus() != BootStatus.booted)
            {
                yield return new WaitForSeconds(1);
            }

            
            // Codes are generated only when Carthage has lost its virtualization (mater) codes, the
            // ones PrgMaterCodeGenerator makes.
            if (VarG.carthage.IsCreated() && VarG.carthage.HasMaterCodes() == false)
            {
                // Order matters here: the generator is pointed at Carthage's superc before it
                // executes, and then it is pushed front.
                PrgMaterCodeGenerator.Instance.SetupMv(VarG.carthage.GetSuperc());
                PrgMaterCodeGenerator.Instance.Execution(true, false);
                PrgMaterCodeGenerator.Instance.PushFront(false);
            }

            
            EndVisual();
        }

        /// <summary>
        /// Only an Open or Opening panel animates out. It slides from x -277 to -600 while fading
        /// over 0.5 s, and the final cleanup (deactivate, destroy endLoader, Closed, state none)
        /// runs in OnComplete. An already Closed or Closing panel only has its state reset to none.
        /// </summary>
        public void EndVisual()
        {
            if (ocs == OpenCloseStatus.Open || ocs == OpenCloseStatus.Opening)
            {
                if (WaitUpdateCC != null)
                {
                    StopCoroutine(WaitUpdateCC);
                }
                DoReceiveInfoFeedback();
                state = KernelState.completingUpdate;
                ocs = OpenCloseStatus.Closing;
                // The code loop is hidden at once instead of being faded, so it never shows during
                // the slide-out.
                codeLoopGroup.alpha = 0;
                lineStartCanvasG.DOKill();
                lineStart.DOKill();
                lineStart.anchoredPosition.Set(-277, lineStart.anchoredPosition.y);
                lineStartCanvasG.DOFade(0, 0.5f).SetEase(Ease.InOutExpo);
                lineStart.DOAnchorPosX(-600, 0.5f).SetEase(Ease.InOutExpo).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                    codeLoop.gameObject.SetActive(false);
                    if (endLoader != null)
                    {
                        Destroy(endLoader);
                    }

                    ocs = OpenCloseStatus.Closed;
                    state = KernelState.none;
                });
                BanqueSonore.PlayOneShot_Interface(kernelCloses, OSTarget.SC);
                return;
            }
            state = KernelState.none;
        }

        /// <summary>
        /// Created lazily by WaitUpdate and destroyed at the end of the close tween, so each update
        /// run gets a fresh bar.
        /// </summary>
        public OsStartupBar endLoader = null;

        #region Eternity

        /// <summary>
        /// Restores the panel only if it was saved Open; saved Opening or Closing values leave it
        /// closed. A saved updating state re-shows the code loop, reloads the deadline and restarts
        /// WaitUpdate, which resumes polling where it left off.
        /// </summary>
        public void LoadFromSaveGame(KernelSaveData data)
        {
            if (data.ocs == (int)OpenCloseStatus.Open)
            {
                LaunchOrClose(true);
                if (data.state == (int)KernelState.updating)
                {
                    codeLoop.gameObject.SetActive(true);
                    codeLoopGroup.alpha = 1;
                    state = (KernelState)data.state;
                    time_Ends.LoadFrom_Savegame(data.time_Ends);
                    WaitUpdateCC = StartCoroutine(WaitUpdate());
                }
            }
        }
        #endregion
        
        #region DataMembers
        public static KernelUpdater instance;
        /// <summary>
        /// Handle used by Close, EndVisual and RAZ_FromRestart to stop the running WaitUpdate.
        /// </summary>
        public Coroutine WaitUpdateCC;
        public RectTransform lineStart;
        public CanvasGroup lineStartCanvasG;
        public TextMeshProUGUI titleTXT;
        public Image codeLoop;
        public CanvasGroup codeLoopGroup;
        public AudioClip kernelOpens;
        public AudioClip kernelCloses;
        public Color colorHL;
        /// <summary>
        /// FormerlySerializedAs makes Unity load values stored under colorNormal into this field.
        /// </summary>
        [FormerlySerializedAs("colorNormal")] public Color colorDefault;
        public KernelState state;
        public const int timeNeeded = 2;
        #endregion
    }
}
