/*
 * Replaces whatever item sits in a reader slot with a new one. Any existing InteractiveElement
 * under objectContainer is destroyed, and the matching CD or FD program on osTarget is switched
 * back to READY_TO_WRITE. The new item's object is then spawned asynchronously, recorded as
 * currentItem, and its collider and slider are adjusted. A null item, or one with a null item
 * field, leaves the slot empty with its interact zone hidden.
 */
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using IFSCL.Programs;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.RealWorld.Inventory
{
	public partial class Lecteur : InteractiveElementLink
	{
		public void AddItem(InventoryItemInstance _item)
		{
			// The returned task is discarded, so the new object appears on a later frame and
			// exceptions from _AddItem are not observed by the caller.
			_AddItem(_item);
		}
		
		private async Task _AddItem(InventoryItemInstance _item, bool needToDestroyPreviousObject = true)
		{
			if (needToDestroyPreviousObject)
			{
				if (objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
				{
					var gameObject = objectContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
					if (!Application.isPlaying && objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
					{
						Debug.LogError("lpInterface");
					}
					// Destroy is deferred to the end of the frame, so unparenting first keeps the
					// later GetComponentInChildren lookups from finding the old object.
					gameObject.transform.parent = null;
					gameObject.transform.name = "ask";
					Destroy(gameObject);
					if (osTarget != OSTarget.NONE)
					{
						switch (lecteurType)
						{
							case LecteurType.CD:
								ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).SwitchProgram(CdContentType.READY_TO_WRITE);
								break;
							case LecteurType.FD:
								ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).SwitchProgram(CdContentType.READY_TO_WRITE);
								break;
							default:
								break;
						}
						if (!hasExternalSlider)
						{
							interactiveElement.Open();
						}
					}
				}
			}
			DebugLogList.LogLecteur("lpInterface" + _item + "CLICK actionType - 2 - " + interactiveElement.openCloseStatus);
			// Stays null for the whole spawn wait, so code reading currentItem in that window sees
			// an empty slot.
			currentItem = null;
			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				
				var task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, objectContainer.transform, true, 385);
				// Polls once per Task.Yield() until the spawn task completes, instead of awaiting
				// the task directly.
				while (!task.IsCompleted)
					await Task.Yield();
				var newGo = task.Result;
				currentItem = _item;
				
				switch (lecteurType)
				{
					case LecteurType.CD:
						newGo.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.CDRom;
						// A CD collider is enabled only while the tray is opening. The CHIP case
						// below uses Closing instead.
						objectContainer.GetComponentInChildren<Collider>(false).enabled = interactiveElement.openCloseStatus == OpenCloseStatus.Opening;
						if (osTarget == OSTarget.BUREAU)
						{
							LaptopDynamic.instance.EjectCD(false);
						}
						break;
					case LecteurType.CHIP:
						newGo.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.cpu;
						objectContainer.GetComponentInChildren<Collider>(false).enabled = interactiveElement.openCloseStatus == OpenCloseStatus.Closing;
						if (osTarget == OSTarget.ZERO)
						{
							LaptopDynamic.instance.OnEjectChip();
						}
						break;
					default:
						break;
				}
				UpdateSlider();
			}
			else
			{
				selectItemInteractZone.SetActive(false);
				UpdateSlider();
			}
			await Task.Yield();
		}
	}
}
