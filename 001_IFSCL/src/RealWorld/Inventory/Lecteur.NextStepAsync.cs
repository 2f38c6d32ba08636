/*
 * Swaps the object held in a reader's container. When asked, it destroys the object already there,
 * resets the CD or floppy program on the target OS to empty and opens the reader unless a separate
 * slider handles that. It then spawns the new item under the container and makes it takeable back
 * out, or re-enables item selection when there is nothing to insert. currentItem stays null until
 * the spawn finishes, and both branches end with WaitingStepUpdate.
 */
using System.Threading.Tasks;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld.Inventory
{
    public partial class Lecteur : InteractiveElementLink
    {
        private async Task NextStepAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            // The count check guards the next call, which returns null on an empty container.
            if (needToDestroyPreviousObject && objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                GameObject previousObj = this.objectContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
                // More than one child is only logged; just the first one found is destroyed.
                if (Application.isPlaying && objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
                {
                    Debug.LogError("container has more than 1 children!");
                }

                // Unity's Destroy waits until the end of the frame, so unparenting keeps the old
                // object from being found by the container searches for the new item below.
                previousObj.transform.parent = null;
                previousObj.transform.name = "IN DESTRUCTION";
                Destroy(previousObj);

                if (osTarget != OSTarget.NONE)
                {
                    switch (lecteurType)
                    {
                        case LecteurType.CD:
                            ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).SwitchProgram(CdContentType.NONE,false,true);
                            break;
                        case LecteurType.FD:
                            ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).SwitchProgram(CdContentType.NONE,false,true);
                            break;
                        case LecteurType.CIRCUIT:
                            break;
                        case LecteurType.CHIP:
                            break;
                    }


                    // Only done for a target OS; a reader with an external slider is not opened
                    // here.
                    if (!hasExternalSlider)
                    {
                        interactiveElement.Open(true);
                    }
                }

            }

            DebugLogList.LogLecteur("lecteur NextStep called for item " + _item + " | this.interactiveElement.openCloseStatus = "
                                    + interactiveElement.openCloseStatus);

            currentItem = null;

            // A null instance and an instance with no item both take the empty branch.
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                var task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, objectContainer.transform, true, 1);
                // Checks the spawn task for completion about every millisecond instead of awaiting
                // it directly.
                while (task.IsCompleted == false)
                {
                    await Task.Delay(1);
                }
                GameObject obj = task.Result;
                currentItem = _item;
                switch (lecteurType)
                {
                    case LecteurType.CD:
                        obj.GetComponent<InteractiveElement>().interactiveEventType =
                            InteractiveEventType.evTakeCdFromLecteur;
                        // The item can only be clicked while the reader is open. A closed reader
                        // leaves its collider disabled.
                        objectContainer.GetComponentInChildren<Collider>(true).enabled =
                            interactiveElement.openCloseStatus == OpenCloseStatus.Open;

                        if (osTarget == OSTarget.PC_J)
                        {
                            LaptopDynamic.instance.OnAddingCd();
                        }

                        break;
                    case LecteurType.FD:
                        obj.GetComponent<InteractiveElement>().interactiveEventType =
                            InteractiveEventType.evTakeFdFromLecteur;
                        objectContainer.GetComponentInChildren<Collider>(true).enabled =
                            interactiveElement.openCloseStatus == OpenCloseStatus.Open;
                        
                        
                        if (osTarget == OSTarget.PC_J)
                        {
                            LaptopDynamic.instance.OnAddingFd();
                        }

                        break;
                }

                WaitingStepUpdate();
                
                task = null;
            }
            else
            {
                // With no item loaded, the zone for choosing an item to insert is shown again.
                selectItemInteractZone.SetActive(true);

                WaitingStepUpdate();
            }
            await Task.Yield();
        }
    }
}
