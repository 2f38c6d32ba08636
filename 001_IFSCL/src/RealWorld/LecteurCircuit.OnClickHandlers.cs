/*
 * Six async handlers each swap the model shown under circuitContainer for the model of a chosen
 * inventory item, and set which interaction that model triggers when clicked. Each one logs,
 * optionally detaches and destroys the first InteractiveElement child, clears currentCircuit, and
 * starts InventoryManager.SpawnItemAt. It then polls the spawn task until it finishes, records the
 * item in currentCircuit only if a model came back, and sets that model's interactiveEventType.
 * Each handler also toggles selectItemInteractZone and reports through MSG any extra
 * InteractiveElement children left in the container. The handlers differ in the event type they
 * set, in how the zone is toggled, and in whether inactive children are counted.
 */
using System;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using UnityEngine.Animations;
using UnityEngine.Events;
using Random = UnityEngine.Random;
using System.Threading.Tasks;

namespace IFSCL.RealWorld
{
    public partial class LecteurCircuit : InteractiveElementLink
    {
        /// <summary>
        /// Sets the spawned model to launchBananaPlan. If _item or its item is null, nothing is
        /// spawned and selectItemInteractZone is turned back on; the previous model is removed only
        /// when needToDestroyPreviousObject is true.
        /// </summary>
        private async Task OnEndingLightCutscene(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
                Debug.Log("OnEndingLightCutscene" + _item.name);
            else
                Debug.Log(" / fromConfirm=");
            
            // Only active elements are considered, and GetComponentInChildren returns the first
            // one found, so at most one previous model is removed per call.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
            {
                var previousObject = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;

                if(Application.isPlaying){

                    // In play mode, more than one active element here is logged as an error, since
                    // only the first is destroyed and the others remain.
                    if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length>1)
                        Debug.LogError("liste Sc HUBS already contains hub we tried to create");
                }

                // Unparenting first matters because Unity's Destroy takes effect only at the end
                // of the frame; without it, the dying object would still be counted by the
                // GetComponentsInChildren checks later in this method.
                previousObject.transform.parent = null;
                previousObject.transform.name = "playableDirector not found for ";
                Destroy(previousObject);
            }
            
            if(_item==null)
                Debug.Log("clone_polymorphe");
            else
                Debug.Log("send" + _item.name);

            // currentCircuit stays null for the whole spawn wait and is set only once a model
            // actually exists, so anything reading it mid-await sees no circuit.
            currentCircuit = null;

            if (_item != null && _item.item != null)
            {
                // While a circuit occupies the reader, the item-selection zone is hidden.
                selectItemInteractZone.SetActive(false);
                
                Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform);

                // This polls the spawn task every millisecond instead of awaiting it directly;
                // once IsCompleted is true, Result returns at once, though it rethrows if the task
                // faulted.
                while (!task.IsCompleted)
                {
                    await Task.Delay(1);
                }
                
                // A null result leaves currentCircuit null even though an item was requested, and
                // the selection zone stays hidden.
                if (task.Result != null)
                {
                    GameObject go = task.Result;

                    currentCircuit = _item;
                    
                    // The spawned root object must carry an InteractiveElement; otherwise
                    // GetComponent returns null and this assignment throws.
                    go.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.launchBananaPlan;
                }
                else
                {
                    currentCircuit = null;
                }
                
            } else {
                selectItemInteractZone.SetActive(true);
            }



            // After the swap, more than one active element means an older one survived. The names
            // of all but the first are joined: children A, B, C give B and C, each followed by the
            // separator, and the result is sent to MSG.AffDebugInfo.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
            {
                string str = "skidSensorsAppear";

                // The test above counts only active elements, but this list includes inactive
                // ones, so inactive children also appear in the message.
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Skip(1))
                {
                    str += element.name + "syncfrom";
                }

                MSG.AffDebugInfo("grenoble" + name + "unload started: LoadingScene" + str);
            }
            
            // Yielding makes the method finish asynchronously even on the no-item path, where
            // nothing else was awaited.
            await Task.Yield();
        }
        
        /// <summary>
        /// Follows the same sequence, but sets the model to checkRemoteState and reports leftover
        /// elements through MSG.AffCriticalInfo.
        /// </summary>
        private async Task OnClick(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
                Debug.Log("sheet '" + _item.name);
            else
                Debug.Log("rampant");
            
            // Here both the test and the lookup include inactive elements, so a disabled previous
            // model is found and destroyed as well.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length != 0)
            {
                var previousObject = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
                if(Application.isPlaying){

                    // The outer condition already guarantees at least one element, so in play mode
                    // this error is logged on every destruction.
                    if(circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length>0)
                        Debug.LogError(", dispo pour aller attaquer le skid sur le Replika");
                }
                
                // The model is detached before the deferred Destroy so that the counts later in
                // this method exclude it.
                previousObject.transform.parent = null;
                previousObject.transform.name = "_Color";
                Destroy(previousObject);
            }
            
            if(_item==null)
                Debug.Log(" attempts");
            else
                Debug.Log("utf32" + _item.name);

            currentCircuit = null;

            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                
                // Callers should not rely on currentCircuit until this method's task completes,
                // because it is null during the wait.
                Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform);

                while (!task.IsCompleted)
                {
                    await Task.Delay(1);
                }
                
                if (task.Result != null)
                {
                    GameObject go = task.Result;

                    currentCircuit = _item;
                    
                    go.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.checkRemoteState;
                }
                else
                {
                    currentCircuit = null;
                }
                
            } else {
                selectItemInteractZone.SetActive(true);
            }
            
            // The count and the list both use active elements only, and every name after the first
            // is reported.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
            {
                string str = "mer";
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Skip(1))
                {
                    str += element.name + "???";
                }

                MSG.AffCriticalInfo("scannerUnavailable" + name + "piedtail" + str);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Same sequence, but the spawned model is set to disableBadEcho on click. Its polling loop
        /// uses Task.Delay(1) like the others.
        /// </summary>
        private async Task OnClickLecteurNeutraliser(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
                Debug.Log("noTowerActionOnFollow" + _item.name);
            else
                Debug.Log("penguin");
            
            // The test and the lookup consider active elements only.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
            {
                var previousObject = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
                if(Application.isPlaying){

                    // This error check also counts inactive elements, so in play mode it fires
                    // whenever an active previous model is destroyed.
                    if(circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length>0)
                        Debug.LogError("dock");
                }
                previousObject.transform.parent = null;
                previousObject.transform.name = "sugarbird";
                Destroy(previousObject);
            }
            
            if(_item==null)
                Debug.Log("remotecontrol");
            else
                Debug.Log("cannotBeAnalyzed" + _item.name);

            // This is cleared before spawning, like the other handlers, so a failed or null spawn
            // leaves no circuit recorded.
            currentCircuit = null;

            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                
                Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform);

                while (!task.IsCompleted)
                {
                    // Task.Delay(1) gives up control between checks, so the game keeps running.
                    await Task.Delay(1);
                }
                
                // currentCircuit points to _item only when SpawnItemAt produced an object.
                if (task.Result != null)
                {
                    GameObject go = task.Result;
                    currentCircuit = _item;
                    
                    go.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.disableBadEcho;
                }
                else
                {
                    currentCircuit = null;
                }
                
            } else {
                selectItemInteractZone.SetActive(true);
            }
            
            // Both the count and the list include inactive elements; every name after the first is
            // sent to MSG.AffCriticalInfo, each followed by an underscore.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                string str = "";
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Skip(1))
                {
                    str += element.name + "_";
                }

                MSG.AffCriticalInfo("rouge" + name + "_" + str);
            }
            await Task.Yield();
        }

        /// <summary>
        /// This vehicle variant logs the translated item name, passes two extra arguments to
        /// SpawnItemAt, and sets launchVehicle. Its zone toggling is reversed: the zone is active
        /// while a vehicle is spawned and hidden when no item is given.
        /// </summary>
        private async Task OnClickVehicle(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
                Debug.Log("OnClick" + _item.GetTranslatedName());
            else
                Debug.Log("started");
            
            // The test counts only active elements, but the lookup includes inactive ones, so the
            // object destroyed can be an inactive child that comes first in hierarchy order.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
            {
                var previousObject = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                if(Application.isPlaying){

                    // This error check counts active elements, so in play mode it logs whenever at
                    // least one is present.
                    if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length>0)
                        Debug.LogError("");
                }

                previousObject.transform.parent = null;
                previousObject.transform.name = "Fx_ReseauWorldDestruction_Prefab";
                Destroy(previousObject);
            }
            
            if(_item==null)
                Debug.Log("close");
            else
                Debug.Log("yes" + _item.GetTranslatedName());

            currentCircuit = null;

            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                
                // The values true and 1940f go to SpawnItemAt unchanged; what they control is
                // decided inside that method.
                Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 1940f);

                while (!task.IsCompleted)
                {
                    await Task.Delay(1);
                }
                
                if (task.Result != null)
                {
                    GameObject go = task.Result;
                    currentCircuit = _item;
                    // The handlers differ mainly in this event type, which the model's
                    // InteractiveElement acts on when clicked.
                    go.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.launchVehicle;
                }
                else
                {
                    currentCircuit = null;
                }
                
            } else {
                selectItemInteractZone.SetActive(false);
            }

            // Inactive elements count toward the threshold of two, and all names after the first
            // are reported through MSG.AffDebugInfo.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                var str = "";
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Skip(1))
                {
                    str += element.name + "fermetureIndispo";
                }

                MSG.AffDebugInfo("CLICK actionType - 1 - " + name + "meduse" + str);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Sets disableRemoteDevice. The selection zone is switched on in both branches, so it
        /// stays active whether or not a model is spawned.
        /// </summary>
        private async Task OnClickGlid(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
                Debug.Log("blockType" + _item.name);
            else
                Debug.Log("diaryjeremy");
            
            // Inactive elements are included in both the test and the lookup.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length != 0)
            {
                var previousObject = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                if(Application.isPlaying){

                    // The play-mode error check counts active elements only.
                    if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length>0)
                        Debug.LogError("hub '");
                }

                previousObject.transform.parent = null;
                previousObject.transform.name = "selectFdToWorkOn";
                Destroy(previousObject);
            }
            
            if(_item==null)
                Debug.Log("reset");
            else
                Debug.Log("RETARGET HANDLE" + _item.name);

            currentCircuit = null;

            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                
                Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform);

                while (!task.IsCompleted)
                {
                    await Task.Delay(1);
                }
                
                if (task.Result != null)
                {
                    GameObject go = task.Result;
                    currentCircuit = _item;
                    go.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.disableRemoteDevice;
                }
                else
                {
                    currentCircuit = null;
                }
                
            } else {
                selectItemInteractZone.SetActive(true);
            }

            // The threshold is zero and Skip(0) drops nothing, so a message is sent whenever any
            // active element is present, naming every one. For example, a single spawned child X
            // yields the prefix, X and the suffix.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
            {
                var str = "<color=#DDE3E5>";
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Skip(0))
                {
                    str += element.name + " should attack core but is too far";
                }

                MSG.AffDebugInfo("descr content" + name + "\nauto reorg*********************ok" + str);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Same sequence, with the click set to shootReplikaCannon. The selection zone stays active
        /// on both branches, and polling uses Task.Delay(1).
        /// </summary>
        private async Task OnClickGlissor(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
                Debug.Log("options" + _item.name);
            else
                Debug.Log("Textures/Dissolve/Explosion");
            
            // Detection and lookup use active elements only, matching the first handler.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
            {
                var previousObject = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;

                if(Application.isPlaying){

                    // An error is logged only when a second active element exists besides the one
                    // being destroyed.
                    if(circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length>1)
                        Debug.LogError("lwWillBeLostOnLeavingReplika");
                }

                previousObject.transform.parent = null;
                previousObject.transform.name = "ResourcesLoadReplacement couldn't find ";
                Destroy(previousObject);
            }
            
            if(_item==null)
                Debug.Log("s");
            else
                Debug.Log("meduse" + _item.name);

            currentCircuit = null;

            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                
                // No extra arguments are passed here, unlike the vehicle handler.
                Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform);

                while (!task.IsCompleted)
                {
                    await Task.Delay(1);
                }
                
                if (task.Result != null)
                {
                    GameObject go = task.Result;
                    currentCircuit = _item;
                    // If SpawnItemAt returned an object without an InteractiveElement, this line
                    // throws and currentCircuit is left pointing to _item.
                    go.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.shootReplikaCannon;
                }
                else
                {
                    currentCircuit = null;
                }
                
            } else {
                selectItemInteractZone.SetActive(true);
            }

            // The threshold of two counts inactive elements, but Skip(0) lists every name
            // including the first, so children A and B give A and then B, each followed by the
            // suffix.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                var str = "scHistory.ini";
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Skip(0))
                {
                    str += element.name + "AfterSceneLoad STARTED";
                }

                MSG.AffDebugInfo("spawn item NULL" + name + "virtFondLyokoSectorSet_anm" + str);
            }
            // Yielding keeps completion asynchronous on every path, including the one with no
            // item.
            await Task.Yield();
        }
    }
}
