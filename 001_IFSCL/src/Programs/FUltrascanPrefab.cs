/*
 * Drives an ultrascan panel: it zeroes the ID, coordinate and sector texts, hides every tower icon
 * while the panel opens, and once opening finishes runs a coroutine that re-reads the scanned
 * tower once a second. Each pass fills the icon slots from that tower's sector and highlights the
 * scanned tower. It then sets the counter-attack box, fill colour, tower view and XANA logo
 * according to whether that tower is activated by XANA. Polling starts only in OnOpenFinished and
 * stops in OnCloseFinished.
 */
using UnityEngine;
using CodeStage;
using IFSCL.AbstractWorld;
using System.Collections;
using TMPro;
using IFSCL.VirtualWorld;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FUltrascanPrefab : FContentPrefab
    {
        public TextMeshProUGUI sectorWorldTXT, crdxTXT, crdyTXT, idUnivTXT;
        public PrgUltrascan actionLink;
        public UltrascanTower[] towers;

        public GameObject counterAttackBox;
        public Image counterFill;
        public Color counterRed;
        public Color counterGreen;

        public GameObject pvTour, xanaLogo;

        /// <summary>
        /// Sector shown on the previous pass. It is compared each pass so the appear animation
        /// plays only when the scanned sector changes.
        /// </summary>
        private Territoire latestTerritoire;
        /// <summary>
        /// True only on the pass where latestTerritoire was just replaced.
        /// </summary>
        private bool sectorChanged;
        private Coroutine updateRoutine;

        private void Awake()
        {
            SetIdTXT(0);
            SetCrdTXT(0, 0);
            SetWorldTXT(0, 0, 0);
        }

        public void OnTowerSwitch()
        {
            SetIdTXT(0);
            SetCrdTXT(0, 0);
            SetWorldTXT(0, 0, 0);
        }

        public void SetIdTXT(int _x)
        {
            // For example, 7 gives "ID: 07, ".
            idUnivTXT.text = string.Format("ID: {0:00}, ", _x);
        }

        public void SetCrdTXT(int _x, int _z)
        {
            // Pads to four digits in fixed-width spacing, so 42 shows as "0042".
            crdxTXT.text = string.Format("<mspace=.65em>{0:0000}</mspace>", _x);
            crdyTXT.text = string.Format("<mspace=.65em>{0:0000}</mspace>", _z);
        }

        public void SetWorldTXT(int a, int b, int c)
        {
            // Arguments 1, 2 and 3 give "1:02:03", with the last field drawn at 80% size.
            sectorWorldTXT.text = string.Format("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>", a, b, c);
        }

        public void OnOpenStarted()
        {
            pvTour.SetActive(false);
            counterAttackBox.SetActive(false);
            counterFill.enabled = false;
            xanaLogo.SetActive(false);

            foreach (UltrascanTower t in towers)
            {
                t.SetSelectionOutlineVisible(false);
                t.gameObject.SetActive(false);
            }
        }

        public void OnOpenFinished()
        {
            // Stopping any earlier routine keeps only one polling loop running if opening finishes
            // twice.
            if (updateRoutine != null) StopCoroutine(updateRoutine);
            updateRoutine = StartCoroutine(UpdateTowers());
        }

        public IEnumerator UpdateTowers()
        {
            // Checks activeSelf, so the loop ends once this object itself is deactivated, and only
            // at the start of a pass.
            while (gameObject.activeSelf)
            {
                if (actionLink.GetScannedTower(true) != null && latestTerritoire != actionLink.GetScannedTower(false).territoire)
                {
                    latestTerritoire = actionLink.GetScannedTower(false).territoire;
                    sectorChanged = true;
                } else {
                    sectorChanged = false;
                }

                int i = 0;

                foreach (UltrascanTower u in towers)
                {
                    // Slot i shows the sector's i-th tower. With 3 towers and 5 slots, slots 3 and
                    // 4 are hidden.
                    if (actionLink.GetScannedTower(true) != null && latestTerritoire.towerList.Count > i)
                    {
                        u.SetCamp(latestTerritoire.towerList[i].energyProfile.GetCampDominant(), string.Format("{0:00}", latestTerritoire.towerList[i].GetDisplayableID_perSector_INT()));
                        u.SetSelectionOutlineVisible(actionLink.GetScannedTower(false) == latestTerritoire.towerList[i]);
                        u.gameObject.SetActive(true);
                        if (sectorChanged) u.PlayAppear();

                        // The short wait after each shown icon makes the icons appear one after
                        // another. Hidden slots don't wait.
                        yield return new WaitForSeconds(0.1f);
                    }
                    else
                    {
                        u.SetSelectionOutlineVisible(false);
                        counterAttackBox.SetActive(false);
                        u.gameObject.SetActive(false);
                    }

                    i++;
                }

                if (actionLink.GetScannedTower(true) == null)
                {
                    // Passing null clears the 3D sector status when nothing is scanned.
                    Ultrascan3D.instance.UpdateSectorStatus(null);
                    counterAttackBox.SetActive(false);
                    counterFill.enabled = false;
                    pvTour.SetActive(false);
                    xanaLogo.SetActive(false);
                }
                else
                {
                    xanaLogo.SetActive(true);
                    Ultrascan3D.instance.UpdateSectorStatus(actionLink.GetScannedTower(false).territoire);
                    // A XANA-activated tower gets a red fill and the counter-attack box. Otherwise
                    // the fill is green and the logo enabled just above is hidden again.
                    if (actionLink.GetScannedTower(false).IsActivatedBy(Camp.XANA))
                    {
                        counterAttackBox.SetActive(true);
                        xanaLogo.SetActive(true);
                        counterFill.color = counterRed;
                        counterFill.enabled = true;
                        pvTour.SetActive(true);
                    }
                    else
                    {
                        counterAttackBox.SetActive(false);
                        xanaLogo.SetActive(false);
                        counterFill.color = counterGreen;
                        counterFill.enabled = true;
                        pvTour.SetActive(true);
                    }
                }

                // Sets the refresh rate of the whole panel to one pass per second, plus the icon
                // delays.
                yield return new WaitForSeconds(1f);
            }
        }

        public void CallLocateButton()
        {
            actionLink.LocateScannedTower_OnVmap();
        }

        public void OnCloseFinished()
        {
            if (updateRoutine != null)
            {
                StopCoroutine(updateRoutine);
                // Clearing the handle lets a later OnOpenFinished start fresh without stopping a
                // finished routine.
                updateRoutine = null;
            }
        }
    }
}
