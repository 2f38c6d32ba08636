/*
 * Runs a panel of circuit readers (LecteurCircuit) and a save-confirmation and guardian-check flow
 * for a minigame. Repair and shuffle change each occupied reader's circuit, reload it into its
 * reader one at a time, and then refresh all displays. The save flow disables the readers and
 * drives a popup on the ElectroDome reader through a coroutine, which either completes the secure
 * check or resets the popup and enables the speed-hack detector. The guardianAssured flag is
 * shared between these paths: the accept path sets it, a failed roll clears it, and the guardian
 * loop waits on it. A reclaimed antivirus adds fragments to a count, and Awake destroys this
 * object when that count is zero or below.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Translations;
using Object = UnityEngine.Object;

namespace IFSCL.RealWorld
{
    [DefaultExecutionOrder(-125001)]
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        public enum SuperCyclesProtectionKey
        {
            JEU,
            MAP,
            EPREUVES
        }
        [SerializeField, Sirenix.OdinInspector.Title("SuperCircuits references",TitleAlignment =Sirenix.OdinInspector.TitleAlignments.Centered)]
        private TextMeshProUGUI nbAntiviruses;
        [SerializeField]
        private Image circuitPanel;
        [SerializeField]
        private TextMeshProUGUI stateDisplay, selectionNbDisplay;
        [SerializeField,HideInEditorMode]
        public LecteurCircuit[] circuitsPanels;
        public CheckerCircuitsManage managePanel;

        [SerializeField, Tooltip("Wrong or old save ?")]
        private Button YesBtn, NoBtn;
        [SerializeField]
        private Material material;
        [SerializeField]
        private DataBases databases;

        [SerializeField]
        private ScCircuitConfig[] databaseSerialized;
        /// <summary>
        /// Runtime array kept apart from the serialized one; the code shown here does not read or
        /// write either of them.
        /// </summary>
        private ScCircuitConfig[] database;

        public Tween endGameTween;
        
        [SerializeField,HideInEditorMode]
        private SuperCyclesProtectionKey currentProtection;

        private void Awake()
        {
            // With no fragments left, the whole manager object is removed.
            if (HermokBillesManager.instance.hermokImageFragments <= 0) Destroy(gameObject);
        }

        #region Circuit checker
        #region External Inputs

        /// <summary>
        /// Repair all circuits
        /// </summary>
        public async void RepairAllCircuits()
        {
            // A null or empty array returns early, so UpdateCircuits is not called in that case.
            if (circuitsPanels == null || circuitsPanels.Length == 0) return;
            for (int i = 0; i < circuitsPanels.Length; i++)
            {
                LecteurCircuit pc = circuitsPanels[i];
                if (pc.currentCircuit == null) continue;
                pc.currentCircuit.RepairInstance();
                // Each SetItem is awaited before the next reader starts, so the readers reload in
                // array order and the displays refresh only after the last one finishes.
                await pc.SetItem(pc.currentCircuit);
            }
            UpdateCircuits();
        }

        /// <summary>
        /// Shuffles all circuits directions
        /// </summary>
        public async void ShuffleAllCircuits()
        {
            if (circuitsPanels == null || circuitsPanels.Length == 0) return;

            for (int i = 0; i < circuitsPanels.Length; i++)
            {
                LecteurCircuit pc = circuitsPanels[i];
                if (pc.currentCircuit == null) continue;
                // DamageInstance is applied before SetItem is called with the extra true flag, so
                // the reader loads the circuit in its damaged state.
                pc.currentCircuit.DamageInstance();
                await pc.SetItem(pc.currentCircuit, true);
            }

            UpdateCircuits();
        }
        #endregion
        private void UpdateCircuits()
        {
            if (circuitsPanels == null || circuitsPanels.Length == 0) return;
            foreach (LecteurCircuit item in circuitsPanels)
            {
                // An empty slot hides its direction, damage and circuit objects; an occupied slot
                // is redrawn from its current circuit instead.
                if (item.currentCircuit == null)
                {
                    item.directionDisplay.SetActive(false);
                    item.damagedCircuit.SetActive(false);
                    item.currentCircuitGO.SetActive(false);
                }
                else
                {
                    item.RefreshDirection(item.currentCircuit);
                    item.RefreshDamage(item.currentCircuit);
                }
            }
        }
        #endregion

        #region SecureNet
        IEnumerator ShowSavingPanel(bool saving, bool accepted = false)
        {
            // Waiting for the end of the frame lets the callers finish disabling the readers
            // before the popup is set up.
            yield return new WaitForEndOfFrame();
            int index = MinigameList.Signature.ElectroDome;
            LecteurCircuit circuitPanel = circuitsPanels[index];
            ApprentissageBase.cibleApprentissageActuel = index;

            // The true argument searches inactive children too, so the manager and popup are found
            // even while hidden.
            ApprentissageManager manager = circuitPanel.GetComponentInChildren<ApprentissageManager>(true);
            WebPopup pop = manager.GetComponentInChildren<WebPopup>(true);
            if (saving)
            {
                if (pop != null)
                {
                    // While the popup runs, the chat button and the two circuit-scroll buttons are
                    // added to the forbidden-input list. The accepted branch removes them again.
                    ClickInputProfile.instance.interdits.Add(InputManager.Instance.ChatBtn);
                    ClickInputProfile.instance.interdits.Add(manager.UpCircuitBtn);
                    ClickInputProfile.instance.interdits.Add(manager.DownCircuitBtn);
                }
                else
                {
                    Debug.LogError($"Circuit Panel[{index}] cannot get \"webpopup\" component");
                }
                manager.StartingPopup.gameObject.SetActive(false);
                manager.DefaultPanel.alpha = 1;
                manager.AlertPanel.gameObject.SetActive(false);
                pop.Amorce();
                // The coroutine is suspended until the popup deactivates itself. When saving is
                // false this whole step is skipped, and the roll happens right after the frame
                // wait.
                yield return new WaitUntil(() => !pop.isActiveAndEnabled);
            }
            // Callers passing true always succeed; otherwise a random roll gives an 80% chance of
            // success and a 20% chance of the fail branch.
            accepted = accepted || Rand.Bool(0.8f);
            if (accepted)
            {
                if (pop != null)
                {
                    ClickInputProfile.instance.interdits.Remove(InputManager.Instance.ChatBtn);
                    ClickInputProfile.instance.interdits.Remove(manager.UpCircuitBtn);
                    ClickInputProfile.instance.interdits.Remove(manager.DownCircuitBtn);
                }
                else
                {
                    Debug.LogError($"Circuit Panel[{index}] cannot get \"webpopup\" component");
                }
                manager.mouse.SetActive(false);
                manager.StartingPopup.HidePopup();
                manager.StartingPopup.gameObject.SetActive(false);
                manager.itemload = null;
                manager.currentProfile.Value.ClearItem();
                // Selection area 0 clears the item on the click profile, matching the cleared
                // itemload and profile item above.
                manager.SetSelectionArea(0); //same as SetItem(null)... As item is applied to clickprofile on selection area action in base method
                CompleteSecureCheck();
                yield break;
            }
            // Fail path: the alert is acknowledged and hidden, the popup replays, and
            // guardianAssured is cleared. Only the ElectroDome reader is re-enabled; the others
            // stay disabled.
            manager.alertManager.acknowledged = true;
            manager.alertManager.UpdateAlert();
            manager.DefaultPanel.alpha = 1;
            manager.AlertPanel.gameObject.SetActive(false);
            manager.AlertPanel.transform.SetAsFirstSibling();
            pop.Replay();
            CodeStage.AntiCheat.Detectors.SpeedHackDetector.Instance.enabled = true;
            Debug.Log("Fail");
            guardianAssured = false;
            circuitPanel.enabled = true;
            yield return null;
        }
        /// <summary>
        /// Shared flag: OnSecureAcceptSaving sets it, the fail branch of ShowSavingPanel clears it,
        /// and PerformGuardianControl waits on it.
        /// </summary>
        bool guardianAssured;
        public void OnSecureAcceptSaving()
        {
            // The flag is set before the coroutine starts, so a guardian loop already waiting is
            // released at once. Passing accepted=true skips the random roll.
            guardianAssured = true;
            foreach (LecteurCircuit item in circuitsPanels)
            {
                item.enabled = false;
            }
            StartCoroutine(ShowSavingPanel(true, true));
        }
        public void OnSecureNotSavingEnd()
        {
            foreach (LecteurCircuit item in circuitsPanels)
            {
                item.enabled = false;
            }
            // Two coroutines run here: the popup flow with a random outcome, and the guardian
            // check, which begins three seconds later.
            StartCoroutine(ShowSavingPanel(true));
            StartCoroutine(GuardiansAreChecking());
        }


        IEnumerator PerformGuardianControl()
        {
            // The flag is cleared on entry, so a true value left over from an earlier accept does
            // not end the loop at once.
            guardianAssured = false;
            int nbTries = 1;
            while (!guardianAssured)
            {
                Debug.Log("Checking Superciruit #" + nbTries);
                // Each pass starts a popup flow without the saving step, so its outcome comes
                // straight from the 80/20 roll.
                StartCoroutine(ShowSavingPanel(false));

                yield return new WaitUntil(() => guardianAssured);
                Debug.Log("Supercircuit #" + nbTries + " isn't IP_9.88.So.Perv ha(c)ked");
                yield return new WaitForSeconds(1.5f);
                // The loop runs again only if guardianAssured was cleared during the 1.5-second
                // pause after it became true.
                nbTries++;
            }
            Debug.Log("Signature SuperCIrcuits checking completed !!");
        }
        IEnumerator GuardiansAreChecking()
        {
            Debug.Log("Veryfing Circuit Signature (dot) now");
            yield return new WaitForSeconds(3);
            StartCoroutine(PerformGuardianControl());
        }
        #endregion

        public void OnReclamAntivirusUsed(GameObject target)
        {
            target.SetActive(false);
            // Random.Range with int bounds excludes the upper bound, so each use adds 1 or 2
            // fragments.
            HermokBillesManager.instance.hermokImageFragments += UnityEngine.Random.Range(1, 3);
            nbAntiviruses.text = HermokBillesManager.instance.hermokImageFragments.ToString();
            RefreshAntivirusCount();
        }
    }
}
