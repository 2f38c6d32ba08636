// Stand-in for DOTween Pro's TextMesh Pro shortcuts (DG.Tweening.ShortcutExtensionsTMPText).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensionsTMPText
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this TMP_Text target, Color endValue, float duration)
        {
            return DOTween.Create<Color, ColorOptions>(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this TMP_Text target, float endValue, float duration)
        {
            return DOTweenModuleUI.Alpha(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOGlowColor(this TMP_Text target, Color endValue, float duration, bool useSharedMaterial = false)
        {
            Material mat = useSharedMaterial ? target.fontSharedMaterial : target.fontMaterial;
            return DOTween.Create<Color, ColorOptions>(target, () => mat.GetColor("_GlowColor"), c => mat.SetColor("_GlowColor", c), endValue, duration);
        }

        public static TweenerCore<int, int, NoOptions> DOMaxVisibleCharacters(this TMP_Text target, int endValue, float duration)
        {
            return DOTween.Create<int, NoOptions>(target, () => target.maxVisibleCharacters, v => target.maxVisibleCharacters = v, endValue, duration);
        }
    }
}
