/*
 * Ties a video-recorder window to the shared VideoPlayer3D instance. Playback requests from the
 * window are forwarded there with a beep, unless the player already holds that action. Pointer
 * enter and exit fade the playback controls in and out. The open and close callbacks hide, reopen
 * and close the attached annexe panel through its animator, and OnInit gives the annexe this
 * window's logic action and transform.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using TMPro;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class FVideoRecorderPrefab : FContentPrefab
    {
        public RawImage rawImage;

        [HideInInspector]
        public Animator animator;
        public TextMeshProUGUI fileTXT;

        public GameObject panel;
        
        public UiPlaybackControls playbackControls;

        public AudioSource rewindSound;
        public Image fade;

        public Annexe annexeAction;

        public void OnOpenStarted()
        {
            // Jumps the empty animation to its end (normalized time 1) before hiding, so the panel
            // stays inactive until OnOpenFinished reactivates it and plays the opening.
            if (annexeAction.gameObject.activeSelf)
            {
                annexeAction.anim.Play("annexeCarteEmpty", 0, 1f);
                annexeAction.gameObject.SetActive(false);
            }
        }

        public void OnOpenFinished()
        {
            if (!annexeAction.gameObject.activeSelf)
            {
                annexeAction.gameObject.SetActive(true);
                annexeAction.anim.Play("annexeCarteOpen");
            }
        }

        public void OnCloseStarted()
        {
            if (annexeAction.gameObject.activeSelf)
                annexeAction.anim.Play("annexeCarteClose");
        }

        public void OnEnterWindow()
        {
            // Killing without completing leaves alpha where it is, so the new fade starts from the
            // current value instead of racing an older tween.
            playbackControls.canvasGroup.DOKill(false);
            playbackControls.canvasGroup.DOFade(1f, 0.1f);
        }

        public void OnExitWindow()
        {
            playbackControls.canvasGroup.DOKill(false);
            playbackControls.canvasGroup.DOFade(0f, 0.2f);
        }

        public override void CallPlaybackAction(PlaybackActions _playbackValue)
        {
            // A repeated request for the current action returns early, so it neither beeps nor
            // reaches the player.
            if(VideoPlayer3D.Instance.currentPlaybackValue == _playbackValue)
                return;
            PlayOneShot(BanqueSonore.instance.data.cryptoBip);
            VideoPlayer3D.Instance.OnPlaybackCall(_playbackValue);
        }

        public override void CallPlaybackActionSPE(PlaybackActions _playbackValue)
        {
            if(VideoPlayer3D.Instance.currentPlaybackValue == _playbackValue)
                return;
            PlayOneShot(BanqueSonore.instance.data.cryptoBip);
            VideoPlayer3D.Instance.OnPlaybackCall(_playbackValue);
        }
        
        public override void CallPlaybackActionPRG(PlaybackActions _playbackValue)
        {
            if(VideoPlayer3D.Instance.currentPlaybackValue == _playbackValue)
                return;
            PlayOneShot(BanqueSonore.instance.data.cryptoBip);
            VideoPlayer3D.Instance.OnPlaybackCall(_playbackValue);
        }

        public void OnAwake()
        {
            playbackControls.canvasGroup.alpha = 0;
            fade.SetTransparency(1f);
        }
        
        /// <summary>
        /// Run as a coroutine: requests play, waits one fixed update, then requests pause; if play
        /// is already current, only the pause goes through.
        /// </summary>
        public IEnumerator PauseDelay()
        {
            CallPlaybackAction(PlaybackActions.play);
            yield return new WaitForFixedUpdate();
            CallPlaybackAction(PlaybackActions.pause);
        }

        public void OnInit() => annexeAction.SetOrigins(logicAction, this.gameObject.transform);
    }
}
