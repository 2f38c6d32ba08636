/*
 * Animates percentage gauges toward a target value on one shared static timer. Each gauge
 * registers itself in Start, and Initialisation hooks OnIncrement to the timer and launches it.
 * Each tick moves every active gauge one step toward targetPuissance and swaps its sprite and
 * text. RazALL empties the registry and stops the timer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
    public class GaugeVirtualObject : MonoBehaviour
    {
        /// <summary>
        /// Created with an interval of 0.01; it drives every gauge through OnIncrement.
        /// </summary>
        public static MainTimer T_Gauge = new MainTimer("TGauge", 0.01f);

        public static List<GaugeVirtualObject> liste = new List<GaugeVirtualObject>();
        public Image gauges;
        public Text pourcentage;
        public bool bigBars = true;

        /// <summary>
        /// Value currently displayed; each tick moves it by 1 toward targetPuissance.
        /// </summary>
        private int currentAvancee = 0;

        public int targetPuissance = 0;

        private void Start()
        {
            liste.Add(this);
        }

        public static void RazALL()
        {
            liste.Clear();
            T_Gauge.Stop();
        }

        public static void Initialisation()
        {
            T_Gauge.InvokeSetup(OnIncrement);
            T_Gauge.Launch();
        }

        public void UpdateJaugesValue(int NEWtargetPuissance)
        {
            targetPuissance = NEWtargetPuissance;
        }

        public static void OnIncrement()
        {
            foreach (var tGauge in liste)
            {
                tGauge.Animerscannerpower();
            }
        }

        public void Raz()
        {
            currentAvancee = 0;
            if (pourcentage != null)
            {
                pourcentage.text = "0%";
            }

            if (bigBars)
            {
                gauges.sprite = SpriteSheet.GetByName(DataLoader.gaugeL_sp, "sps_gaugeL_0");
            }
            else
            {
                gauges.sprite = SpriteSheet.GetByName(DataLoader.scannerGreen_sp, "sps_scanner_green_0");
            }
        }

        private void Animerscannerpower()
        {

            // Inactive or disabled gauges keep their value and resume stepping when enabled again.
            if (!isActiveAndEnabled)
            {
                return;
            }

            // Example: with a value of 37 and a target of 40, three ticks reach 40, after which
            // the value stays put.
            if (targetPuissance > currentAvancee)
            {
                currentAvancee++;
            }
            else if (targetPuissance < currentAvancee)
            {
                currentAvancee--;
            }


            // Sprite frames are indexed from 0: a value of 37 shows frame 36, values above 100
            // show frame 99, and 0 leaves the sprite unchanged, which is why Raz sets frame 0
            // itself.
            if (currentAvancee > 0)
            {
                int tint = currentAvancee;
                if (currentAvancee > 100)
                {
                    tint = 100;
                }

                if (bigBars)
                {
                    gauges.sprite = SpriteSheet.GetByName(DataLoader.gaugeL_sp, "sps_gaugeL_" + (tint - 1).ToString());
                }
                else
                {
                    gauges.sprite = SpriteSheet.GetByName(DataLoader.scannerGreen_sp, "sps_scanner_green_" + (tint - 1).ToString());
                }
            }

            if (pourcentage != null)
            {
                // The text uses the unclamped value, so a target above 100 reads above 100%.
                pourcentage.text = (currentAvancee).ToString() + "%";
            }
        }
    }
}
