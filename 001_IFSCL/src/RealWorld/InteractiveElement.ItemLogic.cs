/*
 * Hands inventory items to, or clears them from, the reader component found on this GameObject or
 * one of its ancestors when the element's event fires. Every method is a private async void, so it
 * runs fire-and-forget: whoever calls it moves on while the awaited SetItem call is still pending.
 * itemEventLogic takes the item out of the inventory, passes it to a Lecteur or LecteurCircuit and
 * then resets the white overlay. The other five methods share one shape: an optional reader call
 * chosen by the interactiveEventType field, a derivateur notification when the itemRef field
 * matches one named item, then a Displayable transition, or destruction of this GameObject when
 * there is no Displayable.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Video;
using IFSCL.RealWorld.Inventory;
#pragma warning disable CS4014
namespace IFSCL.RealWorld
{
    public partial class InteractiveElement:MonoBehaviour
    {
        /// <summary>
        /// The caller cannot await this method or catch what it throws. In the listed cases it
        /// removes the item from the inventory, awaits the reader's SetItem, and only then closes
        /// or flags the reader.
        /// </summary>
        private async void itemEventLogic(InventoryItemInstance newItem)
        {
            switch (interactiveEventType)
            {
                #region Getters
                case InteractiveEventType.hatchDigicode_GetOSHit2:
                    // The item leaves the inventory before the await, so it is already gone while
                    // the reader is still taking it.
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("URL_structureFdCode" + transform.gameObject.name);
                    // Passes false as SetItem's second argument. Most cases use the one-argument
                    // form, and jumpToScript passes true.
                    await GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    // The reader is looked up again after the await instead of being cached. If no
                    // Lecteur exists here or above, the earlier SetItem call throws and nothing
                    // after the switch runs, so the white-screen reset is skipped.
                    GetComponentInParent<Lecteur>().CallClose();
                    break;
                case InteractiveEventType.fdInsertCodeProdCard_GetOOW:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("set month = " + transform.gameObject.name);
                    await GetComponentInParent<Lecteur>().SetItem(newItem);
                    GetComponentInParent<Lecteur>().CallClose();
                    break;
                case InteractiveEventType.fdDigicodeCallAelita_GetCodeAelita_24:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("aelita" + transform.gameObject.name);
                    await GetComponentInParent<Lecteur>().SetItem(newItem);
                    GetComponentInParent<Lecteur>().CallClose();
                    break;
                case InteractiveEventType.lyokoCatalogStreetLamp_RetractCostPoolToAcceptOrder_33:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("_WorldPos" + transform.gameObject.name);
                    // Uses SetItem2 and then UnitscanSetItemToFalse instead of the SetItem and
                    // CallClose pair.
                    await GetComponentInParent<Lecteur>().SetItem2(newItem);
                    GetComponentInParent<Lecteur>().UnitscanSetItemToFalse();
                    break;
                case InteractiveEventType.puzzle__DeerDream_GetPUR2_148:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("padkod2" + transform.gameObject.name);
                    await GetComponentInParent<Lecteur>().SetItem(newItem);
                    GetComponentInParent<Lecteur>().CallClose();
                    break;
                case InteractiveEventType.CoeurDListe_GetLivreCdl_81:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("GameScene" + transform.gameObject.name);
                    // No close call follows here, so this method does not close the reader in this
                    // case.
                    await GetComponentInParent<Lecteur>().SetItem(newItem);
                    break;
                case InteractiveEventType.pupitreClick:
                    InventoryManager.RemoveItem(newItem);
                    // Uses the circuit reader, not a Lecteur.
                    await this.transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem);
                    // Closes the first InteractiveElement under this transform's grandparent,
                    // which may be this element or a sibling. This needs at least two ancestor
                    // levels.
                    this.transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close();
                    break;

                #endregion

                #region RTTP White
                case InteractiveEventType.lyokoCatalogEtoileFilante_CallCostPoolToAcceptOrder_REF_gw24:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("URL_structureFdCode" + transform.gameObject.name);
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem);
                    // Once the reader holds the item, it gets UnitscanSetItemTruePillar instead of
                    // CallClose.
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().UnitscanSetItemTruePillar();
                    break;
                #endregion

                case InteractiveEventType.eventResults:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("" + transform.gameObject.name);
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem);
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CallClose();
                    break;
                case InteractiveEventType.jumpToScript:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("" + transform.gameObject.name);
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem, true);
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CallClose();
                    break;
                case InteractiveEventType.openHatchScript:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("set month = " + transform.gameObject.name);
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem);
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().UnitscanSetItemTruePillar();
                    break;
                case InteractiveEventType.evTakeItem:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("aelita" + transform.gameObject.name);
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem);
                    break;
                // Unlisted event types keep the item in the inventory and hand nothing to a
                // reader. Only the log line and the cleanup below run.
                default:
                    DebugLogList.LogInteractive("GameScene" + transform.gameObject.name);
                    break;
            }
            // The cleanup waits for the chosen case's await, so the white overlay stays active
            // until the reader has finished taking the item.
            is_WhiteActive = false;
            whiteScreen.SetActive(is_WhiteActive);
            // A null or empty textName skips LocalLanguageManagerApply. Any other value is passed
            // to it.
            if (textName != "" && textName != null)
            {
                LocalLanguageManagerApply(textName);
            }
            is_WhiteActive = false;
        }

        /// <summary>
        /// The item comes from the newItem field, because this method takes no parameter. The mcp
        /// check after the switch runs for every event type, including ones the switch does not
        /// list.
        /// </summary>
        private async void itemKeepingLogic()
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.doActivitySet:
                    await this.transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem);
                    break;
                case InteractiveEventType.keepItemAndClose:
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem);
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CallClose();
                    break;
            }
            // Evaluated only after any reader await has completed, so the derivateur callback
            // fires after the item has been placed.
            if (itemRef == InventoryItem.GetByName("mcp"))
            {
                SupercalculateurLocManager.instance.scDerivateur.OnHiveOpenOnMainframe();
            }
            // When there is no Displayable, the object is destroyed instead. Unity carries out
            // Destroy at the end of the current frame, not right away.
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().Display();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// Calls SetItem with no argument, then hides the element. It has the same
        /// notify-then-show-or-destroy ending as itemKeepingLogic, with Hide as the transition.
        /// </summary>
        private async void itemDeletingLogic()
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.evOpenInventory_Chip:
                    await this.transform.GetComponentInParent<LecteurCircuit>().SetItem();
                    break;
                case InteractiveEventType.mainframeCables:
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem();
                    break;
            }
            // GetByName runs on every call, and its result is compared with the itemRef field.
            if (itemRef == InventoryItem.GetByName("lyokog"))
            {
                SupercalculateurLocManager.instance.scDerivateur.OnMemoryInstalled();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().Hide();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// Empties the matching reader, then plays Displayable.Withdraw, or destroys the object
        /// when there is no Displayable.
        /// </summary>
        private async void itemRetractingLogic()
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.removeINTERACTIVITY:
                    await this.transform.GetComponentInParent<LecteurCircuit>().SetItem();
                    break;
                case InteractiveEventType.unlockSelectedArea_drawItemBack_incrementCounterOfUnlockedMines_TestForCounterIfExists_Simulation_:
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem();
                    break;
            }
            // Checked for every event type, whether or not a reader call was made.
            if (itemRef == InventoryItem.GetByName("Shuffle Options"))
            {
                SupercalculateurLocManager.instance.scDerivateur. InitArriveFrequencyWaveGraph();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().Withdraw();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// Empties the reader, then plays CallDisplayBack on the Displayable. For EA2 the Lecteur
        /// is also closed once SetItem completes.
        /// </summary>
        private async void itemGetingBackLogic()
        {
            switch (interactiveEventType)
            {
                // doActivitySet also appears in itemKeepingLogic, which passes newItem. Here
                // SetItem is called with no argument, so the method the caller picks decides
                // whether the circuit reader receives the item or is emptied.
                case InteractiveEventType.doActivitySet:
                    await this.transform.GetComponentInParent<LecteurCircuit>().SetItem();
                    break;

                case InteractiveEventType.EA2:
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem();
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CallClose();
                    break;
            }
            // Compared only after the reader await, so OnUnitscanOpen follows any SetItem and
            // CallClose above.
            if (itemRef == InventoryItem.GetByName("butcherbird"))
            {
                SupercalculateurLocManager.instance.scDerivateur.OnUnitscanOpen();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().CallDisplayBack();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        /// <summary>
        /// Fast counterpart of itemGetingBackLogic: only preTriggerDoorLift touches a reader, and
        /// the element reappears through DisplayFast.
        /// </summary>
        private async void itemSpeedGetingBackLogic()
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.preTriggerDoorLift:
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem();
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CallClose();
                    break;
            }
            // Runs whether or not the switch matched, so a matching item alone triggers
            // OnLiftOpen.
            if (itemRef == InventoryItem.GetByName("virt"))
            {
                SupercalculateurLocManager.instance.scDerivateur.OnLiftOpen();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().DisplayFast();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        /// <summary>
        /// Fast retract: empties the matching reader, then hides the element with the same Hide
        /// call that itemDeletingLogic uses.
        /// </summary>
        private async void itemSpeedRetractingLogic()
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.panelCode2:
                    await this.transform.GetComponentInParent<LecteurCircuit>().SetItem();
                    break;

                // For this event type the Lecteur is emptied first and then closed. The close
                // waits for SetItem to finish.
                case InteractiveEventType.holopanel_lockCrdZ:
                    await this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem();
                    this.transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CallClose();
                    break;
            }
            // Runs regardless of which case matched, including when none did.
            if (itemRef == InventoryItem.GetByName("Physics.Interpolation"))
            {
                SupercalculateurLocManager.instance.scDerivateur.OnHeadsetTaken();
            }
            if (GetComponent<Displayable>() != null)
            {
                GetComponent<Displayable>().Hide();
            }
            else
            {
                // Reached only when no Displayable is attached, so the element is removed instead
                // of hidden.
                Destroy(this.gameObject);
            }
        }
    }
}
#pragma warning restore CS4014
