/*
 * Drives the wheel's visuals. Init gathers the slices, including inactive ones, and blanks them.
 * DoTurn rotates the rotator about Z, either at once or tweened at a fixed speed. SetupPackFull
 * colors every slice from one of three palettes with a staggered grow-in. SelectPart picks a
 * random slice and returns its color. Init has to run before the other methods can see the slices
 * it collects.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Programs.Vpack
{
    //Sert qu'à animer la roue
    public class VPackWheel : MonoBehaviour
    {
        public GameObject rotator;
        public Transform slicesContainer;

        public VPackWheelSlice[] slices;

        /// <summary>
        /// With SetSpeedBased this is degrees per second, not a duration, so a 180-degree turn at
        /// 90 takes 2 seconds.
        /// </summary>
        public float rotationSpeed = 90;

        public Color[] colorPaletteA = new Color[3];
        public Color[] colorPaletteB = new Color[3];
        public Color[] colorPaletteC = new Color[3];
        /// <summary>
        /// Number of palettes, matching cases 0 to 2 in SetupPackFull.
        /// </summary>
        public const int colorPalettesCount = 3;


        public void Init()
        {
            slices = slicesContainer.GetComponentsInChildren<VPackWheelSlice>(true);
            SetupPackEmpty();
        }

        public void DoTurn(float rotation, bool direct)
        {
            // Kills any running rotation tween so a new turn or a direct set does not compete with
            // it.
            rotator.transform.DOKill();
            if (direct)
            {
                rotator.transform.localEulerAngles = new Vector3(0, 0, rotation);
            }
            else
            {
                rotator.transform.DOLocalRotate(new Vector3(0, 0, rotation), rotationSpeed).SetSpeedBased();
            }
        }

        public void SetupPackEmpty()
        {
            foreach (var e in slices)
            {
                e.SetupEmpty();
            }
        }
        public void SetupPackFull(int colorPaletteID)
        {
            Color[] colorPalette;
            // Any ID outside 0 to 2 falls back to an all-white palette.
            switch (colorPaletteID)
            {
                case 0:
                    colorPalette = colorPaletteA;
                    break;
                case 1:
                    colorPalette = colorPaletteB;
                    break;
                case 2:
                    colorPalette = colorPaletteC;
                    break;

                default:
                    colorPalette = new Color[] { Color.white, Color.white, Color.white };
                    break;
            }
            int index = 0;
            foreach (var e in slices)
            {
                // The running index drives the slice's animation delay, so the slices appear one
                // after another.
                e.SetupRandomColors(colorPalette, index);
                index++;
            }
        }

        /// <summary>
        /// Chooses the slice at random and returns its UICircle's color.
        /// </summary>
        public Color SelectPart()
        {
            VPackWheelSlice slice = slices.RandomItem();
            slice.OnSelect();
            return slice.slice.color;
        }
    }
}
