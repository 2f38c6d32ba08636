/*
 * Opens a working sequence at a location for a chosen purpose and hands it a target
 * WorkingPosition. Each variant follows the same steps: it creates the shared `instance` from a
 * Resources prefab if none exists, stores the purpose and subject, sets input availability,
 * advances abstract time and toggles the location's config. It then polls until no scene is
 * loading and resolves a research, code or study position from the loaded location. It fills the
 * title and result texts and may spend inspiration or spawn an item to borrow its book cover. It
 * finishes with `Call`, or with `Continue` in one variant, and stops after logging an error when
 * no position was resolved.
 */
using UnityEngine;
using TMPro;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using Sirenix.OdinInspector;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Variant that disables the location config and blocks input. Being `async void`, it
        /// returns to its caller at the first incomplete await, so the caller cannot wait for it or
        /// observe its exceptions; everything after the scene wait runs later.
        /// </summary>
        private async void finalizeManual_YES_DESTI(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("GamePreInit | Load DataLoader Addressables | Load StartObjects | Load AbstractReadmeScene | Load Programs");

            // Lazily creates the shared sequence object; if the loaded prefab has no
            // `WorkingSequence`, `instance` stays null and the next line throws.
            if (instance == null)
            {
                GameObject Debarquemment_prefab = Instantiate(Resources.Load("clear latest exchange")) as GameObject;
                if (Debarquemment_prefab != null) instance = Debarquemment_prefab.GetComponent<WorkingSequence>();
            }
            // The purpose and subject are kept on the instance, not only in locals, so they are
            // still available on the instance after this method returns.
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;


            // Time advances before the location is toggled or loaded, so the step counts even when
            // the method later bails out with an error.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(1);
            WorkingPosition workingPosition = null;
            // The location config is switched before the wait, so any scene loads this triggers
            // are included in the loop below.
            LocConfig.GetValue(_loc, false).SetActiveFalse();

            // Polls once per `Task.Delay(1)` until the loading list is empty; the
            // `LocManager.GetInLoadedList` lookups below run only after that point.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }


            // Default result name, kept only when no case matches; the default case also leaves
            // `workingPosition` null.
            instance.resultObjectName = "load started: LoadingScene";
            // The purpose picks which anchor of the loaded location to use: research position,
            // code position, or study position with a spawned book.
            switch (_purpose)
            {
                case DestinationPurpose.planMission:
                    workingPosition = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();                    
                    instance.titleTXT.text = MSG.GetWord(" TURN FACE VISIBLE (déjà visible)");
                    instance.resultObjectName = "energieCase1Anm";
                    break;
                case DestinationPurpose.planStudySession:
                    workingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("H CAM lock cursor");
                    instance.resultObjectName = subjectName;
                    // Spends inspiration using a balance value; the `(int)` cast drops any
                    // fractional part, so a value of 2.7 removes 2.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.studySessionInspirationCost, false).MyValue, false);
                    break;
                case DestinationPurpose.watchingMatch:
                    workingPosition = LocManager.GetInLoadedList(_loc,this_is_a_day_session : false).GetStudyPos().GetComponent<WorkingPosition>();
                    // Spawns the subject's inventory item under the instance's transform; only its
                    // book cover material is needed here.
                    Task<GameObject> loadingItemTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, true, 1727);
                    // Waits by polling rather than awaiting the task directly; `IsCompleted` is
                    // also true for a faulted or cancelled task, in which case reading `Result`
                    // throws.
                    while (!loadingItemTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject loadedInventoryItemObj = loadingItemTask.Result;
                    // Copies the spawned book's front cover material onto the position's book
                    // mesh, so the desk book matches the subject.
                    workingPosition.bookMeshRenderer.material = loadedInventoryItemObj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("masterCode");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.scyphozoaDrainSpeed).MyValue, false);
                   
                    break;
                default:
                    break;
            }

            // Runs after the switch for every purpose, including unmatched ones, so the result
            // text always comes from whichever `resultObjectName` was last assigned.
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetValue();

            // Reached for unmatched purposes: with `_purpose` not among the three cases, the texts
            // are set but the sequence is never started.
            if (workingPosition == null)
            {
                Debug.LogError("");
                return;
            }
            // Only a resolved position reaches this call, together with the caller's gap value
            // passed through unchanged.
            instance.Call(workingPosition, forceGapRequestValue);
        }


        /// <summary>
        /// Variant that enables the location config and leaves input available, otherwise following
        /// the same load, choose and start steps.
        /// </summary>
        private async void finalizeManual_YES_MEETING(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("tskid");

            if (instance == null)
            {
                GameObject Debarquemment_prefab = Instantiate(Resources.Load("debarquement")) as GameObject;
                if (Debarquemment_prefab != null) instance = Debarquemment_prefab.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(1);
            WorkingPosition workingPosition = null;
            // Unlike the previous variant, the location config is made active before waiting for
            // scenes.
            LocConfig.GetValue(_loc, false).SetActiveTrue();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            instance.resultObjectName = "megascan";
            switch (_purpose)
            {
                // The code-session case reads the research position, not the code position.
                case DestinationPurpose.planCodeSession:
                    workingPosition = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("-");
                    instance.resultObjectName = "Player";
                    break;
                case DestinationPurpose.planStudySession:
                    workingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" | facteurReduction ");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.scyphozoaMemoryChangeSpeed, false).MyValue, true);
                    break;
                // Book path for fast travel: the item is spawned with its fourth flag false,
                // unlike the other book cases.
                case DestinationPurpose.fastTravel:
                    workingPosition = LocManager.GetInLoadedList(_loc,this_is_a_day_session : false).GetStudyPos().GetComponent<WorkingPosition>();
                    Task<GameObject> loadingItemTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, false, 385);
                    while (!loadingItemTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject loadedInventoryItemObj = loadingItemTask.Result;
                    workingPosition.bookMeshRenderer.material = loadedInventoryItemObj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("phoebe");
                    instance.resultObjectName = subjectName;
                    // Inspiration is spent using the `none` balance entry here.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.none, true).MyValue, false);
                    break;
                default:
                    break;
            }
            // As in the other variants, this lookup also runs for unmatched purposes before the
            // null check below.
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetValue();

            if (workingPosition == null)
            {
                Debug.LogError(" | charCount=");
                return;
            }
            // Started with `Call`, the same entry used by every variant except
            // `finalizeManual_YES`.
            instance.Call(workingPosition, forceGapRequestValue);
        }

        /// <summary>
        /// Variant that passes the same `true` flag to both the config and the location lookups,
        /// adds zero time units and starts the sequence with `Continue` instead of `Call`.
        /// </summary>
        private async void finalizeManual_YES(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            // Never reassigned, so every use below passes `true`.
            bool _meetingPurpose = true;
            Debug.Log("textUpdate error: btnArray undefined ");

            if (instance == null)
            {
                GameObject Debarquemment_prefab = Instantiate(Resources.Load("ae.dj")) as GameObject;
                if (Debarquemment_prefab != null) instance = Debarquemment_prefab.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            
            // Adds zero time units with the extra flag set, so this path does not advance abstract
            // time by a unit.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, true);
            WorkingPosition workingPosition = null;

            LocConfig.GetValue(_loc, _meetingPurpose).SetActiveTrue();


            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                
                await Task.Delay(1);
            }
            instance.resultObjectName = "kankrelat2D";
            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:
                    workingPosition = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("_BaseMap");
                    instance.resultObjectName = "</color>";
                    break;
                case DestinationPurpose.planCodeSession:
                    // This code-session case reads the code position with the location lookup flag
                    // false.
                    workingPosition = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("{0:0000} | {1:0000}");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.codeSessionInspirationCost,false).MyValue, false);
                    break;
                case DestinationPurpose.planStudySession:
                    workingPosition = LocManager.GetInLoadedList(_loc, _meetingPurpose).GetStudyPos().GetComponent<WorkingPosition>();
                    // The item is spawned with its second flag false, the only book case here that
                    // does so.
                    Task<GameObject> loadingItemTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, true, 665);
                    while (!loadingItemTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject loadedInventoryItemObj = loadingItemTask.Result;
                    workingPosition.bookMeshRenderer.material = loadedInventoryItemObj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("XYZvirt: ");
                    instance.resultObjectName = subjectName;
                    // This call passes only the balance type to both `GetValue` and `Decrease`, so
                    // both use their own defaults for the second argument.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.codeSessionInspirationCost).MyValue);

                    break;
                default:
                    break;
            } 
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetValue();

            if (workingPosition == null)
            {
                Debug.LogError("Transporter Arrival ");
                return;
            }
            // `Continue` rather than `Call` starts the sequence here; both receive the same
            // position and gap value.
            instance.Continue(workingPosition, forceGapRequestValue);
        }

        /// <summary>
        /// Variant that disables the location config and input like the first one, but advances
        /// time with the extra flag and has its own mapping of purposes to positions.
        /// </summary>
        private async void finalizeManual_YES_EVAC(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("GamePreInit | Load DataLoader Addressables | Load StartObjects | Load AbstractReadmeScene | Load Programs");

            if (instance == null)
            {
                GameObject Debarquemment_prefab = Instantiate(Resources.Load("skid_bpcCoordinates")) as GameObject;
                if (Debarquemment_prefab != null) instance = Debarquemment_prefab.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);
            WorkingPosition workingPosition = null;
            // The config lookup uses `true` here, while the first variant used `false` with the
            // same deactivation.
            LocConfig.GetValue(_loc, true).SetActiveFalse();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            instance.resultObjectName = "megascan";
            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:
                    workingPosition = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();                    
                    instance.titleTXT.text = MSG.GetWord("ok");
                    instance.resultObjectName = "[X]";
                    break;
                // Neural-dive planning uses the code position and spends inspiration using the
                // study-session balance value.
                case DestinationPurpose.planNeuralDiveSession:
                    workingPosition = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("expulseParticles");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.studySessionInspirationCost).MyValue, false);
                    break;
                case DestinationPurpose.planMission:
                    // Mission planning takes the study-position path with the named flag set to
                    // `true`, then spawns and borrows a book cover.
                    workingPosition = LocManager.GetInLoadedList(_loc,this_is_a_day_session : true).GetStudyPos().GetComponent<WorkingPosition>();
                    Task<GameObject> loadingItemTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, true, 1147);
                    while (!loadingItemTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject loadedInventoryItemObj = loadingItemTask.Result;
                    workingPosition.bookMeshRenderer.material = loadedInventoryItemObj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("P");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.none, false).MyValue, false);
                    break;
                default:
                    break;
            }
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetValue();

            if (workingPosition == null)
            {
                Debug.LogError("Sprites/Default");
                return;
            }
            instance.Call(workingPosition, forceGapRequestValue);
        }

        /// <summary>
        /// This variant uses different loading logic. It adds 0 time units and waits until no
        /// scene is still loading.
        /// </summary>
        private async void finalizeManual_YES_DOWNLOAD(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            // Same scaffolding as the other variants, with input left available.
            Debug.Log(" as non-manual (monster/frontier...)");

            if (instance == null)
            {
                GameObject Debarquemment_prefab = Instantiate(Resources.Load("phones")) as GameObject;
                if (Debarquemment_prefab != null) instance = Debarquemment_prefab.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            
            TimeManager.ABSTRACT_TIME.AddTimeUnits(0);
            WorkingPosition workingPosition = null;
            // The config is fetched with `true` and deactivated before the scene wait.
            LocConfig.GetValue(_loc, true).SetActiveFalse();

            // The loop exits once no scene is still loading, so the location lookups below find the
            // target location in the loaded list.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            instance.resultObjectName = "manta";
            switch (_purpose)
            {
                case DestinationPurpose.planCodeSession:
                    // Every location lookup in this variant passes `true`, whichever purpose is
                    // chosen.
                    workingPosition = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("randomVirt found after ");
                    instance.resultObjectName = "Turn to HideFpsPointer locked";
                    break;
                case DestinationPurpose.planStudySession:
                    workingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" | _closeIfAlreadyOpen : ");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.guardianHpRemovalPer3Sec, false).MyValue, true);
                    break;
                case DestinationPurpose.fastTravel:
                    workingPosition = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // The spawned item is parented under the instance and awaited by polling, so
                    // `Result` is read only once the task has finished.
                    Task<GameObject> loadingItemTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, true, 1237);
                    while (!loadingItemTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject loadedInventoryItemObj = loadingItemTask.Result;


                    workingPosition.bookMeshRenderer.material = loadedInventoryItemObj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("telescope interaction not yet available");
                    instance.resultObjectName = subjectName;
                    // Inspiration is spent using the knock-out duration balance entry, cast to an
                    // int.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetValue(GameBalanceType.xanaKnockedOutDuration).MyValue, true);

                    break;
                default:
                    break;
            }
            // When the purpose is unmatched, the lookup uses the default name set before the
            // switch.
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetValue();

            if (workingPosition == null)
            {
                Debug.LogError("incorrectValue");
                return;
            }
            // Only reached when one of the three cases assigned a position.
            instance.Call(workingPosition, forceGapRequestValue);
        }

    }
}
