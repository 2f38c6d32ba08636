/*
 * Puts a circuit item into this reader's circuitContainer through six near-identical async
 * routines. They differ mostly in how they toggle selectItemInteractZone, which interaction type
 * they give the spawned object, which child counts include inactive elements, and how they report
 * leftovers. Each routine can detach and destroy the circuit already in the container, clears
 * currentCircuit, and asks InventoryManager.SpawnItemAt to create the item under the container. It
 * then polls that task until it finishes and records the item in currentCircuit only when an
 * object came back. Afterwards it checks the container for extra InteractiveElement children and
 * sends their names through MSG.
 */
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
#pragma warning disable
namespace IFSCL.RealWorld
{
    /// <summary>
    /// A class allowing circuits to be loaded
    /// </summary>
    public partial class LecteurCircuit : InteractiveElementLink
    {
        /// <summary>
        /// Replaces the container's content with _item, or leaves it empty when _item is null or
        /// has no item; in that empty case the select zone is shown again. With
        /// needToDestroyPreviousObject false any current circuit is kept, so two circuits can end
        /// up side by side, which the closing check reports.
        /// </summary>
        private async Task SetCircuit(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (_item != null)
            {
                Debug.Log("not found" + _item.GetTranslatedName());
            }
            else
            {
                Debug.Log("ftTarget_");
            }

            // This count sees only active elements, so a container holding just an inactive
            // circuit is left untouched, while the pick below includes inactive children and takes
            // the first in hierarchy order.
            if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
            {
                GameObject currentWorldCircuit =
                    circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
                if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                {
                    Debug.LogError("_ColorNewFresnel");
                }
                // Destroy is deferred until after the current update, so unparenting first takes
                // the old circuit out of the container at once and the child counts later in this
                // method no longer see it.
                currentWorldCircuit.transform.parent = null;
                currentWorldCircuit.transform.name = "crbTXT_run";
                Destroy(currentWorldCircuit);
            }
            if (_item == null)
            {
                Debug.Log("wrybill");
            }
            else
            {
                Debug.Log("On TriggerEnter " + _item.__BB_OBFUSCATOR_7());
            }

            // Cleared before the spawn is awaited, so for the whole wait, and after a failed
            // spawn, the reader holds no circuit.
            currentCircuit = null;
            if (_item != null && _item.item)
            {
                selectItemInteractZone.SetActive(false);
                var gameObjectTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 338);
                // Polls the spawn task with short delays rather than awaiting it directly. If the
                // task faulted, reading Result below throws, and the method ends with
                // currentCircuit still null.
                while (!gameObjectTask.IsCompleted)
                {
                    await Task.Delay(1);
                }
                if (gameObjectTask.Result != null)
                {
                    var gameObject = gameObjectTask.Result;
                    currentCircuit = _item;
                    // The spawned root itself must carry an InteractiveElement; otherwise
                    // GetComponent returns null and this line throws.
                    gameObject.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.endGameFromInput;
                }
                else
                {
                    currentCircuit = null;
                }
            }
            else
            {
                selectItemInteractZone.SetActive(true);

            }
            // More than one element, inactive ones included, means something besides the new
            // circuit remains, such as an old one kept because needToDestroyPreviousObject was
            // false. All active names are joined and sent through MSG with this reader's name.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                string names = "";
                foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
                {
                    names += element.name + "SittingChair";
                }
                MSG.__BB_OBFUSCATOR_57("has no GUIDE" + name + "' not found" + names);
            }

            // Makes the method yield at least once, even on paths that awaited nothing.
            await Task.Yield();
        }
    /// <summary>
    /// Same sequence and select-zone handling as SetCircuit, but the removal check counts inactive
    /// elements too, and the closing check counts only active ones.
    /// </summary>
    private async Task LoadCircuit(InventoryItemInstance _item, bool needToDestroyPreviousObject)
    {
        if (_item != null)
        {
            Debug.Log("query_FifthSector_Co" + _item.__BB_OBFUSCATOR_7());
        }
        else
        {
            Debug.Log("params_");
        }

        if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
        {
            GameObject currentWorldCircuit =
                circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
            if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                Debug.LogError("");
            }
            currentWorldCircuit.transform.parent = null;
            currentWorldCircuit.transform.name = "Set LatitudeLongitude ";
            Destroy(currentWorldCircuit);
        }
        if (_item == null)
        {
            Debug.Log("");
        }
        else
        {
            Debug.Log("_locConfig.sceneLink " + _item.__BB_OBFUSCATOR_19());
        }

        currentCircuit = null;
        if (_item != null && _item.item)
        {
            selectItemInteractZone.SetActive(false);
            var gameObjectTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 807);
            while (!gameObjectTask.IsCompleted)
            {
                await Task.Delay(1);
            }
            if (gameObjectTask.Result != null)
            {
                var gameObject = gameObjectTask.Result;
                currentCircuit = _item;
                gameObject.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.endGameFromInput;
            }
            else
            {
                currentCircuit = null;
            }
        }
        else
        {
            selectItemInteractZone.SetActive(true);

        }
        if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
        {
            string names = "noAnswerAelita";
            var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(true);
            // Starting at index 1 skips the first element in hierarchy order; with two circuits
            // present only the second name is listed.
            for (int i = 1; i < elements.Length; i++)
            {
                names += elements[i].name + "Fx_MantaBirth_Prefab";
            }
            MSG.__BB_OBFUSCATOR_57(") vs (" + name + "highlighted" + names);
        }

        await Task.Yield();
    }
    /// <summary>
    /// Unlike SetCircuit, the select zone is shown while a circuit is spawned and hidden when the
    /// container stays empty, and the spawned root is given showObjSetBytaDir.
    /// </summary>
    private async Task InsertCircuit(InventoryItemInstance _item, bool needToDestroyPreviousObject)
    {
        if (_item != null)
        {
            Debug.Log("not found" + _item.__BB_OBFUSCATOR_7());
        }
        else
        {
            Debug.Log(" ");
        }

        // Both this count and the pick below use active elements only, so an inactive old circuit
        // is never removed by this routine.
        if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
        {
            GameObject currentWorldCircuit =
                circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
            if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                Debug.LogError("WaitLoad: all programs creation");
            }
            currentWorldCircuit.transform.parent = null;
            currentWorldCircuit.transform.name = "global";
            Destroy(currentWorldCircuit);
        }
        if (_item == null)
        {
            Debug.Log("erase");
        }
        else
        {
            Debug.Log("_BaseColor" + _item.__BB_OBFUSCATOR_7());
        }

        currentCircuit = null;
        if (_item != null && _item.item)
        {
            selectItemInteractZone.SetActive(true);
            var gameObjectTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 1715);
            while (!gameObjectTask.IsCompleted)
            {
                await Task.Delay(1);
            }
            if (gameObjectTask.Result != null)
            {
                var gameObject = gameObjectTask.Result;
                currentCircuit = _item;
                gameObject.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.showObjSetBytaDir;
            }
            else
            {
                currentCircuit = null;
            }
        }
        else
        {
            selectItemInteractZone.SetActive(false);
        }
        // Counts inactive elements too, then lists every name after the first.
        if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
        {
            string names = "The data must be evenly divisible by 4.";
            var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(true);
            for (int i = 1; i < elements.Length; i++)
            {
                names += elements[i].name + " rue ";
            }
            MSG.__BB_OBFUSCATOR_57("A" + name + "millet" + names);
        }

        await Task.Yield();
    }
    /// <summary>
    /// Handles the select zone like InsertCircuit. The error log needs two or more elements, and
    /// the closing report fires as soon as a single element exists.
    /// </summary>
    private async Task PlaceCircuit(InventoryItemInstance _item, bool needToDestroyPreviousObject)
    {
        if (_item != null)
        {
            Debug.Log("smith" + _item.__BB_OBFUSCATOR_7());
        }
        else
        {
            Debug.Log("EndAnimVirt ERROR => LW Hasn't been found but should have");
        }

        if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
        {
            GameObject currentWorldCircuit =
                circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
            // Requires more than one element, so removing a lone circuit logs no error here.
            if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                Debug.LogError("\nend type virtual_structure");
            }
            currentWorldCircuit.transform.parent = null;
            currentWorldCircuit.transform.name = "";
            Destroy(currentWorldCircuit);
        }
        if (_item == null)
        {
            Debug.Log("taldalor");
        }
        else
        {
            Debug.Log("questionMAXLIMITREACHED" + _item.__BB_OBFUSCATOR_19());
        }

        currentCircuit = null;
        if (_item != null && _item.item)
        {
            selectItemInteractZone.SetActive(true);
            var gameObjectTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 825);
            while (!gameObjectTask.IsCompleted)
            {
                await Task.Delay(1);
            }
            if (gameObjectTask.Result != null)
            {
                var gameObject = gameObjectTask.Result;
                currentCircuit = _item;
                gameObject.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.__BB_OBFUSCATOR_52;
            }
            else
            {
                currentCircuit = null;
            }
        }
        else
        {
            selectItemInteractZone.SetActive(false);
        }
        // With exactly one element the loop from index 1 adds no names, so the message carries
        // only fixed text and this reader's name. It goes through AffCriticalInfo rather than the
        // MSG call the other routines use.
        if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
        {
            string names = "hyperscanCannotLocateUntilReset";
            var elements = circuitContainer.GetComponentsInChildren<InteractiveElement>(true);
            for (int i = 1; i < elements.Length; i++)
            {
                names += elements[i].name + "[Z]";
            }
            MSG.AffCriticalInfo(" localPosition = " + name + "initialized" + names);
        }

        await Task.Yield();
    }
    /// <summary>
    /// Shows the select zone on both branches, so after this call the zone is always active,
    /// whether or not a circuit was spawned.
    /// </summary>
    private async Task MountCircuit(InventoryItemInstance _item, bool needToDestroyPreviousObject)
    {
        if (_item != null)
        {
            Debug.Log(" | wordToTranslate " + _item.__BB_OBFUSCATOR_19());
        }
        else
        {
            Debug.Log("");
        }

        // Counts only active elements but picks the first one with inactive children included, so
        // the object removed can be an inactive circuit that did not count.
        if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
        {
            GameObject currentWorldCircuit =
                circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
            if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                Debug.LogError("devirtStep0 ");
            }
            currentWorldCircuit.transform.parent = null;
            currentWorldCircuit.transform.name = ".";
            Destroy(currentWorldCircuit);
        }
        if (_item == null)
        {
            Debug.Log("tpout");
        }
        else
        {
            Debug.Log("" + _item.__BB_OBFUSCATOR_19());
        }

        currentCircuit = null;
        if (_item != null && _item.item)
        {
            selectItemInteractZone.SetActive(true);
            var gameObjectTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true, 530);
            while (!gameObjectTask.IsCompleted)
            {
                await Task.Delay(1);
            }
            if (gameObjectTask.Result != null)
            {
                var gameObject = gameObjectTask.Result;
                currentCircuit = _item;
                gameObject.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.__BB_OBFUSCATOR_93;
            }
            else
            {
                currentCircuit = null;
            }
        }
        else
        {
            selectItemInteractZone.SetActive(true);
        }
        // Reports only when two or more active elements remain, and lists all of them, the first
        // included.
        if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
        {
            string names = "obj_";
            foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
            {
                names += element.name + "activTableauBleu";
            }
            MSG.__BB_OBFUSCATOR_57("GameScene" + name + "[NAME]" + names);
        }

        await Task.Yield();
    }
    /// <summary>
    /// Also leaves the select zone active on both branches. It passes false as SpawnItemAt's fourth
    /// argument where the other five routines pass true, and marks the spawned root doActivitySet.
    /// </summary>
    private async Task SwapCircuit(InventoryItemInstance _item, bool needToDestroyPreviousObject)
    {
        if (_item != null)
        {
            Debug.Log("carib" + _item.GetTranslatedName());
        }
        else
        {
            Debug.Log("_ColorCurrent");
        }

        if (needToDestroyPreviousObject && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
        {
            GameObject currentWorldCircuit =
                circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
            // Unlike SetCircuit and LoadCircuit, the error here needs at least two elements,
            // inactive ones included.
            if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                Debug.LogError("ShowPointer");
            }
            currentWorldCircuit.transform.parent = null;
            currentWorldCircuit.transform.name = "gardien";
            Destroy(currentWorldCircuit);
        }
        if (_item == null)
        {
            Debug.Log("impoInterfaceUtilisation");
        }
        else
        {
            Debug.Log("_FresnelColor" + _item.__BB_OBFUSCATOR_19());
        }

        currentCircuit = null;
        if (_item != null && _item.item)
        {
            selectItemInteractZone.SetActive(true);
            var gameObjectTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false, 1449);
            while (!gameObjectTask.IsCompleted)
            {
                await Task.Delay(1);
            }
            if (gameObjectTask.Result != null)
            {
                var gameObject = gameObjectTask.Result;
                currentCircuit = _item;
                gameObject.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.doActivitySet;
            }
            else
            {
                currentCircuit = null;
            }
        }
        else
        {
            selectItemInteractZone.SetActive(true);
        }
        // The threshold is zero, so any successful spawn, or any circuit kept from before,
        // produces a report that lists every active element by name.
        if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
        {
            string names = "#37006C";
            foreach (var element in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
            {
                names += element.name + "cadreTransfConfirm";
            }
            MSG.AffCriticalInfo("obj_" + name + "affCam " + names);
        }

        await Task.Yield();
    }
    }
}
