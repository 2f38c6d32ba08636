/*
 * Swaps the object shown in this circuit reader's container for the given inventory item. It can
 * first detach and destroy the object already there, then spawn the new item asynchronously and
 * record it as the current circuit. Whether an item ends up shown toggles the zone used to pick an
 * item. It finishes by reporting when the container holds more than one interactive child.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    public partial class LecteurCircuit : InteractiveElementLink
    {
        public async Task SetItem(InventoryItemInstance _item, bool needToDestroyPreviousObject = true)
        {
            if( _item != null)
                Debug.Log("SetItem " + _item.GetTranslatedName());
            else
                Debug.Log("SetItem Null");


            if (needToDestroyPreviousObject)
            {
                if(circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                {
                    GameObject oldObject = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                    if(Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
                        Debug.LogError("container has more than 1 children!");

                    // Destroy runs at the end of the frame, so detaching first keeps the old
                    // object out of the child counts below.
                    oldObject.transform.parent = null;
                    oldObject.transform.name = "IN DESTRUCTION";
                    Destroy(oldObject);
                }
            }


            if (_item == null)
                Debug.Log("spawn item NULL");
            else
                Debug.Log("spawn item " + _item.GetTranslatedName());

            // Cleared up front, so a null item, an item with no data or a failed spawn all leave
            // no current circuit.
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {

                // if items were put while dropping it was only on watch, now that an item is shown by "lecteur" it cant be taken in the watch
                selectItemInteractZone.SetActive(false);

                var asyncCreation = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform);
                // Polls the spawn task every millisecond and reads Result only after it has
                // completed.
                while (!asyncCreation.IsCompleted)
                    await Task.Delay(1);

                if (asyncCreation.Result != null)
                {
                    GameObject www = asyncCreation.Result;

                    currentCircuit = _item;
                    // Tagging the spawned object this way makes clicking it count as taking the
                    // circuit out of the reader.
                    www.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.lecteurTakeCircuit;
                }
                else
                {
                    currentCircuit = null;
                }
            }
            else
            {
                // allow to put an item into the watch
                selectItemInteractZone.SetActive(true);
            }
            
                        
            // For example, if the old object was kept because needToDestroyPreviousObject was
            // false and a new one spawned, two children are found and their names are joined with
            // " | ".
            if(circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                string str = "";
                foreach (InteractiveElement childAffichage in circuitContainer.GetComponentsInChildren<InteractiveElement>(true))
                {
                    str += childAffichage.name + " | ";
                }
                MSG.AffCriticalInfo("more than 1 circuit is inside " + name + " those are :" + str);
            }

            // Makes sure the method returns to its caller before it finishes, even when nothing
            // was awaited above.
            await Task.Yield();
        }
    }
}
