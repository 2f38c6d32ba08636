// Stand-in for DOTween's audio module (DG.Tweening.DOTweenModuleAudio): audio source volume and mixer parameters.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Audio;

namespace DG.Tweening
{
    public static class DOTweenModuleAudio
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration)
        {
            endValue = Mathf.Clamp01(endValue);
            return DOTween.Create<float, FloatOptions>(target, () => target.volume, v => target.volume = v, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOSetFloat(this AudioMixer target, string floatName, float endValue, float duration)
        {
            return DOTween.Create<float, FloatOptions>(target, () =>
            {
                target.GetFloat(floatName, out float value);
                return value;
            }, v => target.SetFloat(floatName, v), endValue, duration);
        }

        /// <summary>
        /// withCallbacks is ignored here; in DOTween it fires the internal callbacks of completed
        /// sequences.
        /// </summary>
        public static int DOComplete(this AudioMixer target, bool withCallbacks = false)
        {
            return DOTween.CompleteTarget(target);
        }
    }
}
