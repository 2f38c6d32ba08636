/*
 * Controls one wheel section. It either takes a random palette color and animates its padding from
 * 80 down to 0, or is blanked to disabled black.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI.Extensions;
using IFSCL.UI;

namespace IFSCL.Programs.Vpack
{
    //Gère une section de la roue, s'occupe notemment de l'animation de son padding
    public class VPackWheelSlice : MonoBehaviour
    {
        public UICircle slice;
        public float paddingSpeed = 0.5f;
        public Ease easeType;
        public void SetupRandomColors(Color[] colorPalette, int index)
        {
            // The circle is disabled while padding and color change, then re-enabled before the
            // animation starts.
            slice.enabled = false;
            slice.Padding = 0;
            // Random.Range with ints excludes the upper bound, so every palette entry can be
            // picked.
            slice.color = colorPalette[Random.Range(0, colorPalette.Length)];
            slice.enabled = true;
            AnimateIn(index);
        }


        public void AnimateIn(int index)
        {
            // index / 2 is integer division: indices 0 and 1 start at once, 2 and 3 after 1
            // second, and so on. SetVerticesDirty on each update makes the circle rebuild its mesh
            // for the new padding.
            DOTween.To(x => { slice.Padding = (int)x; }, 80, 0, paddingSpeed).SetEase(easeType).SetDelay(index / 2).OnUpdate(() => { slice.SetVerticesDirty(); });

        }
        public void OnSelect()
        {
            MSG.AffDebugInfo("slice selected");

        }
        /// <summary>
        /// Padding is not reset here. SetupRandomColors sets it to 0 before animating.
        /// </summary>
        public void SetupEmpty()
        {
            slice.enabled = false;
            slice.color = Color.black;
        }

    }
}
