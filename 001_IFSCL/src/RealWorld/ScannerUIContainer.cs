/*
 * Drives the UI tile for one Scanner: a gauge image, a percentage text, a box shown while the
 * scanner is unplugged, and a health panel. Tiles register in liste on Awake and are bound to a
 * scanner by list position through SetMatchingScanner. UpdateTimersFast moves each active tile's
 * displayed charge toward the scanner's puissance by up to three points per call and updates the
 * gauge sprite and text to match. A click deselects a selected scanner, or selects it through
 * ProgramsBridge, passing false when Ctrl is held.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class ScannerUIContainer : MonoBehaviour
    {
        public static List<ScannerUIContainer> liste = new List<ScannerUIContainer>();
        public Animator cercleanim0;

        public Animator cercleanim1;

        public Animator cercleanim2;

        public Animator fxSelection;

        public GameObject box;
        public Image gauges;
        public Text pourcentage;

        public Animator barre_virt;
        public Animator barre_green;

        public Scanner scannerMatch;

        /// <summary>
        /// Displayed charge, which lags behind scannerMatch.puissance until Animerscannerpower
        /// catches up.
        /// </summary>
        [SerializeField] private int currentCharge;

        [SerializeField] private MonoBehaviour healthPanel;
        /// <summary>
        /// Cast on each access; yields null if the assigned component doesn't implement
        /// IScannerHealthPanel.
        /// </summary>
        private IScannerHealthPanel HealthPanel => healthPanel as IScannerHealthPanel;
        
        public GameObject selectedStateBorder;

        public void Awake()
        {
            liste.Add(this);
        }

        public void Start()
        {
            HealthPanel.Hide(true);
        }

        public static void RazALL()
        {
            liste.Clear();
        }

        public void UpdateHealthInfo()
        {
            // Shows the occupant's health only in health-scan mode; every other case passes null.
            if (scannerMatch != null && scannerMatch.id_int != CharacterBase.none)
            {
                if (scannerMatch.healthScanMode)
                {
                    var lw = LyokoGuerrier.GetByCharacter(scannerMatch.id_int);
                    HealthPanel.UpdateHealthInfo(lw);
                    return;
                }
            }
            HealthPanel.UpdateHealthInfo(null);
        }

        public void OnClick()
        {
            if (ProgramsBridge.scannersIsSelected?.Invoke(scannerMatch.id)??false)
            {
                ProgramsBridge.scannersDeselectionner?.Invoke(scannerMatch.id);
            }
            else
            {
                if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
                {
                    ProgramsBridge.scannersSelectionner?.Invoke(scannerMatch.id, false);
                }
                else
                {
                    ProgramsBridge.scannersSelectionner?.Invoke(scannerMatch.id, true);
                }
            }
        }

        public void SetMatchingScanner(int a)
        {
            scannerMatch = Scanner.GetScanner(a);
        }

        public void UpdateGauges(bool direct = false)
        {
            // Non-direct calls change nothing, leaving the gauge to Animerscannerpower. Direct
            // sets the display one below the target, e.g. 100 gives 99, and the next animation
            // step while scannersIsOpen is true ticks it to 100.
            if (direct)
            {
                currentCharge = scannerMatch.puissance - 1;
                OnNewChargeNewValue();
            }
        }

        public static void UpdateTimersFast()
        {
            foreach (var scUI in liste.Where(sco => sco != null && sco.gameObject.activeInHierarchy))
            {
                scUI.Animerscannerpower();
            }
        }

        public void Animerscannerpower()
        {
            if (scannerMatch != null)
            {
                Color c;
                if (scannerMatch.healthScanMode)
                {
                    ColorUtility.TryParseHtmlString("#00C5FF",
                        out c); // blue color
                }
                else
                {
                    ColorUtility.TryParseHtmlString("#00E07E",
                        out c); // green color
                }

                gauges.color = c;

                if (!scannerMatch.branchement)
                {
                    box.SetActive(true);
                    gauges.gameObject.SetActive(false);
                }
                else
                {
                    box.SetActive(false);
                    gauges.gameObject.SetActive(currentCharge > 0);

                    if (scannerMatch.puissance != currentCharge)
                    {
                        // Nothing moves while scannersIsOpen returns false or is unassigned.
                        if (ProgramsBridge.scannersIsOpen?.Invoke() ?? false)
                        {
                            // Up to three single-point steps toward puissance, stopping once it is
                            // reached. For example, a display of 95 with a target of 100 becomes
                            // 98, then 100 on the next call.
                            for (var i = 3; i > 0; i--)
                                if (scannerMatch.puissance > currentCharge)
                                {
                                    currentCharge += 1;
                                }
                                else if (scannerMatch.puissance < currentCharge)
                                {
                                    currentCharge -= 1;
                                }
                        
                            OnNewChargeNewValue();
                        }
                    }
                }
            }
        }

        public void OnNewChargeNewValue()
        {
            gauges.gameObject.SetActive(currentCharge > 0);

            // Sprite frames are numbered from 0, so charge N uses frame N-1 (100% uses
            // sps_scanner_green_99). At zero the gauge is hidden and no sprite is fetched.
            if (currentCharge > 0)
            {
                gauges.sprite = SpriteSheet.GetByName(DataLoader.scannerGreen_sp,
                    $"sps_scanner_green_{(currentCharge-1)}", true);
            }

            pourcentage.text = $"{currentCharge}%";
        }
    }
}
