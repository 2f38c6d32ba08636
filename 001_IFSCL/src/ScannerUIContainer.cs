/*
 * Drives one scanner's on-screen panel. Each instance adds itself to a shared static list in
 * Awake, and UpdateTimersFast walks that list so that every active panel steps its displayed
 * charge toward its bound Scanner's puissance. The charge moves by up to three per call, and only
 * while the PrgScanners program is open, so the gauge animates over several calls instead of
 * jumping. Clicks are forwarded to PrgScanners for selection. The health panel shows the matched
 * fighter only in health scan mode. SetMatchingScanner must be called before any method that reads
 * scannerMatch.
 */
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class ScannerUIContainer : MonoBehaviour
    {
        public Animator cercleanim0, cercleanim1, cercleanim2, fxSelection;
        public GameObject box;
        public Image gauges;
        public Text pourcentage;
        public Animator barre_virt, barre_green;
        /// <summary>
        /// Shared registry filled by Awake and read by UpdateTimersFast; RazALL empties it, and
        /// destroyed or null entries are skipped by the check there.
        /// </summary>
        public static System.Collections.Generic.List<ScannerUIContainer> liste = new System.Collections.Generic.List<ScannerUIContainer>();
        public Scanner scannerMatch;
        [SerializeField] private int currentCharge;
        [SerializeField] private ScannerHealthPanel healthPanel;
        public GameObject selectedStateBorder;

        public static void RazALL()
        {
            liste.Clear();
        }
        public void OnNewChargeNewValue()
        {
            gauges.gameObject.SetActive(currentCharge > 0);

            if (currentCharge > 0)
                gauges.sprite = SpriteSheet.GetByName(DataLoader.scannerGreen_sp, "sps_scanner_green_" + (currentCharge - 1), true);

            pourcentage.text = currentCharge + "%";
        }

        public void SetMatchingScanner(int a)
        {
            scannerMatch = Scanner.GetScanner(a);
        }

        public void Animerscannerpower()
        {
            if (scannerMatch != null)
            {
                Color col;
                if (scannerMatch.healthScanMode)
                    ColorUtility.TryParseHtmlString("#00C5FF", out col);
                else
                    ColorUtility.TryParseHtmlString("#00E07E", out col);

                gauges.color = col;
                // An unplugged scanner shows the box instead of the gauge and skips the charge
                // animation entirely.
                if (!scannerMatch.branchement)
                { box.SetActive(true); gauges.gameObject.SetActive(false); return; }
                box.SetActive(false);
                gauges.gameObject.SetActive(currentCharge > 0);
                if (scannerMatch.puissance != currentCharge)
                    if (ProgramsF.GetA_SC<PrgScanners>().IsOpen(false))
                    {
                        // Each iteration moves the charge by one and stops changing it once it
                        // reaches the target, so a charge of 10 heading toward 12 ends at 12, not
                        // 13.
                        for (int i = 0; i < 3; i++)
                        {
                            if (scannerMatch.puissance > currentCharge) currentCharge++;
                            else if (scannerMatch.puissance < currentCharge) currentCharge--;
                        }
                        OnNewChargeNewValue();
                    }
            }
        }
        public void UpdateHealthInfo()
        {
            if (scannerMatch != null && scannerMatch.id_int != 0 && scannerMatch.healthScanMode) healthPanel.UpdateHealthInfo(LyokoGuerrier.GetByCharacter(scannerMatch.id_int));
            else healthPanel.UpdateHealthInfo(null);

        }

        public void UpdateGauges(bool direct = false)
        {
            if (direct)
            {
                // Sets the charge one below the target, so a later Animerscannerpower call, made
                // while the scanners program is open, takes the final step.
                currentCharge = scannerMatch.puissance - 1;
                OnNewChargeNewValue();
            }
        }

        public static void UpdateTimersFast()
        {
            foreach (ScannerUIContainer func_1_i in liste)
                if (func_1_i != null && func_1_i.gameObject.activeInHierarchy)
                    func_1_i.Animerscannerpower();
        }

        public void OnClick()
        {
            // Clicking an already selected scanner deselects it. Otherwise, holding either Control
            // key passes false to Selectionner, and a plain click passes true.
            if (ProgramsF.GetA_SC<PrgScanners>().selectedIds.Contains(scannerMatch.id))
                ProgramsF.GetA_SC<PrgScanners>().Deselectionner(scannerMatch.id);
            else
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) ProgramsF.GetA_SC<PrgScanners>().Selectionner(scannerMatch.id, false);
            else ProgramsF.GetA_SC<PrgScanners>().Selectionner(scannerMatch.id, true);
        }
        public void Awake()
        {
            liste.Add(this);

        }

        public void Start()
        {
            healthPanel.Hide(true);

        }
    }
}
