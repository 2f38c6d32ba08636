// Stand-in for DOTween's DG.Tweening.Core.TweenerCore: tweens a value read and written through a getter and a setter;
// T1 is the value's type, T2 the type the end value is given in (euler angles for a rotation).
using System;
using DG.Tweening.Plugins;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        T2 startValue;
        T2 endValue;

        readonly Func<T1, T2> toEnd;
        readonly Func<T2, T1> toValue;

        internal TweenerCore(object target, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2> toEnd, Func<T2, T1> toValue) : base(target, duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.toEnd = toEnd;
            this.toValue = toValue;
        }

        internal override void Startup()
        {
            if (getter != null)
            {
                startValue = toEnd(getter());
            }
            if (isRelative)
            {
                endValue = PlugValues.Add(startValue, endValue);
            }
        }

        internal override void ApplyEndValue()
        {
            bool backAtStart = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            setter(toValue(backAtStart ? startValue : endValue));
        }
    }
}
