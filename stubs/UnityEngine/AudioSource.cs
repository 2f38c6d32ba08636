// Stand-in for Unity's UnityEngine.AudioSource: keeps its clip and settings and tracks its play state
// (playing from Play until Stop, or until the clip's length has run out at its pitch); plays no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;
        private bool paused;
        private float startedAt;
        private float pausedAt;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool playOnAwake { get; set; } = true;

        public float spatialBlend { get; set; }

        public float maxDistance { get; set; } = 500f;

        public bool isPlaying
        {
            get
            {
                if (!playing || paused)
                {
                    return false;
                }
                if (!loop && clip != null && clip.length > 0f && Elapsed() >= clip.length)
                {
                    playing = false;
                }
                return playing;
            }
        }

        // The play position in seconds within the clip.
        public float time
        {
            get
            {
                if (!playing)
                {
                    return 0f;
                }
                float t = paused ? pausedAt : Elapsed();
                if (clip != null && clip.length > 0f)
                {
                    t = loop ? t % clip.length : System.Math.Min(t, clip.length);
                }
                return t;
            }
            set
            {
                startedAt = Time.unscaledTime - value / System.Math.Max(0.0001f, System.Math.Abs(pitch));
                pausedAt = value;
            }
        }

        private float Elapsed() => (Time.unscaledTime - startedAt) * System.Math.Abs(pitch);

        public void Play()
        {
            playing = true;
            paused = false;
            startedAt = Time.unscaledTime;
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
            paused = false;
            startedAt = Time.unscaledTime + delay;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            if (playing && !paused)
            {
                pausedAt = Elapsed();
                paused = true;
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                paused = false;
                startedAt = Time.unscaledTime - pausedAt / System.Math.Max(0.0001f, System.Math.Abs(pitch));
            }
        }

        // A one-shot sound does not change the source's own clip or play state.
        public void PlayOneShot(AudioClip clip)
        {
        }

        /// <summary>
        /// Plays nothing and ignores both the clip and volumeScale, unlike Unity, which plays the
        /// clip once alongside the source's own sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
