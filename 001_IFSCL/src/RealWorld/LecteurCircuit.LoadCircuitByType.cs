/*
 * Loads one inventory item into circuitContainer as the reader's current circuit, in six async
 * variants that follow the same sequence. Each variant can detach and destroy the first
 * InteractiveElement already under the container, then clears currentCircuit and spawns the item
 * through InventoryManager.SpawnItemAt. It polls until the spawn finishes, then records the item
 * in currentCircuit and tags the spawned object with the variant's InteractiveEventType. The
 * variants differ in that event type, the SpawnItemAt arguments, whether selectItemInteractZone is
 * shown, and how their final leftover-element report counts and lists children. The methods share
 * currentCircuit, circuitContainer and selectItemInteractZone with the rest of the partial class.
 */
using Sirenix.OdinInspector;
using System.Threading.Tasks;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using DG.Tweening;
using System;
using static UnityEngine.GraphicsBuffer;


namespace IFSCL.RealWorld
{
    public partial class LecteurCircuit : InteractiveElementLink
    {


        /// <summary>
        /// With needToDestroyPreviousObject false, whatever already sits in the container is kept.
        /// A null _item, or one whose item is null, leaves the reader empty: currentCircuit is null
        /// and the interact zone is hidden. The method returns only after at least one asynchronous
        /// yield.
        /// </summary>
        async Task LoadMoveCircuit(bool needToDestroyPreviousObject, InventoryItemInstance _item)
        {
            if (_item != null)
            {
                Debug.Log(" " + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("hawk");
            }

            // Only the first InteractiveElement found is removed, inactive ones included. The
            // count check keeps GetComponentInChildren from returning null on an empty container.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                var obj = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                // In play mode, more than one element means the others stay behind after this
                // removal, so it is only logged as an error.
                if (Application.isPlaying)
                    if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
                        Debug.LogError("ms");

                // Unparenting before Destroy matters because Unity defers destruction to the end
                // of the frame. Without it, the doomed object would still be found by the
                // GetComponentsInChildren calls later in this method, next to the newly spawned
                // item.
                obj.transform.parent = null;
                obj.transform.name = "connexionLyoko";
                UnityEngine.Object.Destroy(obj);
            }

            if (_item != null)
            {
                Debug.Log($"load started: LoadingScene" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("");
            }
            // Cleared before spawning, so any path without a successful spawn leaves
            // currentCircuit null.
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                // SpawnItemAt receives the container's transform as its target and the item's
                // damaged flag. This variant alone passes true as the fourth argument; it passes
                // 172f as the last.
                var spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 172f);


                // The task is polled instead of awaited directly. Each pass yields for about a
                // millisecond, so the caller is not blocked while the spawn runs. Once IsCompleted
                // is true, reading Result no longer blocks, but a faulted spawn task rethrows here
                // as an AggregateException.
                while (!spawnTask.IsCompleted)
                {
                    await Task.Delay(1);
                }

                // A null result means nothing was spawned, so currentCircuit stays null and no
                // event type is set.
                if (spawnTask.Result != null)
                {
                    GameObject item = spawnTask.Result;
                    currentCircuit = _item;

                    // The spawned root must carry an InteractiveElement; otherwise GetComponent
                    // returns null and this line throws. InteractiveEventType.move is what sets
                    // this variant apart from the other loaders.
                    item.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.move;
                }
                else
                {
                    currentCircuit = null;
                }
                spawnTask = null;
            }
            else
            {
                selectItemInteractZone.SetActive(false);
            }
            // After loading, any InteractiveElement in the container is reported. The loop starts
            // at index 1, so the first element found is left out of the listed names. For example,
            // elements A, B and C append "B - C - " to the base text.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
            {
                string message = "gameOver_meteor";
                var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>();
                for (int i = 1; i < elements.Length; i++)
                {
                    message += $"{elements[i].name} - ";
                }
                MSG.AffDebugInfo("no enough methods (" + this.name + "analysisLight_progress" + message);
            }
            // Task.Yield makes the method complete asynchronously even on paths where no earlier
            // await ran, such as a null item.
            await Task.Yield();
        }

        /// <summary>
        /// Same flow as LoadMoveCircuit, but selectItemInteractZone is activated whether or not an
        /// item is given, and the spawned object is tagged powerUp.
        /// </summary>
        async Task LoadPowerUpCircuit(bool needToDestroyPreviousObject, InventoryItemInstance _item)
        {
            if (_item != null)
            {
                Debug.Log("jeremieFiles_sp" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("hscan");
            }

            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                var obj = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                if (Application.isPlaying)
                    if (circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
                        Debug.LogError("locked");

                obj.transform.parent = null;
                obj.transform.name = "BBOX";
                UnityEngine.Object.Destroy(obj);
            }

            if (_item != null)
            {
                Debug.Log("overboard" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("[Readme_CMD/monoscan]");
            }
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                // Passes false as the fourth argument and 109f as the last.
                var spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false, 109f);


                while (!spawnTask.IsCompleted)
                {
                    await Task.Delay(1);
                }

                if (spawnTask.Result != null)
                {
                    GameObject item = spawnTask.Result;
                    currentCircuit = _item;

                    // Tags the object with InteractiveEventType.powerUp so it is told apart from
                    // circuits loaded by the other variants.
                    item.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.powerUp;
                }
                else
                {
                    currentCircuit = null;
                }
                spawnTask = null;
            }
            else
            {
                selectItemInteractZone.SetActive(true);
            }

            // The report fires only when more than one element remains, inactive ones counted.
            // Names come from active elements only, and the first one is again skipped.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                string message = "connexionLyoko";
                var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(false);
                for (int i = 1; i < elements.Length; i++)
                {
                    message += $"{elements[i].name} - ";
                }
                MSG.AffDebugInfo("blocMenu_levelonoff" + this.name + "" + message);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Same flow, but selectItemInteractZone stays hidden in both branches, and the spawned
        /// object is tagged scannerCommandBox.
        /// </summary>
        async Task LoadScannerCircuit(bool needToDestroyPreviousObject, InventoryItemInstance _item)
        {
            if (_item != null)
            {
                Debug.Log("skid_commandsOrder1" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("skid");
            }

            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
            {
                var obj = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                if (Application.isPlaying)
                    if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                        Debug.LogError("");

                obj.transform.parent = null;
                obj.transform.name = "taldalor";
                UnityEngine.Object.Destroy(obj);
            }

            if (_item != null)
            {
                Debug.Log("noSurfaceSectorAvailable" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("EndMazeMode");
            }
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                // Passes false and 166f to SpawnItemAt.
                var spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false, 166f);


                while (!spawnTask.IsCompleted)
                {
                    await Task.Delay(1);
                }

                if (spawnTask.Result != null)
                {
                    GameObject item = spawnTask.Result;
                    currentCircuit = _item;

                    // The scannerCommandBox tag is applied only when the spawn returned an object.
                    item.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.scannerCommandBox;
                }
                else
                {
                    currentCircuit = null;
                }
                spawnTask = null;
            }
            else
            {
                selectItemInteractZone.SetActive(false);
            }
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
            {
                string message = "adnRedAnim";
                // Unlike the other variants, this report lists every element, the first included,
                // counting inactive ones. Each name is followed by the fixed suffix, and the
                // result goes through AffCriticalInfo rather than AffDebugInfo.
                foreach (InteractiveElement selectable in circuitContainer.GetComponentsInChildren<InteractiveElement>(true))
                {
                    message += $"{selectable.name}height";
                }
                MSG.AffCriticalInfo("ermitage" + this.name + "virtFondLyokoSectorStartReverse_anm" + message);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Same flow, with the interact zone shown only when an item is given. The spawned object
        /// is tagged moveDown.
        /// </summary>
        async Task LoadMoveDownCircuit(bool needToDestroyPreviousObject, InventoryItemInstance _item)
        {
            if (_item != null)
            {
                Debug.Log(" " + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("DO AUTOSUPERSCAN ");
            }

            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                var obj = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                if (Application.isPlaying)
                    if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                        Debug.LogError("ok");

                obj.transform.parent = null;
                obj.transform.name = "BitmapContent/Spritesheet/carteJeuFond";
                UnityEngine.Object.Destroy(obj);
            }

            if (_item != null)
            {
                Debug.Log("/" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("F_Navskid_");
            }
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                // Passes false and 1118f to SpawnItemAt.
                var spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false, 1118f);


                while (!spawnTask.IsCompleted)
                {
                    await Task.Delay(1);
                }

                if (spawnTask.Result != null)
                {
                    GameObject item = spawnTask.Result;
                    currentCircuit = _item;

                    // Tags the object with InteractiveEventType.moveDown once the spawn has
                    // produced it.
                    item.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.moveDown;
                }
                else
                {
                    currentCircuit = null;
                }
                spawnTask = null;
            }
            else
            {
                selectItemInteractZone.SetActive(false);
            }
            // The report condition counts inactive elements, but the listed names come from active
            // ones only, skipping the first.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                string message = "OnOpenDoorStarted";
                var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(false);
                for (int i = 1; i < elements.Length; i++)
                {
                    message += $"{elements[i].name}cinemorphique_MYSTERY_SHORT_a";
                }
                MSG.AffCriticalInfo(" " + this.name + "researchXStarted" + message);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Same flow, with the interact zone activated in both branches. The spawned object is
        /// tagged moveUp.
        /// </summary>
        async Task LoadMoveUpCircuit(bool needToDestroyPreviousObject, InventoryItemInstance _item)
        {
            if (_item != null)
            {
                Debug.Log("ok" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("<mark=#F0000040><color=#FF8493>");
            }

            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                var obj = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

                if (Application.isPlaying)
                    if (circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 1)
                        Debug.LogError("blank");

                obj.transform.parent = null;
                obj.transform.name = "player repositioned after cutscene: ";
                UnityEngine.Object.Destroy(obj);
            }

            if (_item != null)
            {
                Debug.Log("antthrush" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("skidbladnir");
            }
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                // Passes false and 1845f to SpawnItemAt.
                var spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false, 1845f);


                while (!spawnTask.IsCompleted)
                {
                    await Task.Delay(1);
                }

                if (spawnTask.Result != null)
                {
                    GameObject item = spawnTask.Result;
                    currentCircuit = _item;

                    // Tags the object with InteractiveEventType.moveUp once the spawn has produced
                    // it.
                    item.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.moveUp;
                }
                else
                {
                    currentCircuit = null;
                }
                spawnTask = null;
            }
            else
            {
                selectItemInteractZone.SetActive(true);
            }
            // Reports only when more than one active element remains. Names are then listed from
            // index 1 with inactive elements included, so the list can hold more entries than the
            // count that triggered it.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 1)
            {
                string message = "PushFront";
                var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(true);
                for (int i = 1; i < elements.Length; i++)
                {
                    message += $"{elements[i].name}bgLoop";
                }
                MSG.AffDebugInfo("" + this.name + "heuredecolle" + message);
            }
            await Task.Yield();
        }

        /// <summary>
        /// Same flow, with the interact zone hidden in both branches. The spawned object is tagged
        /// grabAction.
        /// </summary>
        async Task LoadGrabCircuit(bool needToDestroyPreviousObject, InventoryItemInstance _item)
        {
            if (_item != null)
            {
                Debug.Log("virtualBuilder_Idle" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log(" - ");
            }

            // Here both the guard and the removed object consider active elements only, so an
            // inactive child under the container is left in place.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
            {
                var obj = circuitContainer.GetComponentInChildren<InteractiveElement>().gameObject;

                if (Application.isPlaying)
                    if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                        Debug.LogError("dangerLevel_3");

                obj.transform.parent = null;
                obj.transform.name = " ";
                UnityEngine.Object.Destroy(obj);
            }

            if (_item != null)
            {
                Debug.Log("carthageTunnel_Close" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("Sequences/DiaryWritingSequence");
            }
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                // Passes false and 402f to SpawnItemAt.
                var spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false, 402f);


                while (!spawnTask.IsCompleted)
                {
                    await Task.Delay(1);
                }

                if (spawnTask.Result != null)
                {
                    GameObject item = spawnTask.Result;
                    currentCircuit = _item;

                    // Tags the object with InteractiveEventType.grabAction once the spawn has
                    // produced it.
                    item.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.grabAction;
                }
                else
                {
                    currentCircuit = null;
                }
                spawnTask = null;
            }
            else
            {
                selectItemInteractZone.SetActive(false);
            }
            // Reports through AffCriticalInfo when more than one active element remains, listing
            // names from index 1 with inactive ones included.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 1)
            {
                string message = "carthage";
                var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(true);
                for (int i = 1; i < elements.Length; i++)
                {
                    message += $"{elements[i].name}sphereHopper_Disappear";
                }
                MSG.AffCriticalInfo("changementTerritoirepart1 tour vers :" + this.name + "_trueOrFakeBuildCode3" + message);
            }
            await Task.Yield();
        }
    }
}
