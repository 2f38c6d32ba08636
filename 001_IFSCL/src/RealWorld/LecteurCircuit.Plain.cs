using UnityEngine;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Plain fields and element callbacks of the supercomputer's circuit reader; SetItem is in
    /// LecteurCircuit.SetItem.cs. LecteurCircuit.cs (another version whose handlers override hooks the
    /// base class has not) stays out of the build.
    /// </summary>
    public partial class LecteurCircuit : InteractiveElementLink
    {
        /// <summary>Circuit currently inside this reader.</summary>
        public InventoryItemInstance currentCircuit;

        /// <summary>Container the circuit model is spawned into.</summary>
        public GameObject circuitContainer;

        /// <summary>Zone used to pick a circuit to insert, hidden while a circuit is shown.</summary>
        public GameObject selectItemInteractZone;

        /// <summary>Interactive element of the switch that opens and closes this reader.</summary>
        public InteractiveElement switchInteractor;

        /// <summary>The circuit can only be taken while the reader is open.</summary>
        public override void OnOpenDone()
        {
            base.OnOpenDone();
            SetCircuitColliderEnabled(true);
        }

        public override void OnCloseStarted()
        {
            base.OnCloseStarted();
            SetCircuitColliderEnabled(false);
        }

        private void SetCircuitColliderEnabled(bool enabled)
        {
            if (currentCircuit == null || circuitContainer == null)
            {
                return;
            }
            BoxCollider box = circuitContainer.GetComponentInChildren<BoxCollider>(true);
            if (box != null)
            {
                box.enabled = enabled;
            }
        }

        /// <summary>Closes an open switch, then stops it reacting; the animator shows the lock.</summary>
        public void Lock()
        {
            if (switchInteractor.openCloseStatus == OpenCloseStatus.Open)
            {
                switchInteractor.Close(false);
            }
            switchInteractor.hasSwitchAction = false;
            if (switchInteractor.overrideAnimator != null)
            {
                switchInteractor.overrideAnimator.SetBool("Lock", true);
            }
        }

        /// <summary>Lets the switch react again; it does not reopen it.</summary>
        public void Unlock()
        {
            switchInteractor.hasSwitchAction = true;
            if (switchInteractor.overrideAnimator != null)
            {
                switchInteractor.overrideAnimator.SetBool("Lock", false);
            }
        }

        /// <summary>Animation events of the reader, forwarded to its switch before the manager re-reads the circuits.</summary>
        public void AnmOnOpenCompleted()
        {
            switchInteractor.AnmOnOpenCompleted();
            SupercCircuitsManager.Instance.UpdateCircuits();
        }

        public void AnmOnCloseCompleted()
        {
            switchInteractor.AnmOnCloseCompleted();
            SupercCircuitsManager.Instance.UpdateCircuits();
        }
    }
}
