using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    /// <summary>
    /// Video player used in-game.
    /// </summary>
    public class FVideoPlayerPrefab : FContentPrefab
    {
        public RawImage rawImage;

        [HideInInspector] public Animator animator;
        public TMPro.TextMeshProUGUI infoTXT;
        public GameObject panel;
        public UiPlaybackControls playbackControls;
        public AudioSource rewindSound;

        public Image fade;

        /// <summary>
        /// hide video controls and make the fade opaque
        /// </summary>
        public void OnAwake()
        {
            playbackControls.canvasGroup.alpha = 0;
            fade.SetTransparency(1);
        }

        /// <summary>
        /// make video controls visible
        /// </summary>
        public void OnEnterWindow()
        {
            // Killing the running fade first stops a half-finished fade-out from fighting this
            // fade-in when the pointer moves in and out quickly.
            playbackControls.canvasGroup.DOKill();
            playbackControls.canvasGroup.DOFade(1, .1f);
        }

        /// <summary>
        /// make video controls hidden
        /// </summary>
        public void OnExitWindow()
        {
            // Any fade-in still running is killed so the controls settle at hidden.
            playbackControls.canvasGroup.DOKill();
            playbackControls.canvasGroup.DOFade(0, .2f);

        }


        /// <summary>
        /// the video plays for one fixed update and is then paused, which sets the video to the pause frame.
        /// </summary>
        /// <returns></returns>
        public IEnumerator PauseDelay()
        {
            CallPlaybackAction(PlaybackActions.play);
            // One fixed update lets the player leave the pause state, so the pause call below
            // passes the early return in CallPlaybackAction.
            yield return new WaitForFixedUpdate();
            CallPlaybackAction(PlaybackActions.pause);
        }

        #region Other
        public override void CallPlaybackAction(PlaybackActions _playbackValue)
        {
            // Repeating the action already current returns early, so no beep plays and no call
            // goes to the shared player.
            if (AbstractWorld.VideoPlayer3D.Instance.currentPlaybackValue == _playbackValue) return;
            PlayOneShot(BanqueSonore.instance.data.cryptoBip);
            AbstractWorld.VideoPlayer3D.Instance.OnPlaybackCall(_playbackValue);
        }
        #endregion
    }
}
