/*
 * Drives the tunnel screen's UI: it passes animation events and sound cues to the
 * PrgCarthageTunnel program for OSTarget.SC. The open event shows barrettesBox2 and runs
 * barrettesBox1 at triple speed, while the close event and raz put both back to normal. Each frame
 * it copies a fill image's value into a percent counter and a highlight ring.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FCarthageTunnelPrefab : FContentPrefab
    {
        public Animator animator;
        public Countdown countdown;

        public Text countCircle;
        public Image tunnelCircleHighlight;

        public TextMeshProUGUI sectorNameTXT;

        public Image circleFillValue;

        public Animator barrettesBox1;
        public Animator barrettesBox2;

        /// <summary>
        /// Tells the program first, then sets the same animator state that raz sets.
        /// </summary>
        public void OnCloseAnimFinished()
        {
            ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).OnCloseAnimFinished();

            barrettesBox1.speed = 1f;
            barrettesBox2.gameObject.SetActive(false);

        }

        public void PlaySoundSelection() => ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.tunnelSelect);
        public void PlaySoundUnZoom() => ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.tunnelUnzoom);
        public void PlaySoundZoom() => ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.tunnelZoom);
        public void PlaySoundCircle() => ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.tunnelOpenCircle);
        public void PlaySoundBlip()
        {
            // The blip plays only while IsOpen(false) reports the program open.
            if (ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).IsOpen(false))
                ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.tunnelBlip);
        }

        public void raz()
        {
            barrettesBox2.gameObject.SetActive(false);
            barrettesBox1.speed = 1f;
        }

        public void OnOpenAnimFinshed()
        {
            ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).OnOpenTunnelAnimFinshed();
            barrettesBox2.gameObject.SetActive(true);
            barrettesBox1.speed = 3;
        }

        public void Update()
        {
            // While the fill image is inactive, the counter and highlight keep their last values.
            if (!circleFillValue.isActiveAndEnabled) return;
            // Ceil rounds up, so a fill of 0.421 shows "43" and any nonzero fill shows at least 1.
            countCircle.text = Mathf.Ceil(circleFillValue.fillAmount * 100).ToString();
            tunnelCircleHighlight.fillAmount = circleFillValue.fillAmount;
        }
    }
}
