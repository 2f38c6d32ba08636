// Stand-in for DOTween's DG.Tweening.Tween: a tween that, on the next frame, applies its end value
// and fires its callbacks (OnStart is not called by the parts; OnUpdate, OnComplete, OnKill are).
using Exception = System.Exception;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public string stringId;
        internal object target;

        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;
        internal bool isRelative;
        internal bool isSpeedBased;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;

        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool started;
        bool scheduled;

        public bool active { get; internal set; }

        protected Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            active = true;
            DOTween.Register(this);
            Schedule();
        }

        /// <summary>Reads the start value (once) and makes a relative end value absolute.</summary>
        internal abstract void Startup();

        /// <summary>Writes the value the tween ends on (for Yoyo loops of even count, the start value).</summary>
        internal abstract void ApplyEndValue();

        internal void Schedule()
        {
            if (!scheduled)
            {
                scheduled = true;
                EngineLoop.OnNextFrame(Run);
            }
        }

        void Run()
        {
            scheduled = false;
            if (active && isPlaying && !isComplete)
            {
                Finish();
            }
        }

        bool TargetDestroyed()
        {
            return target is Object o && o == null;
        }

        /// <summary>Jumps to the end: applies the final value, then OnUpdate, then (finite loops) OnComplete and the auto kill.</summary>
        internal void Finish()
        {
            if (TargetDestroyed())
            {
                Kill(false);
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            try
            {
                ApplyEndValue();
            }
            catch (Exception e)
            {
                // As DOTween's safe mode: a tween whose target fails is killed, with a warning.
                Debug.LogWarning("DOTween: a tween's target failed and the tween was killed: " + e.Message);
                Kill(false);
                return;
            }
            onUpdate?.Invoke();
            if (loops < 0)
            {
                // Infinite loops never complete: the tween stays active until killed.
                return;
            }
            isComplete = true;
            isPlaying = false;
            onComplete?.Invoke();
            if (autoKill)
            {
                Kill(false);
            }
        }

        internal void Kill(bool complete)
        {
            if (!active)
            {
                return;
            }
            if (complete && !isComplete && loops >= 0)
            {
                bool keep = autoKill;
                autoKill = false;
                Finish();
                autoKill = keep;
            }
            active = false;
            isPlaying = false;
            DOTween.Unregister(this);
            onKill?.Invoke();
        }

        internal void Play(bool play)
        {
            if (active && !isComplete)
            {
                isPlaying = play;
                if (play)
                {
                    Schedule();
                }
            }
        }

        internal void Complete()
        {
            if (active && !isComplete && loops >= 0)
            {
                Finish();
            }
        }
    }
}
