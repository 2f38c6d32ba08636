// Stand-in for DOTween's DG.Tweening.ShortcutExtensions: the tween shortcuts of transforms, cameras, lights, lines
// and materials, and the per-target kill, complete, play and pause.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return DOTween.Create<Vector3, VectorOptions>(target, getter, setter, endValue, duration);
        }

        /// <summary>A tween of one axis of a vector: the setter writes only that axis.</summary>
        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, int axis, float endValue, float duration)
        {
            Vector3 end = Vector3.zero;
            end[axis] = endValue;
            return V3(target, getter, v =>
            {
                Vector3 cur = getter();
                cur[axis] = v[axis];
                setter(cur);
            }, end, duration);
        }

        static TweenerCore<Quaternion, Vector3, QuaternionOptions> Euler(object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, getter, setter, endValue, duration, q => q.eulerAngles, Quaternion.Euler);
        }

        /// <summary>
        /// snapping is ignored here and in the other move shortcuts; in DOTween, true rounds the
        /// tweened values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 0, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 2, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 2, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 2, endValue, duration);
        }

        /// <summary>
        /// mode is ignored here, as in the local form below; DOTween uses it to choose, for
        /// example, a turn beyond 360 degrees or a rotation added about world or local axes.
        /// </summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Euler(target, () => target.rotation, q => target.rotation = q, endValue, duration);
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Euler(target, () => target.localRotation, q => target.localRotation = q, endValue, duration);
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.Create<Quaternion, NoOptions>(target, () => target.rotation, q => target.rotation = q, endValue, duration);
        }

        /// <summary>Turns to face the point; with AxisConstraint.Y only the turn about the vertical axis is taken.</summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            // The rotation is worked out once, when this is called, and AxisConstraint X or Z act
            // as None here; DOTween works it out when the tween starts and applies those
            // constraints too.
            Vector3 dir = towards - target.position;
            Vector3 euler = target.rotation.eulerAngles;
            if (dir != Vector3.zero)
            {
                Vector3 look = Quaternion.LookRotation(dir, up ?? Vector3.up).eulerAngles;
                euler = axisConstraint == AxisConstraint.Y ? new Vector3(euler.x, look.y, euler.z) : look;
            }
            return Euler(target, () => target.rotation, q => target.rotation = q, euler, duration);
        }

        /// <summary>A shake ends where it started: the end value is the start position.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f,
            bool snapping = false, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
        {
            // Nothing shakes here: the tween moves the local position by zero, and strength,
            // vibrato, randomness, snapping, fadeOut and randomnessMode are ignored; DOTween moves
            // the object randomly about its start before returning it there.
            return V3(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration).SetRelative();
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Camera target, Color endValue, float duration)
        {
            return DOTween.Create<Color, ColorOptions>(target, () => target.backgroundColor, c => target.backgroundColor = c, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return DOTween.Create<float, FloatOptions>(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return DOTween.Create<float, FloatOptions>(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Light target, Color endValue, float duration)
        {
            return DOTween.Create<Color, ColorOptions>(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration)
        {
            return DOTween.Create<float, FloatOptions>(target, () => target.intensity, v => target.intensity = v, endValue, duration);
        }

        public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration)
        {
            return DOTween.Create<Color2, ColorOptions>(target, () => startValue, c =>
            {
                target.startColor = c.ca;
                target.endColor = c.cb;
            }, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.Create<Color, ColorOptions>(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration)
        {
            return DOTweenModuleUI.Alpha(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, string property, float duration)
        {
            return DOTween.Create<Color, ColorOptions>(target, () => target.GetColor(property), c => target.SetColor(property, c), endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
        {
            return DOTween.Create<float, FloatOptions>(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOOffset(this Material target, Vector2 endValue, float duration)
        {
            return DOTween.Create<Vector2, VectorOptions>(target, () => target.mainTextureOffset, v => target.mainTextureOffset = v, endValue, duration);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOTiling(this Material target, Vector2 endValue, string property, float duration)
        {
            return DOTween.Create<Vector2, VectorOptions>(target, () => target.GetTextureScale(property), v => target.SetTextureScale(property, v), endValue, duration);
        }

        public static TweenerCore<Vector4, Vector4, VectorOptions> DOVector(this Material target, Vector4 endValue, string property, float duration)
        {
            return DOTween.Create<Vector4, VectorOptions>(target, () => target.GetVector(property), v => target.SetVector(property, v), endValue, duration);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillTarget(target, complete);
        }

        public static int DOKill(this Material target, bool complete = false)
        {
            return DOTween.KillTarget(target, complete);
        }

        /// <summary>
        /// withCallbacks is ignored here; in DOTween it fires the internal callbacks of completed
        /// sequences.
        /// </summary>
        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return DOTween.CompleteTarget(target);
        }

        public static int DOPlay(this Component target)
        {
            return DOTween.PlayTarget(target, true);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.PlayTarget(target, false);
        }
    }
}
