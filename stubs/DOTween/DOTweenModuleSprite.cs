// Stand-in for DOTween's sprite module (DG.Tweening.DOTweenModuleSprite): sprite renderer colour and fade.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.Create<Color, ColorOptions>(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTweenModuleUI.Alpha(target, () => target.color, c => target.color = c, endValue, duration);
        }
    }
}
