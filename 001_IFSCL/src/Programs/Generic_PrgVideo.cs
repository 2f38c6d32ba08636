/*
 * Shared behaviour for video programs: pausing playback when the player leaves the console,
 * setting the video image's shader parameters (scanlines, displacement, noise) to match each
 * confirmed playback action, and turning keyboard shortcuts into playback actions sent through the
 * graph. Playback state is read from the VideoPlayer3D singleton. Subclasses supply the RawImage
 * and the playback controls by overriding virtual methods that return null in the base.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using IFSCL.Cutscenes;
using IFSCL.UI;
using IFSCL.RealWorld;
using UnityEngine.Video;

namespace IFSCL.Programs
{
    public abstract class Generic_PrgVideo : ProgramsF
    {
        public Generic_PrgVideo(params object[] args) : base(args)
        {

        }

        /// <summary>
        /// Pauses every video player and the supercomputer's recorder when the player stands up; skipped
        /// before scene init ends or during a restart.
        /// </summary>
        public static void OnLeaveChair_All()
        {

            if (GameScene.Instance == null || !GameScene.initEnd) return;
            if (RAZ.restarting) return;


            // Covers three video players and the supercomputer's recorder; each one checks for
            // itself whether it is open and closest to the player.
            GetAByOS<PrgVideoPlayer>(OSTarget.SC).OnLeaveChair();
            GetAByOS<PrgVideoPlayer>(OSTarget.LP).OnLeaveChair();
            GetAByOS<PrgVideoPlayer>(OSTarget.PC_J).OnLeaveChair();
            GetAByOS<PrgVideoRecorder>(OSTarget.SC).OnLeaveChair();
        }

        /// <summary>
        /// Call this when Pupitre gets inactive, meaning you stand up from the chair
        /// </summary>
        public void OnLeaveChair()
        {
            //if you were watching a video, we put it on a current pause
            if (IsOpen() && Pupitre.GetClosestOs() == osTarget &&
                VideoPlayer3D.Instance.currentPlaybackValue != PlaybackActions.pause &&
                VideoPlayer3D.Instance.currentPlaybackValue != PlaybackActions.stop)
            {
                // Pauses only when this window is open, the nearest console is this program's OS,
                // and playback is neither paused nor stopped already.
                GetGraph().CallPlaybackAction(PlaybackActions.pause);
                // The "diary stopped" notice is shown only when no cutscene or screen fade is
                // running and the real-world canvas exists.
                if (!CutsceneManager.IsPlayingCutscene() && !FadeManager.IsFadingScreen() && RealWorldCanvas.instance)
                {
                    RealWorldCanvas.instance.DisplayDiaryStopped();
                }
            }
        }

        /// <summary>
        /// Call this to change scanlines depending on action value
        /// </summary>
        /// <param name="_playbackValue">A value between 0 and 5 depending on action</param>
        public void OnPlaybackActionConfirmed(PlaybackActions _playbackValue)
        {
            // Arguments are scanline speed, scanline density, displacement and noise. For example,
            // pause freezes the scanlines (speed 0) with visible noise (100). Play and any
            // unlisted action use near-clean values: displacement 0.001 and noise 0.01. Faster
            // seeking raises displacement from 0.1 to 0.3.
            switch (_playbackValue)
            {
                case PlaybackActions.pause:
                    SetRawImageMaterialEffects(0, 500, 0.02f, 100);
                    break;
                case PlaybackActions.forwards:
                case PlaybackActions.backwards:
                    SetRawImageMaterialEffects(0.02f, 1000, 0.1f, 100);
                    break;
                case PlaybackActions.fastbackward:
                case PlaybackActions.fastforward:
                    SetRawImageMaterialEffects(0.02f, 500, 0.3f, 100);
                    break;
                case PlaybackActions.play:
                default:
                    SetRawImageMaterialEffects(0.02f, 500, 0.001f, 0.01f);
                    break;
            }
            // The control buttons are updated after the material, with the same confirmed action.
            GetPlaybackControls().UpdateButtonsStatus(_playbackValue);
        }

        public void SetRawImageMaterialEffects(float scanlinesSpeed, int scanlinesDensity, float displacement, float noise)
        {

            // GetRawImage is called once per parameter, so it must return the same image each
            // time. With the base version returning null, these calls would fail.
            GetRawImage().material.SetFloat("_scanlinesSpeed", scanlinesSpeed);
            GetRawImage().material.SetInt("_scanlinesDensity", scanlinesDensity);
            GetRawImage().material.SetFloat("_displacement", displacement);
            GetRawImage().material.SetFloat("_noise", noise);
        }

        #region Abstract methodes

        /// <summary>
        /// Gets output rendered image.
        /// </summary>
        /// <returns>RawImage showing video</returns>
        public virtual RawImage GetRawImage()
        {
            return null;
        }

        /// <summary>
        /// Gets controller to control video player: play, pause, fast backward, backward, forward, fast forward etc...
        /// </summary>
        /// <returns></returns>
        public virtual UiPlaybackControls GetPlaybackControls()
        {
            return null;
        }
        #endregion

        public override void OnKeyboardShortcuts()
        {
            // The default keys form the QWERTY row Q W E R T.
            KeyCode rewind = KeyCode.Q;
            KeyCode backward = KeyCode.W;
            KeyCode playPause = KeyCode.E;
            KeyCode forward = KeyCode.R;
            KeyCode fastForward = KeyCode.T;

            //French keys
            if (Application.systemLanguage == SystemLanguage.French)
            {
                rewind = KeyCode.A;
                backward = KeyCode.Z;
                playPause = KeyCode.E;
                forward = KeyCode.R;
                fastForward = KeyCode.T;
            }

            // Each key is tested on its own, so several actions can be sent in the same frame.
            if (Input.GetKeyDown(rewind))
            {
                GetGraph().CallPlaybackAction(PlaybackActions.fastbackward);
            }

            if (Input.GetKeyDown(fastForward))
            {
                GetGraph().CallPlaybackAction(PlaybackActions.fastforward);
            }

            if (Input.GetKeyDown(forward))
            {
                GetGraph().CallPlaybackAction(PlaybackActions.forwards);
            }

            if (Input.GetKeyDown(backward))
            {
                GetGraph().CallPlaybackAction(PlaybackActions.backwards);
            }

            if (Input.GetKeyDown(playPause))
            {
                // The toggle plays only from pause; any other state, including stop, is sent
                // pause.
                if (VideoPlayer3D.Instance.currentPlaybackValue == PlaybackActions.pause)
                {
                    GetGraph().CallPlaybackAction(PlaybackActions.play);
                }
                else
                {
                    GetGraph().CallPlaybackAction(PlaybackActions.pause);
                }
            }
        }
    }
}
