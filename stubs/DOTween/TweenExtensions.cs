// Stand-in for DOTween's DG.Tweening.TweenExtensions: controls and queries on a created tween.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            t?.Kill(complete);
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }

        public static bool IsComplete(this Tween t)
        {
            return t != null && t.active && t.isComplete;
        }

        /// <summary>A yield instruction that waits while the tween is active and not complete.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new WaitUntil(() => t == null || !t.active || t.isComplete);
        }
    }
}
