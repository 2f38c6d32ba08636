/*
 * Takes an item picked from the inventory and hands it to the reader component above this element,
 * choosing the handling by this element's event type. Each inserting case removes the item from
 * the inventory before awaiting the reader's insert or play call.
 */
using UnityEngine;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Being async void, callers cannot await it, and exceptions from the awaited reader calls
        /// do not reach the caller.
        /// </summary>
        private async void InsertItemIntoReader(InventoryItemInstance newItem) {
            switch (interactiveEventType)
            {
                case InteractiveEventType.evInsertCircuit:
                    InventoryManager.RemoveItem(newItem);
                    await transform.GetComponentInParent<LecteurCircuit>().InsertCircuit(newItem, true);
                    // Closes the first InteractiveElement found under the grandparent, which may
                    // be a different element from this one.
                    transform.parent.parent.GetComponentInChildren<InteractiveElement>().CloseInteraction(false);
                    break;

                case InteractiveEventType.evDerivatorTakeHeadset:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("undock" + this.gameObject.name);
                    await transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem, returnItem: false);
                    transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CloseAfterInsert();
                    break;

                case InteractiveEventType.evInsertKrabe:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("krabe" + this.gameObject.name);
                    await transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().SetItem(newItem, returnItem: false);
                    transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().CloseAfterInsert();
                    break;

                // Unlike the other inserting cases, nothing is closed after playing.
                case InteractiveEventType.evPlayItem:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("cube^" + this.gameObject.name);
                    await transform.GetComponentInParent<IFSCL.RealWorld.Inventory.Lecteur>().PlayItem(newItem, test: false);
                    break;

                // Only logs, and the item stays in the inventory; event types without a case do
                // nothing.
                case InteractiveEventType.removeINTERACTIVITY:
                    DebugLogList.LogInteractive("-/" + this.gameObject.name);
                    break;
            }
        }
    }
}
