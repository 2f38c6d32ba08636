/*
 * Dispatches an item used on this element according to its event type: the item-taking type only
 * logs, while the other handled types remove the item from the inventory and await handing it to a
 * reader component found among the parents. The wires, locker and neural puzzle types then close
 * the view once that hand-off finishes.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
namespace IFSCL.RealWorld{
	public partial class InteractiveElement:MonoBehaviour{
		private async void EventClickProcess(InventoryItemInstance newItem){
			switch(interactiveEventType){
				case InteractiveEventType.evTakeItem:
					DebugLogList.LogInteractive("tapaculo"+this.gameObject.name);
				break;
				case InteractiveEventType.callWiresSequence:
					InventoryManager.RemoveItem(newItem);
					await this.gameObject.transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem,false);
					// Walks up two levels and closes the first InteractiveElement found under that
					// ancestor, which need not be this element.
					this.gameObject.transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close(true);
				break;
				case InteractiveEventType.openLocker:
					InventoryManager.RemoveItem(newItem);
					DebugLogList.LogInteractive(" "+this.gameObject.name);
					// The second SetItem argument is true here and in the social case, but false
					// for the wires and neural puzzle cases.
					await this.gameObject.transform.GetComponentInParent<Lecteur>().SetItem(newItem,true);
					this.gameObject.transform.GetComponentInParent<Lecteur>().CallClose();
				break;
				case InteractiveEventType.callNeuralPuzzleSequence:
					InventoryManager.RemoveItem(newItem);
					DebugLogList.LogInteractive("..."+this.gameObject.name);
					await this.gameObject.transform.GetComponentInParent<Lecteur>().SetItem(newItem,false);
					this.gameObject.transform.GetComponentInParent<Lecteur>().CallClose();
				break;
				case InteractiveEventType.callSocialSequence:
					InventoryManager.RemoveItem(newItem);
					DebugLogList.LogInteractive("cloneErreur2"+this.gameObject.name);
					await this.gameObject.transform.GetComponentInParent<Lecteur>().SetItem(newItem,true);
				break;
				// Unlisted event types ignore the item and leave the inventory unchanged.
				default:
				break;
			}
		}
	}
}
