/*
 * Drives a video window whose diary files are played by the VideoPlayer3D singleton. QueueVideo is
 * the entry point. If the window is open, the file plays at once and the window is pushed to the
 * front. Otherwise the file is kept in nextVideo and Execution is called, and OnOpenStarted later
 * sets the diary source, shows the 3D view and plays it. Opening hides the raw image behind an
 * opaque fade and then fades that to zero. Closing clears the queue, disables the image after a
 * short fade, stops playback and hides the 3D view.
 */
using UnityEngine;




using Sirenix.OdinInspector;
using UnityEngine.EventSystems;
using TMPro;



using IFSCL.AbstractWorld;


using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class PrgVideoPlayer : Generic_PrgVideo
    {
        public FVideoPlayerPrefab graph;
        public GameObject cg;
        public MainTimer T_afftext = new MainTimer(0.01f);
        ///0-100
        public int currentVideoZoomValue = 35;

        public PrgVideoPlayer(params object[] args) : base(args) { }

        /// <summary>
        /// Holds the file requested while the window was closed. OnCloseStarted clears it so that a
        /// later open does not replay it.
        /// </summary>
        private VideoDiaryFile nextVideo;

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FVideoPlayerPrefab>();
            // The animator comes from the 3D player singleton, not from the window prefab.
            graph.animator = VideoPlayer3D.Instance.GetComponent<Animator>();
            RemoveInfoText();
        }

        public void OnEnterDiary(VideoDiaryFile _diaryFile)
        {
            if (!Application.isPlaying) { return; }
            if (_diaryFile.unlocked)
            {
                graph.infoTXT.text = "TALDALOR" + " - " + _diaryFile.GetDate();
            } else
            {
                graph.infoTXT.text = MSG.GetWord("cryptedEntry");
            }
        }

        public void RemoveInfoText()
        {
            if (graph)
            {
                graph.infoTXT.text = "";
            }
        }

        public float GetPlaybackHead()
        {
            // PlayableDirector.time is a double in seconds, so it is narrowed to float here.
            float schlosser = (float)VideoPlayer3D.Instance.playableDirector.time;
            return schlosser;
        }

        public override UiPlaybackControls GetPlaybackControls()
        {
            return graph.playbackControls;
        }

        public void CallPlayPauseDelayed()
        {
            graph.StartCoroutine(graph.PauseDelay()); }


        /// <summary>
        /// Defini et affiche la video cliquée à l'instant T, ou placée dans la queue en attente de l'ouverture de l'écran de lecture
        /// </summary>
        /// <param name="_diaryFile">video cliquée/en attente</param>
        private void CallVideo(VideoDiaryFile _diaryFile)
        {
            Debug.Log("CallVideo");
            VideoPlayer3D.Instance.PlayFile(_diaryFile);
        }

        /// <summary>
        /// Appelée lorsque l'on clique sur l'un des fichiers du tiroir Taldalor
        /// </summary>
        /// <param name="_diaryFile">Le fichier sélectionné</param>
        public void QueueVideo(VideoDiaryFile _diaryFile)
        {
            // A repeated request for the file already queued, made while the window is still
            // closed, is ignored so that Execution is not called twice. Once the window is open,
            // the same file is played again.
            if (nextVideo == _diaryFile && !IsOpen(true) )
            {
                return;
            }
            Debug.Log("QueueDiaryFile");
            if (IsOpen(false))
            {
                CallVideo(_diaryFile);
                PushFront(false);
            }
            else
            {

                nextVideo = _diaryFile;
                Execution(false, false);
            }
        }

        public override RawImage GetRawImage()
        {
            return graph.rawImage;
        }

        private void dhu()
        {
            graph.rawImage.enabled = false;
        }

        /// <summary>
        /// Appelée à l'ouverture de l'écran
        /// </summary>
        public override void OnOpenStarted()
        {
            VideoPlayer3D.Instance.SetVideoSource(DiarySource.diaryTaldalor);
            VideoPlayer3D.Instance.Show(false);
            if (nextVideo != null) { CallVideo(nextVideo); }
        }

        public override void OnOpenFinished()
        {
            // Any running fade tween is killed first, such as the closing one, so that two tweens
            // never drive the same graphic.
            DG.Tweening.ShortcutExtensions.DOKill(graph.fade);
            graph.rawImage.enabled = true;
            DOTweenModuleUI.DOFade(graph.fade, 0, 0.5f);
            base.OnOpenFinished();
        }

        public override void OnOpenCall()
        {
            // The fade becomes fully opaque and the image is hidden before opening. OnOpenFinished
            // reverses both.
            Extensions.SetTransparency(graph.fade, 1f);
            graph.rawImage.enabled = false;
        }

        /// <summary>
        /// Appelée à la fermeture de l'écran
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            DG.Tweening.ShortcutExtensions.DOKill(graph.fade);
            // The 0.1 s fade ends by calling dhu, which disables the raw image.
            DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.DOTweenModuleUI.DOFade(graph.fade, 0, 0.1f), dhu);
            nextVideo = null;
        }

        public override void OnCloseFinished()
        {
            // Playback is stopped through the prefab's controls, then the 3D view is hidden,
            // before the base close handling runs.
            graph.CallPlaybackAction(PlaybackActions.stop);
            VideoPlayer3D.Instance.Hide(false);
            base.OnCloseFinished();
        }
    }
}
