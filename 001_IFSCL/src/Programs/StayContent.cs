/*
 * Drives a status panel. Tab changes fade a two-layer particle square and reset the purple charge
 * bar. A status value picks the pulse text and its tinted marker. A health-issue popup is shown or
 * hidden through its Animator. Each scanner gets one gauge that is tinted, shown or hidden, and
 * started at a staggered offset. Color tweens and alpha fades act on the same two images, so a
 * color's own alpha can override an earlier fade.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class StayContent : MonoBehaviour
    {
        public Animator blob;

        public Animator chargePurple;

        public Image particlesSquareImage;
        public Image particlesSquareOver;
        public Color32 carreGreen;
        public Color32 carreGreenD;
        public Color32 carreRed;
        public Color32 carreRedD;
        public Color32 carreJaune;
        public Color32 carreJauneD;
        public Color32 carrePurple;
        public Color32 carrePurpleD;

        public AudioSource soloAudioSource;

        public List<Animator> scanJauges;

        public List<GameObject> scanJaugesStopFeeback;

        public GameObject healthIssue;

        public TextMeshProUGUI poulsTxt;

        public Image poulsColoredState;

        /// <summary>
        /// Tint for the gauge of any scanner in health scan mode; the others are reset to white.
        /// </summary>
        public Color healthScanBarColor;

        public Image poulsApparence;

        /// <summary>
        /// Every tab type ends with purpleBarAnimReverse started at normalized time 1 and the blob
        /// hidden. For any type other than lyokowarrior the square is faded out first, and diffvirt
        /// calls that fade a second time.
        /// </summary>
        public void OnSetUpperTabType(UpperTabType _transTabType)
        {
            if (_transTabType != UpperTabType.lyokowarrior)
            {
                 DisableParticleSquareColor();
                 chargePurple.Play("purpleBarAnim", -1, 1f);
            }
            if (_transTabType == UpperTabType.diffvirt)
            {
                 DisableParticleSquareColor();
            }
            chargePurple.Play("purpleBarAnimReverse", -1, 1f);
            blob.gameObject.SetActive(false);
        }

        public void DisplayHealthIssue()
        {
            healthIssue.SetActive(true);
            healthIssue.GetComponent<Animator>().Play("Show");
        }

        /// <summary>
        /// Statuses other than none show a tooltip text and enable the marker, tinted with a color
        /// parsed from a hex literal. The none status hides the marker.
        /// </summary>
        public void UpdatePouls(RevirtStatus revirtStatus, string nomLG)
        {
            Color alwaysColor;
            switch (revirtStatus)
            {
                case RevirtStatus.none:
                    {
                        poulsTxt.text = MSG.GetWord("normal");
                        poulsColoredState.enabled = false;
                        break;
                    }
                case RevirtStatus.exhausted:
                    {
                        poulsTxt.text = MSG.GetTooltip("exhaustedPeriod");
                        ColorUtility.TryParseHtmlString("#AD0E00", out alwaysColor);
                        poulsColoredState.enabled = true;
                        poulsColoredState.color = alwaysColor;
                        break;
                    }
                case RevirtStatus.recover:
                    {
                        poulsTxt.text = MSG.GetTooltip("recoverPeriod");
                        ColorUtility.TryParseHtmlString("#ADA700", out alwaysColor);
                        poulsColoredState.enabled = true;
                        poulsColoredState.color = alwaysColor;
                        break;
                    }
                case RevirtStatus.tired:
                    {
                        poulsTxt.text = MSG.GetTooltip("tiredPeriod");
                        poulsColoredState.enabled = true;
                        ColorUtility.TryParseHtmlString("#AD5200", out alwaysColor);
                        poulsColoredState.color = alwaysColor;
                        break;
                    }
            }
            // An empty name keeps the current sprite, which is what OnHideLw relies on. Otherwise
            // the sprite is looked up as the name plus "Pouls".
            if (nomLG != "")
            {
                 poulsApparence.sprite = SpriteSheet.GetByName(DataLoader.pouls_sp, nomLG + "Pouls", true);
            }
        }

        /// <summary>
        /// The Hide animation is only played while this object is active in the hierarchy, since an
        /// Animator on an inactive object does not run. Otherwise the popup is switched off at
        /// once.
        /// </summary>
        public void HideHealthIssue(bool withAnim)
        {
            if (withAnim && gameObject.activeInHierarchy)
            {
                healthIssue.GetComponent<Animator>().Play("Hide");
            }
            else
            {
                healthIssue.SetActive(false);
            }
        }

        /// <summary>
        /// DOKill stops any tween still running on each image, so repeated calls restart a
        /// one-second tween toward the new color instead of stacking. The target alpha comes from
        /// the passed colors.
        /// </summary>
        public void SetParticleSquareColor(Color32 color, Color32 colorD)
        {
            particlesSquareImage.DOKill();
            particlesSquareImage.DOColor(color, 1);
            particlesSquareOver.DOKill();
            particlesSquareOver.DOColor(colorD, 1);
        }

        /// <summary>
        /// DOComplete jumps any running tween to its end value before the one-second fade to full
        /// alpha starts.
        /// </summary>
        public void EnableParticleSquareColor()
        {
            particlesSquareImage.DOComplete();
            particlesSquareImage.DOFade(1, 1);
            particlesSquareOver.DOComplete();
            particlesSquareOver.DOFade(1, 1);
        }

        /// <summary>
        /// Mirrors EnableParticleSquareColor but fades to zero alpha.
        /// </summary>
        public void DisableParticleSquareColor()
        {
            particlesSquareImage.DOComplete();
            particlesSquareImage.DOFade(0, 1);
            particlesSquareOver.DOComplete();
            particlesSquareOver.DOFade(0, 1);
        }

        public void OnHideLw()
        {
            blob.GetComponent<Image>().color = Color.white;
            DisableParticleSquareColor();
            UpdatePouls(RevirtStatus.none, "");
        }

        public void OnSetupNoNull_LwTabContent()
        {
            blob.gameObject.SetActive(true);
        }

        /// <summary>
        /// Both gauge lists are indexed in step with Scanner.liste, so they need at least as many
        /// entries as there are scanners. The stop marker shows when branchement is false.
        /// </summary>
        public void UpdateScanographesGauges()
        {
            int i = 0;
            foreach (Scanner s in Scanner.liste)
            {
                if (s.healthScanMode)
                {
                     scanJauges[i].GetComponent<Image>().color = healthScanBarColor;
                }
                else
                {
                     scanJauges[i].GetComponent<Image>().color = Color.white;
                }

                 scanJaugesStopFeeback[i].SetActive(!s.branchement);
                if (s.etat != IFSCL.RealWorld.ScannerState.nonewait)
                {
                     scanJauges[i].gameObject.SetActive(true);
                     // The state name and start time depend on the index. For example, i=0 plays
                     // scanJaugeAnim0 from 0.2, and i=2 plays scanJaugeAnim2 from 0.4, because
                     // i/10f is float division.
                     scanJauges[i].Play("scanJaugeAnim" + i, -1, 0.2f + i / 10f);
                }
                else
                {
                     scanJauges[i].gameObject.SetActive(false);
                }

                i++;
            }
        }
    }
}
