// Stand-in for DOTween's DG.Tweening.DOTween: creates generic tweens and finds, kills and completes the active ones.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> s_active = new List<Tween>();

        internal static void Register(Tween t)
        {
            s_active.Add(t);
        }

        internal static void Unregister(Tween t)
        {
            s_active.Remove(t);
        }

        internal static bool Matches(Tween t, object targetOrId)
        {
            // Besides the target itself, only string ids match here; DOTween also matches ids of
            // other types, such as ints, so killing or checking by such an id finds nothing in
            // this stub.
            return targetOrId != null && (ReferenceEquals(t.target, targetOrId) || (t.stringId != null && targetOrId is string s && t.stringId == s));
        }

        internal static List<Tween> Filter(object targetOrId)
        {
            return s_active.FindAll(t => Matches(t, targetOrId));
        }

        /// <summary>A tween whose value and end value are of one type (what the shortcuts build).</summary>
        internal static TweenerCore<T, T, TO> Create<T, TO>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
            where TO : struct
        {
            return new TweenerCore<T, T, TO>(target, getter, setter, endValue, duration, v => v, v => v);
        }

        internal static int KillTarget(object target, bool complete)
        {
            return Kill(target, complete);
        }

        internal static int CompleteTarget(object target)
        {
            List<Tween> list = Filter(target);
            foreach (Tween t in list)
            {
                t.Complete();
            }
            return list.Count;
        }

        internal static int PlayTarget(object target, bool play)
        {
            List<Tween> list = Filter(target);
            foreach (Tween t in list)
            {
                t.Play(play);
            }
            return list.Count;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(null, getter, setter, endValue, duration, v => v, v => v);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(null, getter, setter, endValue, duration, v => v, v => v);
        }

        /// <summary>A virtual tween: the setter receives the values from startValue to endValue (here, endValue on the next frame).</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(null, () => startValue, setter, endValue, duration, v => v, v => v);
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            List<Tween> list = Filter(targetOrId);
            foreach (Tween t in list)
            {
                t.Kill(complete);
            }
            return list.Count;
        }

        public static int KillAll(bool complete = false)
        {
            var list = new List<Tween>(s_active);
            foreach (Tween t in list)
            {
                t.Kill(complete);
            }
            return list.Count;
        }

        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            return s_active.Exists(t => Matches(t, targetOrId) && (!alsoCheckIfIsPlaying || t.isPlaying));
        }

        /// <summary>The active tweens of the target, or null when it has none (as DOTween answers).</summary>
        public static List<Tween> TweensByTarget(object target, bool playingOnly = false)
        {
            List<Tween> list = s_active.FindAll(t => ReferenceEquals(t.target, target) && (!playingOnly || t.isPlaying));
            return list.Count > 0 ? list : null;
        }
    }
}
