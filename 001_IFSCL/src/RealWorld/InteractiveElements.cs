/*
 * Part of InteractiveElement that handles a click-flag timer and items handed to the element.
 * OnItemGiven branches on interactiveEventType. Most branches take the item out of the inventory,
 * pass it to a reader component found among the parents, and sometimes close something once that
 * hand-off finishes.
 */
using System.Collections;
using System.Collections.Generic;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Coroutine that sets hasClickedRecently_ToOpenClose for one second and then clears it, as
        /// RecentClickErasure does.
        /// </summary>
        private IEnumerator WaitThenMarkClickedRecently()
        {
            hasClickedRecently_ToOpenClose = true;
            // The delay is in scaled game time, so pausing via Time.timeScale also holds back the
            // clearing.
            yield return new WaitForSeconds(1f);
            hasClickedRecently_ToOpenClose = false;
        }

        /// <summary>
        /// Because this is async void, callers get control back at the first await and cannot wait
        /// for the hand-off or observe its errors. Event types without a case do nothing.
        /// </summary>
        public async void OnItemGiven(InventoryItemInstance newItem)
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.evDerivatorPutHeadset:
                    // The item leaves the inventory before SetItem runs, so it is already gone
                    // while the reader is still taking it.
                    InventoryManager.RemoveItem(newItem);
                    await transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem, false);
                    // Runs only after SetItem completes. It closes the first InteractiveElement
                    // found from the grandparent downward, which checks the grandparent itself
                    // first.
                    transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close(true);
                    break;

                case InteractiveEventType.doorNotDisturbHer:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("carthage" + transform.gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    // Unlike the Usb branch, this closes the reader once the item is set.
                    transform.GetComponentInParent<Lecteur>().CallClose();
                    break;

                case InteractiveEventType.evOpenInventory_Fd:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("rebootInProgress" + transform.gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    transform.GetComponentInParent<Lecteur>().CallClose();
                    break;

                case InteractiveEventType.evOpenInventory_Usb:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("exe" + transform.gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    break;

                case InteractiveEventType.removeINTERACTIVITY:
                    // No item is removed here; the branch only logs.
                    DebugLogList.LogInteractive("tmap" + transform.gameObject.name);
                    break;
            }
        }
    }
}
