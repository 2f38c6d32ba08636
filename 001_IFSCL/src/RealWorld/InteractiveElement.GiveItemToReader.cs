/*
 * Moves a chosen inventory item into the reader device above this element, choosing the reader
 * type and follow-up from the element's event type. The item leaves the inventory before the
 * reader's SetItem is awaited, and the circuit, chip and CD cases then close something.
 */
using System;
using System.Runtime.CompilerServices;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Being async void, callers cannot await this and it returns before SetItem finishes.
        /// </summary>
        private async void GiveItemToReader(InventoryItemInstance newItem)
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.evOpenInventory_Circuit:
                    // Removal comes before the await, so the item is already gone from the
                    // inventory while the reader takes it.
                    InventoryManager.RemoveItem(newItem);
                    await transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem, false);
                    // Closes the first InteractiveElement under the grandparent, which may be a
                    // sibling element rather than this one.
                    transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close(false);
                    break;

                case InteractiveEventType.evOpenInventory_Chip:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("this " + transform.gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    transform.GetComponentInParent<Lecteur>().CallClose();
                    break;

                case InteractiveEventType.evOpenInventory_Cd:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("this " + transform.gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    transform.GetComponentInParent<Lecteur>().CallClose();
                    break;

                case InteractiveEventType.evOpenInventory_Fd:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("this " + transform.gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    // Unlike the chip and CD cases, the Fd case leaves the reader open.
                    break;

                case InteractiveEventType.evOpenInventory_Book:
                    // Only logs, so the item stays in the inventory.
                    DebugLogList.LogInteractive("this " + transform.gameObject.name);
                    break;
            }
        }
    }
}
