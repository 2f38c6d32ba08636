// Stand-in for Unity's UnityEngine.Video.VideoPlayer: keeps clip, url and settings and tracks its play state;
// decodes nothing. While playing, its time runs with the game's frames at playbackSpeed; when the clip has a
// known length and the time reaches it, loopPointReached is raised and the player loops or stops.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        private bool playing;
        private bool ticking;
        private double playTime;

        public event EventHandler loopPointReached;

        public event EventHandler prepareCompleted;

        public event FrameReadyEventHandler frameReady;

        public VideoClip clip { get; set; }

        public string url { get; set; }

        public bool isLooping { get; set; }

        public bool playOnAwake { get; set; } = true;

        public float playbackSpeed { get; set; } = 1f;

        public RenderTexture targetTexture { get; set; }

        public bool sendFrameReadyEvents { get; set; }

        public bool isPrepared { get; private set; }

        public bool isPlaying => playing;

        public bool isPaused => !playing && playTime > 0d;

        public double length => clip != null ? clip.length : 0d;

        public double frameRate => clip != null ? clip.frameRate : 0d;

        public double time
        {
            get => playTime;
            set => playTime = value;
        }

        public long frame
        {
            get => (long)(playTime * frameRate);
            set => playTime = frameRate > 0d ? value / frameRate : 0d;
        }

        public void Prepare()
        {
            if (!isPrepared)
            {
                isPrepared = true;
                EngineLoop.OnNextFrame(() => prepareCompleted?.Invoke(this));
            }
        }

        public void Play()
        {
            Prepare();
            playing = true;
            if (!ticking)
            {
                ticking = true;
                EngineLoop.OnNextFrame(Tick);
            }
        }

        public void Pause()
        {
            playing = false;
        }

        public void Stop()
        {
            playing = false;
            playTime = 0d;
            isPrepared = false;
        }

        private void Tick()
        {
            if (!playing || this == null)
            {
                ticking = false;
                return;
            }
            playTime += Time.deltaTime * playbackSpeed;
            if (sendFrameReadyEvents)
            {
                // Raised on every game frame with an index worked out from time, so one index can
                // repeat or be skipped; Unity raises it once for each new video frame.
                frameReady?.Invoke(this, frame);
            }
            if (length > 0d && playTime >= length)
            {
                if (isLooping)
                {
                    playTime %= length;
                }
                else
                {
                    playTime = length;
                    playing = false;
                }
                loopPointReached?.Invoke(this);
            }
            if (playing)
            {
                EngineLoop.OnNextFrame(Tick);
            }
            else
            {
                ticking = false;
            }
        }
    }
}
