/*
 * Runs a windowed video recorder that plays diary files on the shared VideoPlayer3D.
 * Initialisation binds the window's FVideoRecorderPrefab and points its animator at the player.
 * QueueVideo plays a file at once if the window is open; otherwise it stores the file in nextVideo
 * and calls Execution, and OnOpenStarted plays the stored file. Opening fades graph.fade out and
 * only then enables the raw image. Closing fades it, disables the image, clears nextVideo and
 * finally stops playback and hides the player.
 */
using DG.Tweening;
using IFSCL.AbstractWorld; 
using UnityEngine; 
using UnityEngine.UI;

namespace IFSCL.Programs { 
    public class PrgVideoRecorder : Generic_PrgVideo {
        public FVideoRecorderPrefab graph;
        public GameObject cg;

        public MainTimer T_afftext = new MainTimer(.01f);

        public int currentVideoZoomValue = 35;

        /// <summary>
        /// Set by QueueVideo, played in OnOpenStarted and cleared only in OnCloseStarted.
        /// </summary>
        private VideoDiaryFile nextVideo;

        public Annexe annexeCaction;


        public PrgVideoRecorder(params object[] args) : base(args)
        {
        }

        public void OnEnterDiary(VideoDiaryFile _diaryFile)
        {
            if (!Application.isPlaying)
                return;

            if (_diaryFile.source == DiarySource.recordTaldalor)
            {
                
                // The label is prefix plus GetDate2 plus ".gpbs": "F_" for recordTaldalor, "S_"
                // for recordSimone, "UNKNOWN.gpbs" for any other source.
                graph.fileTXT.text = "F_" + _diaryFile.GetDate2() + ".gpbs";
                return;
            }

            if (_diaryFile.source == DiarySource.recordSimone)
            {
                
                graph.fileTXT.text = "S_" + _diaryFile.GetDate2() + ".gpbs";
                return;
            }
            

            graph.fileTXT.text = "UNKNOWN.gpbs";


        }

        private void CallVideo(VideoDiaryFile _diaryFile)
        {
            Debug.Log("CallVideo");
            VideoPlayer3D.Instance.PlayFile(_diaryFile);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            graph = fenetreGameObject.GetComponent<FVideoRecorderPrefab>();
            graph.OnInit();
            
            // Reads the VideoPlayer3D singleton, so its Instance must exist before Initialisation
            // runs.
            graph.animator = VideoPlayer3D.Instance.GetComponent<Animator>();

            RemoveInfoText();

        }

        public override void OnOpenCall() {
            Extensions.SetTransparency(graph.fade, 1f);
            graph.rawImage.enabled = false;
        }

        public override void OnOpenStarted()
        {
            VideoPlayer3D.Instance.SetVideoSource(DiarySource.recordTaldalor);
            VideoPlayer3D.Instance.Show(false);
            graph.OnOpenStarted();
            // nextVideo is not cleared here, so it stays set until the close starts.
            if (nextVideo != null) CallVideo(nextVideo);
        }

        public override void OnOpenFinished()  
        {
            // Killing running tweens first keeps an unfinished close fade from overriding this
            // fade-out.
            graph.fade.DOKill();
            graph.OnOpenFinished();
            graph.fade.DOFade(0f, 0.5f);
            graph.rawImage.enabled = true;
            base.OnOpenFinished();
        }

        public override void OnCloseStarted(bool direct = false) 
        {
            graph.fade.DOKill();
            // The image is hidden only once the 0.1 second fade completes.
            graph.fade.DOFade(0, 0.1f).OnComplete(
                () => {
                    graph.rawImage.enabled = false;
                }
            );
            graph.OnCloseStarted();
            nextVideo = null;

        }

        public void RemoveInfoText()
        {
            if (graph)  
            { 
                graph.fileTXT.text = ""; 
            }
        }

        public override void OnCloseFinished()
        {
            graph.CallPlaybackAction(PlaybackActions.stop);
            VideoPlayer3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        public void CallPlayPauseDelayed()
        {
            graph.StartCoroutine(graph.PauseDelay());
        }

        public override UiPlaybackControls GetPlaybackControls()
        {
            return graph.playbackControls;
        }

        public override RawImage GetRawImage() 
        {
            return graph.rawImage;
        }

        public void QueueVideo(VideoDiaryFile _diaryFile)
        {
            // Re-queuing the file already stored returns early, unless IsOpen(true) holds.
            if (_diaryFile == this.nextVideo && !IsOpen(true)) 
                return; 

            Debug.Log("QueueDiaryFile");
            
            // While open, the file plays directly and the window is pushed to the front; nextVideo
            // is left unchanged.
            if (IsOpen(false)) 
            { 
            	CallVideo(_diaryFile);
            	PushFront(false);
                return;
            }
                
            this.nextVideo = _diaryFile;
            this.Execution(false, false);
        }
    }
}
