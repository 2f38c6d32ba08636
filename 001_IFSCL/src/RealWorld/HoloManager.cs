/*
 * Drives the lab's holographic projector: a base panel opened and closed through one animator
 * bool, a lighter, and the map that shows the lab hologram. Supercomputer boot and shutdown events
 * and Lyoko connection events call the activation methods, which are gated by a story lock, the
 * supercomputer working state and the console boot status. The two flags hololighterActivated and
 * holomapActivated are the shared state: activating the map lights the lighter first, and turning
 * the lighter off also turns the map off. A delayed coroutine can light the lighter three seconds
 * later unless a lighter call cancels it first. While holovis runs, the animators, shader,
 * particles and rotators switch to unscaled time.
 */
using DG.Tweening;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Rendering;
using UnityStandardAssets.Utility;

namespace IFSCL.RealWorld
{
    public class HoloManager : MonoBehaviour
    {
        /// <summary>
        /// Set by ActiverLighter and DesactiverLighter and reset by Initialiser; ActiverHolomap
        /// reads it to decide whether to light the lighter first.
        /// </summary>
        public bool hololighterActivated;
        /// <summary>
        /// True while the map is shown; it makes repeated activate or deactivate calls return
        /// early, and it gates the redraws in the lock-scan callbacks.
        /// </summary>
        public bool holomapActivated;
        public Animator holomap;
        public Animator hololighter;
        public AudioSource holosound;
        public PupitreAudioLoop pupitreAudioLoop;
        public Holo3D holo3D;
        public Material wireframeMat;
        public ParticleSystem holoSphereParticles;

        public bool holosocleOpened;

        /// <summary>
        /// Handle to the pending DelayedHoloCall, kept so a restart or any lighter call can stop
        /// it; null when nothing is pending.
        /// </summary>
        Coroutine delayedHoloCoroutine;

        #region HOLOSOCLES

        #region OPEN

        public void OpenHolosocle(bool direct = false)
        {
            // Layer 1 at normalized time 1 jumps straight to the end of the open clip; the bool is
            // still set so the animator parameter matches holosocleOpened.
            if (direct) holomap.Play("holosocle_open", 1, 1);

            holosocleOpened = true;
            holomap.SetBool("open", true);
        }

        #endregion
        #region CLOSE

        public void CloseHolosocle(bool direct = false)
        {
            if (direct) holomap.Play("holosocle_close", 1, 1);

            holosocleOpened = false;
            holomap.SetBool("open", false);
        }
        #endregion
        #endregion

        #region HOLOMAP

        #region ACTIVER

        /// <summary>
        /// Does nothing if the holomap is story-locked, already active, the supercalculateur is
        /// shut down, or the pupitre is not booted.
        /// </summary>
        public void ActiverHolomap(bool direct)
        {
            DebugLogList.LogHolo(string.Format("try activerHolomap: {0} | {1} | {2} | {3}", StoryConstantList.GetREF(StoryConstantType.holomapLocked).IsOn(), holomapActivated, SupercalculateurLocManager.instance.status, PupitreSc.instance.GetStatus()));
            if (StoryConstantList.GetREF(StoryConstantType.holomapLocked).IsOn()) return;

            if (holomapActivated) return;
            if (SupercalculateurLocManager.instance.workingStatus == ScWorkingState.shutdown) return;
            if (PupitreSc.instance.GetStatus() != BootStatus.booted) return;

            DebugLogList.LogHolo("activerHolomap | direct = " + direct + "(hololighterActivated=" + hololighterActivated + ")");

            Holo3D.InstanceLab.gameObject.SetActive(true);
            Holo3D.InstanceTransporter.Update3D();

            // The lighter is lit first with the same direct flag, so hololighterActivated is
            // already updated when the animation branch below is chosen.
            if (!hololighterActivated)
                this.ActiverLighter(direct);

            // With direct true the layer 0 activation clip jumps to its end silently; otherwise it
            // plays from the start with the activation sound.
            if (direct) holomap.Play("holomap_activation", 0, 1);
            else if (hololighterActivated)
            {
                holomap.Play("holomap_activation", 0, 0);

                holosound.PlayOneShot(BanqueSonore.instance.data.holomapActivated);
            }

            // The console audio loop is refreshed after every map state change, here and in
            // DesactiverHolomap.
            holomapActivated = true; pupitreAudioLoop.Update_LoopSound();

            // A lab hologram with no target falls back to the map view; an existing target is kept
            // and only redrawn.
            if (Holo3D.InstanceLab.holoTarget == HoloTargetType.none)
                Holo3D.InstanceLab.SetTarget(HoloTargetType.map);
            else
                Holo3D.InstanceLab.Update3D();
        }

        #endregion
        #region DESACTIVER

        public void DesactiverHolomap(bool direct)
        {
            DebugLogList.LogHolo("DesactiverHolomap | is activated ? => " + holomapActivated + " | direct ? => " + direct);

            if (!holomapActivated) return;
            // The holovis sequence is notified before the flag is cleared, so holomapActivated is
            // still true while it runs.
            HolovisSequence.OnHolomapDeactivating();

            if (direct) holomap.Play("holomap_desactivation", 0, 1);
            else
            {
                holomap.Play("holomap_desactivation", 0, 0);

                holosound.PlayOneShot(BanqueSonore.instance.data.holomapDeactivated);
            }

            holomapActivated = false;

            pupitreAudioLoop.Update_LoopSound();
        }

        #endregion

        #endregion

        #region DELAYED HOLO CALL

        public void StartDelayHoloCoroutine()
        {
            // Restarting replaces any pending call, so only the latest request fires, three
            // seconds after it was made.
            if (delayedHoloCoroutine != null) StopCoroutine(delayedHoloCoroutine);
            delayedHoloCoroutine = StartCoroutine(DelayedHoloCall());
        }

        public System.Collections.IEnumerator DelayedHoloCall()
        {
            yield return new WaitForSeconds(3f);

            // Cleared first so ActiverLighter finds no pending handle to stop.
            delayedHoloCoroutine = null;
            ActiverLighter(false);
        }

        #endregion
        #region HOLOLIGHTER

        #region ACTIVER

        public void ActiverLighter(bool direct)
        {
            // During shutdown the method returns before the delayed-call cancellation below, so a
            // pending delayed call is left in place.
            if (SupercalculateurLocManager.instance.workingStatus == ScWorkingState.shutdown) return;

            // Any other lighter activation cancels the delayed call, even when the lighter is
            // already lit.
            if (delayedHoloCoroutine != null) StopCoroutine(delayedHoloCoroutine);
            delayedHoloCoroutine = null;
            if (hololighterActivated) return;

            if (direct) hololighter.Play("hololighter_activation", 0, 1);
            else
            {
                hololighter.Play("hololighter_activation", 0, 0);
                holosound.PlayOneShot(BanqueSonore.instance.data.hololighterActivated);
            }

            hololighterActivated = true;
        }

        #endregion
        #region DESACTIVER

        public void DesactiverLighter(bool direct)
        {
            if (delayedHoloCoroutine != null) StopCoroutine(delayedHoloCoroutine);
            delayedHoloCoroutine = null;
            if (!hololighterActivated) return;

            // Turning the lighter off always takes the map down with it; the direct path checks
            // the flag here, and the animated path relies on DesactiverHolomap's own guard.
            if (direct)
            {
                if (holomapActivated) DesactiverHolomap(true);
                hololighter.Play("hololighter_desactivation", 0, 1);
            }
            else
            {
                DesactiverHolomap(false);
                hololighter.Play("hololighter_desactivation", 0, 0);
                holosound.PlayOneShot(BanqueSonore.instance.data.hololighterDeactivated);
            }

            hololighterActivated = false;
        }

        #endregion 

        #endregion

        #region BOX

        /// <summary>
        /// Both animators share one update mode; the holovis handlers switch it between unscaled
        /// and normal time.
        /// </summary>
        public void SetUpdateAnimator(AnimatorUpdateMode _update)
        {
            holomap.updateMode = _update;
            hololighter.updateMode = _update;
        }


        /// <summary>
        /// Switches everything animated in the hologram to unscaled time. Then it shrinks the
        /// hologram to scale 0 over 0.5 s, with SetUpdate(true) so time scale does not affect the
        /// tween. On completion it forces off every renderer whose name lacks hololine.
        /// </summary>
        public void OnHolovisStarted()
        {
            SetUpdateAnimator(AnimatorUpdateMode.UnscaledTime);

            LabLocManager.instance.holoManager.wireframeMat.SetFloat("_IgnoreTimescale", 1);
            var holoSphereMain = holoSphereParticles.main;
            holoSphereMain.useUnscaledTime = true;
            holo3D.lyoko3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = true;
            holo3D.carthage3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = true;
            holo3D.web3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = true;
            holo3D.skid3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = true;

            // DOKill stops any running tween on the transform so the new scale tween is not fought
            // by an older one.
            holo3D.transform.DOKill();
            holo3D.transform.DOScale(0, 0.5f).SetUpdate(true).OnComplete(() =>
            {
                foreach (var r in holo3D.GetComponentsInChildren<Renderer>(true))
                {
                    if (!r.transform.gameObject.name.Contains("hololine")) r.forceRenderingOff = true;
                }
            });
        }

        /// <summary>
        /// Reverses OnHolovisStarted, except that renderers come back immediately, before the 0.5 s
        /// scale back to 1 in scaled time.
        /// </summary>
        public void OnHolovisEnded()
        {
            SetUpdateAnimator(AnimatorUpdateMode.Normal);

            LabLocManager.instance.holoManager.wireframeMat.SetFloat("_IgnoreTimescale", 0);
            var holoSphereMain = holoSphereParticles.main;
            holoSphereMain.useUnscaledTime = false;
            holo3D.lyoko3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = false;
            holo3D.carthage3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = false;
            holo3D.web3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = false;
            holo3D.skid3D.GetComponent<AutoMoveAndRotate>().ignoreTimescale = false;

            holo3D.transform.DOKill();
            holo3D.transform.DOScale(1, 0.5f).SetUpdate(false);
            foreach (var r in holo3D.GetComponentsInChildren<Renderer>(true))
            {
                if (!r.transform.gameObject.name.Contains("hololine")) r.forceRenderingOff = false;
            }
        }

        /// <summary>
        /// Resets both flags without animations or sounds. The lighter object stays active and the
        /// lab hologram stays hidden until ActiverHolomap shows it again.
        /// </summary>
        public void Initialiser()
        {
            Debug.Log("INITIALISER HOLOLIGHTER");

            this.hololighterActivated = false;
            this.holomapActivated = false;

            Holo3D.InstanceTransporter.Update3D();
            this.hololighter.gameObject.SetActive(true);
            Holo3D.InstanceLab.gameObject.SetActive(false);
        }

        #endregion

        #region LYOKO STATUS UPDATE RESPONSE

        #region SC BOOT STATUS UPDATE

        /// <summary>
        /// The holomap comes on after a boot only if the supercomputer's Lyoko connection is already
        /// established.
        /// </summary>
        /// <summary>
        /// The holosocle panel locked one coordinate gauge (its index) on target: the active
        /// hologram is redrawn with it (helper real, from HolosocleManager.LockCRD).
        /// </summary>
        public void OnLockScan(int crdIndex)
        {
            if (holomapActivated) Holo3D.InstanceLab.Update3D();
        }

        /// <summary>
        /// Every coordinate gauge of the holosocle panel is locked: the active hologram is redrawn
        /// (helper real, from HolosocleManager.LockCRD).
        /// </summary>
        public void OnLockScanAllCompleted()
        {
            if (holomapActivated) Holo3D.InstanceLab.Update3D();
        }

        public void OnScBootCompleted(bool direct)
        {
            // When the connection completes after the boot instead, OnLyokoConnexionCompleted
            // calls ActiverHolomap.
            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).GetStatus() == ConnexionStatus.CONNECTED) ActiverHolomap(direct);
        }
        public void OnScShutdown(bool direct)
        {
            // Only the map is deactivated; the lighter flag is left unchanged.
            DesactiverHolomap(direct);
        }

        #endregion
        #region LYOKO CONNEXION STATUS UPDATE

        public void OnLyokoConnexionCompleted(bool direct)
        {
            // No boot check is made here; ActiverHolomap's own guards (story lock, shutdown,
            // console boot) decide.
            ActiverHolomap(direct);
        }
        public void OnLyokoDeconnexionCompleted(bool direct)
        {
            DesactiverHolomap(direct);
        }

        #endregion

        #endregion
    }
}
