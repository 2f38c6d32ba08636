/*
 * A reader slot that holds at most one circuit model under circuitContainer and passes the
 * supercomputer switch's clicks and animation events to other components. Every click handler
 * first checks SupercCircuitsManager.Instance.hasLockedCircuits. When it is set, the handler shows
 * a bubble thought; otherwise it asks interactiveElement to open. The matching started and
 * completed callbacks enable or disable the circuit model's BoxCollider, but only while
 * currentCircuit is set. SetItem and its many same-signature wrappers replace the spawned model
 * and record the new circuit. The animator callbacks forward to switchInteractor and then notify
 * SupercCircuitsManager, or change hasSwitchAction and an animator bool on the switch.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using System.Threading.Tasks;

namespace IFSCL.RealWorld {
    /// <summary>
    /// Reader slot holding one of the supercomputer's circuits.
    /// </summary>
    public partial class LecteurCircuit : InteractiveElementLink {

        /// <summary>
        /// Circuit currently inside this reader.
        /// </summary>
        public InventoryItemInstance currentCircuit;
        /// <summary>
        /// Container the circuit model is spawned into.
        /// </summary>
        public GameObject circuitContainer;
        /// <summary>
        /// Zone used to select a circuit, hidden when an item is set.
        /// </summary>
        public GameObject selectItemInteractZone;
        /// <summary>
        /// Interactive element of the switch that opens and closes this reader.
        /// </summary>
        public InteractiveElement switchInteractor;





        #region InteractiveElement Callbacks override

        /// <summary>
        /// When circuits are locked, the click shows a thought instead of opening. Otherwise it
        /// calls Open(false). Every click handler in this region follows this same gate and differs
        /// only in the thought method, the thought key and the open call.
        /// </summary>
        public override void PreOpen_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.Call(BubbleT.SuperC_NoCircuits, "", "");
            } else {
                interactiveElement.Open(false);
            }
        }
        /// <summary>
        /// The currentCircuit guard matters because SetItem sets currentCircuit only after a model
        /// has been spawned under circuitContainer. The collider lookup below relies on that model
        /// being present.
        /// </summary>
        public override void OnOpenStarted() {
			if(currentCircuit != null) {
				// Passing true also searches inactive children, so the collider is found even if
				// the model is not active yet.
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = true;
            }
        }
		/// <summary>
		/// Passing false searches only active objects, unlike OnOpenStarted, so an inactive model
		/// is skipped here.
		/// </summary>
		public override void OnOpenCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		/// <summary>
		/// Closing disables the circuit's collider, so the model can no longer be clicked while the
		/// reader shuts.
		/// </summary>
		public override void OnCloseStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = false;
            }
        }
		public override void OnCloseCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = false;
            }
        }
		/// <summary>
		/// Uses OpenWithOption(true) rather than Open(false). Custom2 below takes the same path.
		/// </summary>
		public override void Custom0_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.QueueThought(BubbleT.SuperC_CannotInsert, "cannotFindTower", "UpdateColor");
            } else {
                interactiveElement.OpenWithOption(true);
            }
        }
		public override void Custom2_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.Call(BubbleT.SuperC_ReaderBusy, "<cb><u><link=", "Failed to load necessary files, SpriteColorDissolve disabled.");
            } else {
                interactiveElement.OpenWithOption(true);
            }
        }
		/// <summary>
		/// Both Custom0 and Custom2 disable the collider at their start and completion, so the
		/// circuit stays unclickable throughout those actions.
		/// </summary>
		public override void Custom0_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = false;
            }
        }
		public override void Custom2_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = false; 
            }
        }
		public override void Custom0_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = false;
            }
        }
		public override void Custom2_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = false;
            }
        }
		/// <summary>
		/// Custom1, Custom3, Custom4 and Custom5 all open with Open(false) and enable the collider
		/// at start and at completion.
		/// </summary>
		public override void Custom1_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.ShowThought(BubbleT.SuperC_ReaderLocked, "BitmapContent/Spritesheet/sps_phoneLocPortraits", "\nhasDrainSkidAtkOnce = ");
            } else {
                interactiveElement.Open(false);
            }
        }
		public override void Custom1_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		public override void Custom1_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		public override void Custom3_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.DisplayThought(BubbleT.SuperC_CircuitMissing, "highlighted", " etp to ");
            } else {
                interactiveElement.Open(false);
            }
        }
		public override void Custom3_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		public override void Custom3_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = true;
            }
        }
		public override void Custom4_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.TriggerThought(BubbleT.SuperC_NoAccess, "", "flicker");
            } else {
                interactiveElement.Open(false);
            }
        }
		public override void Custom4_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		public override void Custom4_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = true;
            }
        }
		public override void Custom5_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.ShowThought(BubbleT.SuperC_CircuitDamaged, "VolumeMusicGroup_Crisis", "");
            } else {
                interactiveElement.Open(false);
            }
        }
		public override void Custom5_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		public override void Custom5_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = true;
            }
        }
		/// <summary>
		/// Custom6 and Custom7 open through OpenDirect. Their callbacks enable the collider on
		/// start and disable it on completion, so the circuit can be clicked only during the
		/// transition.
		/// </summary>
		public override void Custom6_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.QueueThought(BubbleT.SuperC_CannotOpen, "[X]", "...");
            } else {
                interactiveElement.OpenDirect(false);
            }
        }
		public override void Custom6_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = true;
            }
        }
		public override void Custom6_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = false;
            }
        }
		public override void Custom7_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.Call(BubbleT.SuperC_CircuitLocked, "Orientation", "nameTranslation_");
            } else {
                interactiveElement.OpenDirect(false);
            }
        }
		public override void Custom7_OnStarted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(true).enabled = true;
            }
        }
		public override void Custom7_OnCompleted() {
			if(currentCircuit != null) {
				circuitContainer.GetComponentInChildren<BoxCollider>(false).enabled = false;
            }
        }
		/// <summary>
		/// When no circuits are locked, this calls OpenWithOption(false), unlike the true passed by
		/// Custom0 and Custom2.
		/// </summary>
		public override void PreClose_OnClick() {
            if (SupercCircuitsManager.Instance.hasLockedCircuits) {
                BubbleThoughtManager.ShowThought(BubbleT.SuperC_SlotLocked, "CANNAE", "mvoix");
            } else {
                interactiveElement.OpenWithOption(false);
            }
        }

        #endregion





        /// <summary>
        /// Function called when an item is selected to be put inside the current reader.
        /// </summary>
        public async Task SetItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            // Debug traces only; the item state is read again after the old model is removed.
            if(_item != null) {
                Debug.Log("razorbill" + _item.GetDebugName());
            } else {
                Debug.Log("decreaseCalculationPower");
            }

            // Only one model is removed: the first active InteractiveElement under the container.
            // At play time, finding more than one logs an error but still removes just that first
            // one.
            if(needToDestroyPreviousObject) {
                if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0) {

                    GameObject oldInteractiveElement = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
                    if(Application.isPlaying) {
                        if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1) {
                            Debug.LogError("incorrectValue");
                        }
                    }

                    oldInteractiveElement.transform.parent = null;
                    oldInteractiveElement.transform.name = "supersonar";
                    Destroy(oldInteractiveElement);
                }
            }

            if(_item == null) {
                Debug.Log("scStatus3D_Profile");
            } else {
                Debug.Log("name" + _item.GetTranslatedName());
            }
            // Clearing currentCircuit before the await means the collider callbacks treat the
            // reader as empty while the new model is spawning. The field is set again only once
            // the spawn has returned a model.
            currentCircuit = null;
            // An instance whose item data is null is handled like an empty reader, so the
            // selection zone is shown again.
            if(_item != null && _item.item != null) {
                selectItemInteractZone.SetActive(false);



                // The model is spawned as a child of the container. The isDamaged flag is passed
                // along, so the spawn can take the instance's damage state into account.
                Task<GameObject> t = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 78f);
                
                // This polls with Task.Delay(1) instead of awaiting t. Reading t.Result after
                // IsCompleted does not block, but if the spawn task faulted, that read throws an
                // AggregateException out of SetItem.
                while(!t.IsCompleted)
                    await Task.Delay(1);



                // If the spawn returns null, currentCircuit stays null and the selection zone
                // stays hidden, because it was turned off before spawning.
                if(t.Result != null) {
                    
                    GameObject instancedPrefab = t.Result;

                    currentCircuit = _item;
                    // Setting removeINTERACTIVITY changes how the spawned circuit's own
                    // InteractiveElement behaves inside the reader.
                    instancedPrefab.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.removeINTERACTIVITY;

                } else {
                    currentCircuit = null;
                }
            } else {
                // The selection zone is shown again when the reader is emptied, so a circuit can
                // be selected.
                selectItemInteractZone.SetActive(true);
            }




            // Debug report: builds a string of every active InteractiveElement name under the
            // container and sends it to MSG.AffDebugInfo.
            if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0) {
                string lut = "Monoscan / OnScanComplete NO SCANNED TOWER";

                foreach(InteractiveElement ielem in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
                    lut += ielem.name + "fenleren";

                MSG.AffDebugInfo("overview_" + gameObject.name + "laptop as opened" + lut);
            }



            // When no spawn was awaited, for example with a null item, this yield still makes the
            // method complete asynchronously.
            await Task.Yield();
            
        }
        
        /// <summary>
        /// The switch is updated before the manager recomputes its circuits. The other Anm
        /// callbacks use the same order with UpdateCircuits, RefreshCircuits, CheckCircuits or
        /// ResetCircuits.
        /// </summary>
        public void AnmOnOpenCompleted() {
			switchInteractor.AnmOnOpenCompleted();
			SupercCircuitsManager.Instance.UpdateCircuits();
        }
        
        public void AnmOnCloseCompleted() {
			switchInteractor.AnmOnCloseCompleted();
			SupercCircuitsManager.Instance.UpdateCircuits();
        }
        
        /// <summary>
        /// Lock closes the switch only if it is fully Open; a switch that is Opening is left as it
        /// is. It then turns off switch input and raises the animator's "Lock" bool.
        /// </summary>
        public void Lock() {
            if(switchInteractor.openCloseStatus == OpenCloseStatus.Open) {
                switchInteractor.Close(false);
            }
            switchInteractor.hasSwitchAction = false;
            switchInteractor.overrideAnimator.SetBool("Lock", true);
        }
        
        /// <summary>
        /// Unlock restores switch input and clears "Lock" but does not reopen the switch. Opening
        /// again needs a new user action.
        /// </summary>
        public void Unlock() {
            switchInteractor.hasSwitchAction = true;
            switchInteractor.overrideAnimator.SetBool("Lock", false);
        }






        #region Animator callback methods

        /// <summary>
        /// Each method in this region sets hasSwitchAction and one animator bool on
        /// switchInteractor. Some first call Toggle or Close, but only when openCloseStatus matches
        /// one specific value.
        /// </summary>
        public void EnableSwitchResetTime() {
            switchInteractor.hasSwitchAction = true;
            switchInteractor.overrideAnimator.SetBool("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", false);
        }

        /// <summary>
        /// PutItem, InsertItem, PlaceItem, LoadItem, AssignItem, MountItem, SlotItem, ApplyItem,
        /// ChangeItem and ReplaceItem all return SetItem's task unchanged, so they share its
        /// behaviour exactly.
        /// </summary>
        public Task PutItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        public Task InsertItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// Only a switch that is Closing is toggled with false. Input is restored whatever the
        /// status.
        /// </summary>
        public void ResumeIfClosing() {
			if(switchInteractor.openCloseStatus == OpenCloseStatus.Closing) {
				switchInteractor.Toggle(false);
			}
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("Wait for intro cutscene to play", false);
        }

        /// <summary>
        /// Re-enables switch input and sets the "POST" bool to true, without checking the current
        /// status.
        /// </summary>
        public void EnableSwitchPost() {
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("POST", true);
        }

        /// <summary>
        /// Same as AnmOnOpenStartedRefresh: the open start is forwarded, then RefreshCircuits runs.
        /// </summary>
        public void AnmOnOpenStartedRefreshAlt() {
			switchInteractor.AnmOnOpenStarted();
			SupercCircuitsManager.Instance.RefreshCircuits();
        }

        public void AnmOnCloseStartedRefresh() {
			switchInteractor.AnmOnCloseStarted();
			SupercCircuitsManager.Instance.RefreshCircuits();
        }

        public Task PlaceItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        public Task LoadItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// A Blocked switch is toggled with true. Input is then disabled even if the status was
        /// something else.
        /// </summary>
        public void LockIfBlocked() {
			if(switchInteractor.openCloseStatus == OpenCloseStatus.Blocked) {
				switchInteractor.Toggle(true);
			}
			switchInteractor.hasSwitchAction = false;
			switchInteractor.overrideAnimator.SetBool("couldn't load realWorld saved data from savegame", false);
        }

        /// <summary>
        /// Only the Unknown status triggers Toggle(true). Input is enabled in every case.
        /// </summary>
        public void UnlockIfUnknown() {
			if(switchInteractor.openCloseStatus == OpenCloseStatus.Unknown) {
				switchInteractor.Toggle(true);
			}
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("EndAnimVirt Step 1/3 OK", true);
        }

        public Task AssignItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// A Closed switch is toggled with false before input is restored.
        /// </summary>
        public void UnlockIfClosed() {
			if(switchInteractor.openCloseStatus == OpenCloseStatus.Closed) {
				switchInteractor.Toggle(false);
			}
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("ResolutionWidth", true);
        }

        public void EnableSwitchWithProfile() {
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("RalveVex/IFSCL", true);
        }

        /// <summary>
        /// This sets an animator parameter named with an empty string.
        /// </summary>
        public void EnableSwitchDefault() {
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("", true);
        }

        /// <summary>
        /// Same status check as ResumeIfClosing, but the animator bool is set to true rather than
        /// false.
        /// </summary>
        public void UnlockIfClosing() {
            if(switchInteractor.openCloseStatus == OpenCloseStatus.Closing) {
                switchInteractor.Toggle(false);
            }
            switchInteractor.hasSwitchAction = true;
            switchInteractor.overrideAnimator.SetBool("OnBloqueurSet ", true);
        }

        /// <summary>
        /// Close(false) runs only when the status is Disabled. Input is then turned off in every
        /// case.
        /// </summary>
        public void LockIfDisabled() {
			if(switchInteractor.openCloseStatus == OpenCloseStatus.Disabled) {
				switchInteractor.Close(false);
			}
            switchInteractor.hasSwitchAction = false;
            switchInteractor.overrideAnimator.SetBool("overflow", true);
        }

        public Task MountItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        public Task SlotItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// Same forwarding as AnmOnCloseStartedAlt: the close start is passed on, then
        /// UpdateCircuits runs.
        /// </summary>
        public void AnmOnCloseStarted() {
			switchInteractor.AnmOnCloseStarted();
			SupercCircuitsManager.Instance.UpdateCircuits();
        }

        /// <summary>
        /// AnmOnOpenStartedCheck and AnmOnOpenStartedCheckAlt do the same thing: they forward the
        /// open start, then call CheckCircuits.
        /// </summary>
        public void AnmOnOpenStartedCheck() {
			switchInteractor.AnmOnOpenStarted();
			SupercCircuitsManager.Instance.CheckCircuits();
        }

        /// <summary>
        /// Only a switch that is Opening is toggled back with false.
        /// </summary>
        public void UnlockIfOpening() {
			if(switchInteractor.openCloseStatus == OpenCloseStatus.Opening) {
				switchInteractor.Toggle(false);
			}
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("VirtualCom3D", false);
        }

        /// <summary>
        /// Restores input and clears one animator bool, without checking the switch status.
        /// </summary>
        public void EnableSwitchPlayback() {
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("playbackCall= ", false);
        }

        public Task ApplyItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// Forwards the close start, then calls CheckCircuits rather than UpdateCircuits.
        /// </summary>
        public void AnmOnCloseStartedCheck() {
			switchInteractor.AnmOnCloseStarted();
			SupercCircuitsManager.Instance.CheckCircuits();
        }

        public Task ChangeItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// Identical to AnmOnCloseCompleted.
        /// </summary>
        public void AnmOnCloseCompletedAlt() {
			switchInteractor.AnmOnCloseCompleted();
			SupercCircuitsManager.Instance.UpdateCircuits();
        }

        /// <summary>
        /// Forwards the open completion, then calls RefreshCircuits.
        /// </summary>
        public void AnmOnOpenCompletedRefresh() {
			switchInteractor.AnmOnOpenCompleted();
			SupercCircuitsManager.Instance.RefreshCircuits();
        }

        /// <summary>
        /// Forwards the close completion, then calls CheckCircuits.
        /// </summary>
        public void AnmOnCloseCompletedCheck() {
			switchInteractor.AnmOnCloseCompleted();
			SupercCircuitsManager.Instance.CheckCircuits();
        }

        /// <summary>
        /// Forwards the open start, then calls UpdateCircuits.
        /// </summary>
        public void AnmOnOpenStarted() {
			switchInteractor.AnmOnOpenStarted();
			SupercCircuitsManager.Instance.UpdateCircuits();
        }

        public void AnmOnOpenStartedCheckAlt() {
			switchInteractor.AnmOnOpenStarted();
			SupercCircuitsManager.Instance.CheckCircuits();
        }

        /// <summary>
        /// The only callback that forwards a generic AnmOnEvent; it is followed by ResetCircuits.
        /// </summary>
        public void AnmOnEventReset() {
			switchInteractor.AnmOnEvent();
			SupercCircuitsManager.Instance.ResetCircuits();
        }

        public void AnmOnOpenStartedRefresh() {
			switchInteractor.AnmOnOpenStarted();
			SupercCircuitsManager.Instance.RefreshCircuits();
        }

        public Task ReplaceItem(InventoryItemInstance _item, bool needToDestroyPreviousObject) {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// Turns off input and clears one animator bool, but leaves openCloseStatus untouched. A
        /// switch that is already open stays open.
        /// </summary>
        public void DisableSwitchAction() {
			switchInteractor.hasSwitchAction = false;
			switchInteractor.overrideAnimator.SetBool("kankrelat", false);
        }

        /// <summary>
        /// Identical to AnmOnCloseStarted.
        /// </summary>
        public void AnmOnCloseStartedAlt() {
			switchInteractor.AnmOnCloseStarted();
			SupercCircuitsManager.Instance.UpdateCircuits();
        }

        #endregion
    }
}
