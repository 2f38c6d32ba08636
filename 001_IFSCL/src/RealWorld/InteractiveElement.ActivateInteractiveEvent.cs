/*
 * Routes an inventory item handed to this element by the element's configured event type. Most
 * cases take the item out of the inventory, then await `SetItem` on a reader component found among
 * the parents, with a flag that varies per case. Some cases then close that reader or activate
 * another element.
 */
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        private async void ActivateInteractiveEvent(InventoryItemInstance newItem)
        {
            switch (interactiveEventType)
            {
                case InteractiveEventType.evTakeFdFromLecteur:
                    // The item leaves the inventory before the await, so it is not in the
                    // inventory while the reader takes it.
                    InventoryManager.RemoveItem(newItem);
                    await transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem, true);
                    // Runs only after `SetItem` finishes, and activates the first
                    // `InteractiveElement` found under the grandparent.
                    transform.parent.parent.GetComponentInChildren<InteractiveElement>().SetActivated(true);
                    break;
                case InteractiveEventType.evVirtualisation:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("frogmouth" + gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    // Because of the await, the reader closes only after it has taken the item.
                    transform.GetComponentInParent<Lecteur>().CallClose();
                    break;
                case InteractiveEventType.evPhaseAntiradSansCombi:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("" + gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, false);
                    transform.GetComponentInParent<Lecteur>().CallClose();
                    break;
                case InteractiveEventType.lectFrogmouth:
                    InventoryManager.RemoveItem(newItem);
                    DebugLogList.LogInteractive("TReactivity " + gameObject.name);
                    await transform.GetComponentInParent<Lecteur>().SetItem(newItem, true);
                    break;
                // This case neither removes nor passes on the item; it only logs.
                case InteractiveEventType.evDigicodeSc:
                    DebugLogList.LogInteractive("transReduceFrontiere" + gameObject.name);
                    break;
            }
        }
    }
}
