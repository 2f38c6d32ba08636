/*
 * Shows the number of available torpedoes on two rows of images. OnTorpedoUpdate colours the first
 * N images of each row pale yellow and fills them, and turns the rest white and empties them.
 * Images change either at once or through DOTween fill tweens.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TextMeshProUGUI = TMPro.TextMeshProUGUI;
namespace IFSCL.Skid
{
    public class TorpedoDisplay : MonoBehaviour
    {
        /// <summary>
        /// Used with SetSpeedBased, so this is fill per second, and a full 0-to-1 fill takes two
        /// seconds.
        /// </summary>
        float fillSpeed = 0.5f;
        public Image[] torpedosDisplay;
        public Image[] torpedosLoaderDisplay;

        public void OnTorpedoUpdate(int _totalTorpedosAvailable, bool direct = false)
        {
            // Example: with 5 images and 3 available, indices 0 to 2 fill and 3 to 4 empty. A
            // count above the array length fills them all, and zero or less empties them all.
            for (int i = 0; i < torpedosDisplay.Length; i++)
            {
                if (i < _totalTorpedosAvailable)
                {
                    torpedosDisplay[i].color = new Color32(236, 232, 162, 255);
                    // Only images not already at their target are touched, so repeated calls with
                    // the same count start no new tweens.
                    if (torpedosDisplay[i].fillAmount != 1)
                    {
                        // DOKill stops any tween already running on this image, so a reversed
                        // change does not compete with an earlier fill.
                        torpedosDisplay[i].DOKill();
                        if (direct)
                        {
                            torpedosDisplay[i].fillAmount = 1;
                        }
                        else
                        {
                            torpedosDisplay[i].DOFillAmount(1, fillSpeed).SetSpeedBased();
                        }
                    }
                }
                else
                {
                    torpedosDisplay[i].color = Color.white;
                    if (torpedosDisplay[i].fillAmount != 0)
                    {
                        torpedosDisplay[i].DOKill();
                        if (direct)
                        {
                            torpedosDisplay[i].fillAmount = 0;
                        }
                        else
                        {
                            torpedosDisplay[i].DOFillAmount(0, fillSpeed).SetSpeedBased();
                        }
                    }
                }
            }
            // The loader row follows the same rule with its own length, so the two rows may differ
            // in size.
            for (int i = 0; i < torpedosLoaderDisplay.Length; i++)
            {
                if (i < _totalTorpedosAvailable)
                {
                    torpedosLoaderDisplay[i].color = new Color32(236, 232, 162, 255);
                    if (torpedosLoaderDisplay[i].fillAmount != 1)
                    {
                        torpedosLoaderDisplay[i].DOKill();
                        if (direct)
                        {
                            torpedosLoaderDisplay[i].fillAmount = 1;
                        }
                        else
                        {
                            torpedosLoaderDisplay[i].DOFillAmount(1, fillSpeed).SetSpeedBased();
                        }
                    }
                }
                else
                {
                    torpedosLoaderDisplay[i].color = Color.white;
                    if (torpedosLoaderDisplay[i].fillAmount != 0)
                    {
                        torpedosLoaderDisplay[i].DOKill();
                        if (direct)
                        {
                            torpedosLoaderDisplay[i].fillAmount = 0;
                        }
                        else
                        {
                            torpedosLoaderDisplay[i].DOFillAmount(0, fillSpeed).SetSpeedBased();
                        }
                    }
                }
            }
        }
    }
}
