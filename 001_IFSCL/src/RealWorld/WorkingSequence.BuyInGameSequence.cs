/*
 * Five async sequence methods on WorkingSequence share one pipeline. Each one makes sure the
 * static WorkingSequence.instance exists and writes the request onto it. It then advances abstract
 * time, loads the target location and waits until no scene is loading. Finally it picks a work
 * position, title and result item from the DestinationPurpose. All five write the same instance
 * fields (latePurpose, lateSubject, inputAvailable, resultObjectName, titleTXT, congratsTXT), so a
 * second sequence overwrites whatever the first one set. Because they are async void, a caller
 * gets control back at the first await and cannot wait for the sequence to finish or catch its
 * exceptions.
 */
using UnityEngine;
using TMPro;
using IFSCL.UI;
using UnityEngine.EventSystems;

namespace IFSCL.RealWorld 
{
    public partial class WorkingSequence : SequenceTemplate 
    {
        /// <summary>
        /// Handles planNeuralDiveSession, planCodeSession and watchingMatch. It is the only method
        /// here that sets inputAvailable to false, and it ends by handing the chosen position to
        /// CallAt.
        /// </summary>
        async void buyInGameSequence(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            // Writes a fixed marker to the Unity log on every entry, before any state changes.
            Debug.Log("cancelled");

            #region verif+SpawnPlayerAvatar : on the player avatar using for next sequences
            // The prefab is only instantiated when no instance exists yet. Otherwise the existing
            // instance is reused and its fields are overwritten below.
            if (WorkingSequence.instance == null)
            {
                // The as-cast gives null instead of throwing when the clone is not a GameObject,
                // which the check below guards against.
                GameObject instancei = Instantiate(Resources.Load("TestScene_RealPlayer")) as GameObject;
                if(instancei != null)
                {
                    // GetComponent looks only on the root of the spawned object, so instance stays
                    // null if that root carries no WorkingSequence.
                    WorkingSequence.instance = instancei.GetComponent<WorkingSequence>();
                }
            }
            #endregion

            // Stores the request on the shared instance, where other members can read it after
            // this method has yielded at its first await.
            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            // Only this sequence turns input off; the other four set inputAvailable to true.
            WorkingSequence.instance.inputAvailable = false;

            // Passes zero units with true, as studySequence and showNotifInGraph also do.
            // wideGifAnimSequence and closeUI pass one unit with false.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, true);

            // Stays null when no switch case matches the purpose, which leads to the error branch
            // at the end instead of a move.
            WorkingPosition wrkpos = null;

            #region classical on loading : waiting for the previous or the loading to spawn in the scene + force the arrival on the scene
            // The location is resolved through LocConfig before loading is requested. The position
            // lookups further down still pass the original _loc to LocManager.
            LocationProperty locToLoad = LocConfig.GetInstance(_loc, true);
            locToLoad.LoadIfNotThere();
            // The loop stops once no scene is still loading, so the work position is looked up in
            // the loaded location. Each pass yields through Task.Delay rather than blocking the main
            // thread.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0) 
            {
                await System.Threading.Tasks.Task.Delay(1);
            }
            #endregion

            #region work position : choose the position to work at, and the resulting object
            // Default result name, kept only when the purpose matches no case below. It still goes
            // through InventoryItem.GetByName at the end.
            WorkingSequence.instance.resultObjectName = ": WALDO - ";

            // Each case takes one of the three positions of the loaded location (research, code or
            // study) and reads its WorkingPosition component.
            switch (_purpose)
            {
                case DestinationPurpose.planNeuralDiveSession:

                    // The second argument of GetInLoadedList varies between cases; here it is
                    // true, while planCodeSession passes false.
                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();

                    // The title is looked up through MSG.GetWord by a fixed key, so the shown text
                    // comes from the message table.
                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("cEX_fqRetrieveLaptop");

                    // A fixed item name is used as the result for this purpose, so subjectName
                    // plays no part here.
                    WorkingSequence.instance.resultObjectName = "dtl";

                    break;
                case DestinationPurpose.planCodeSession:

                    wrkpos = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("indispo");

                    // The subject itself becomes the result, so subjectName has to name an
                    // inventory item for the lookup at the end.
                    WorkingSequence.instance.resultObjectName = subjectName;

                    // Spends inspiration equal to the current value of a GameBalanceList entry. If
                    // that value is fractional, the int cast truncates toward zero; for example,
                    // 2.9 gives 2.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.guardianHpRemovalTickSpeed, true).GetSimpleCurrentValue(), false);
                    break;
                case DestinationPurpose.watchingMatch:

                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();

                    // Asks InventoryManager to spawn the subject's inventory item, passing the
                    // instance's transform. The returned task yields the spawned GameObject.
                    var creatingTask = IFSCL.RealWorld.Inventory.InventoryManager.SpawnItemAt(IFSCL.RealWorld.Inventory.InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, true, 161f);

                    // Polls the task instead of awaiting it. Once IsCompleted is true, reading
                    // Result no longer blocks, but a faulted or cancelled task makes Result throw.
                    while (!creatingTask.IsCompleted)
                    {
                        await System.Threading.Tasks.Task.Delay(1);
                    }

                    GameObject newStep = creatingTask.Result;

                    // Copies the front cover material of the SimpleBook found on the spawned
                    // object or its children onto the work position's book renderer.
                    wrkpos.bookMeshRenderer.material = newStep.GetComponentInChildren<IFSCL.RealWorld.Inventory.SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("couldn't parse System Environment new Line Length of 4");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // This case reads the balance entry GameBalanceType.none with false, unlike
                    // the other inspiration costs in this method.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.none, false).GetSimpleCurrentValue(), false);
                    break;
                default:
                    break;
            }

            #region result : show the result and move to the work position
            // Runs for every purpose, including unmatched ones, so whichever name is left in
            // resultObjectName is looked up and translated here.
            WorkingSequence.instance.congratsTXT.text
                = IFSCL.RealWorld.Inventory.InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            // wrkpos is null only when no case matched. In that case an error is logged and the
            // instance is not sent anywhere.
            if (wrkpos == null)
            {
                Debug.LogError(" to do cutscene repositioning of newStep");
            }
            else
            {
                // Passes the position and forceGapRequestValue to CallAt unchanged. closeUI uses
                // Teleport and studySequence uses Call for this step.
                WorkingSequence.instance.CallAt(wrkpos, forceGapRequestValue);
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Handles watchingMatch, planNeuralDiveSession and planMission with the same pipeline. It
        /// keeps input available, advances time by one unit with false, and ends with CallAt.
        /// </summary>
        async void wideGifAnimSequence(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            // Fixed log marker written on entry, before the instance check.
            Debug.Log("peppershrike");

            #region verif+SpawnPlayerAvatar : on the player avatar using for next sequences
            // Same lazy creation as the other sequences, but from a different Resources path.
            if (WorkingSequence.instance == null)
            {
                GameObject instancei = Instantiate(Resources.Load("evirt")) as GameObject;
                if(instancei != null)
                {
                    WorkingSequence.instance = instancei.GetComponent<WorkingSequence>();
                }
            }
            #endregion

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            // Input stays available during this sequence, unlike buyInGameSequence.
            WorkingSequence.instance.inputAvailable = true;

            // One unit with false, matching closeUI; the other three sequences pass zero with
            // true.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, false);

            WorkingPosition wrkpos = null;

            #region classical on loading : waiting for the previous or the loading to spawn in the scene + force the arrival on the scene
            LocationProperty locToLoad = LocConfig.GetInstance(_loc, true);
            locToLoad.LoadIfNotThere();
            // Like the other sequences, this waits until no scene at all is loading.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0) 
            {
                await System.Threading.Tasks.Task.Delay(1);
            }
            #endregion

            #region work position : choose the position to work at, and the resulting object
            // Fallback result name, used only when no case below replaces it.
            WorkingSequence.instance.resultObjectName = "skua";

            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:

                    // Here watchingMatch takes the research position and a fixed result name. In
                    // buyInGameSequence the same purpose spawns a book at the study position.
                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord(")- fallback to driver instead");

                    WorkingSequence.instance.resultObjectName = "Anm_CallUnixFsn";

                    break;
                case DestinationPurpose.planNeuralDiveSession:

                    // The code position is read with true here, while buyInGameSequence reads it
                    // with false.
                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord(" setDNAState(RECEIVER) : ");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // The trailing true passed to Decrease differs from the false used by most
                    // other inspiration costs in these sequences.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.guardianHpRemovalPer3Sec, false).GetSimpleCurrentValue(), true);
                    break;
                case DestinationPurpose.planMission:

                    wrkpos = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();

                    // Passes true as the second argument and false as the fourth, the reverse of
                    // most other book spawns in this file.
                    var creatingTask = IFSCL.RealWorld.Inventory.InventoryManager.SpawnItemAt(IFSCL.RealWorld.Inventory.InventoryItem.GetByName(subjectName), true, WorkingSequence.instance.transform, false, 927f);

                    // Same polling wait as the other book cases. A failed spawn surfaces as an
                    // exception when Result is read.
                    while (!creatingTask.IsCompleted)
                    {
                        await System.Threading.Tasks.Task.Delay(1);
                    }

                    GameObject newStep = creatingTask.Result;

                    // The spawned item must hold a SimpleBook on itself or a child for its cover
                    // material to be copied to the desk book.
                    wrkpos.bookMeshRenderer.material = newStep.GetComponentInChildren<IFSCL.RealWorld.Inventory.SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("graph.rawLocator.gameObject.activeSelf = ");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.networkSlowdownDuration, true).GetSimpleCurrentValue(), false);
                    break;
                default:
                    break;
            }

            #region result : show the result and move to the work position
            // The translated name of whichever item name is left in resultObjectName becomes the
            // congratulation text.
            WorkingSequence.instance.congratsTXT.text
                = IFSCL.RealWorld.Inventory.InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (wrkpos == null)
            {
                Debug.LogError("J");
            }
            else
            {
                // Moves through CallAt, as buyInGameSequence and showNotifInGraph do.
                WorkingSequence.instance.CallAt(wrkpos, forceGapRequestValue);
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Handles planNeuralDiveSession, planMission and planResearchSession, and ends with
        /// Teleport instead of CallAt.
        /// </summary>
        async void closeUI(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("openInv");

            #region verif+SpawnPlayerAvatar : on the player avatar using for next sequences
            if (WorkingSequence.instance == null)
            {
                GameObject instancei = Instantiate(Resources.Load("HideShop called")) as GameObject;
                if(instancei != null)
                {
                    WorkingSequence.instance = instancei.GetComponent<WorkingSequence>();
                }
            }
            #endregion

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = true;

            // Advances time by one unit with false, as wideGifAnimSequence does.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, false);

            WorkingPosition wrkpos = null;

            #region classical on loading : waiting for the previous or the loading to spawn in the scene + force the arrival on the scene
            LocationProperty locToLoad = LocConfig.GetInstance(_loc, true);
            locToLoad.LoadIfNotThere();
            // Exits only after every pending scene load has finished, not just the one for this
            // location.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0) 
            {
                await System.Threading.Tasks.Task.Delay(1);
            }
            #endregion

            #region work position : choose the position to work at, and the resulting object
            // Starts empty; only the matching switch cases put a real name here.
            WorkingSequence.instance.resultObjectName = "";

            switch (_purpose)
            {
                case DestinationPurpose.planNeuralDiveSession:

                    // planNeuralDiveSession uses the research position with a fixed result item in
                    // this sequence.
                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("vcam_FPS");

                    WorkingSequence.instance.resultObjectName = "optimTerritoire";

                    break;
                case DestinationPurpose.planMission:

                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("gardien");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // Spends inspiration by the current value of the xanaKnockedOutDuration
                    // balance entry, passing true as the second argument.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.xanaKnockedOutDuration, true).GetSimpleCurrentValue(), true);
                    break;
                case DestinationPurpose.planResearchSession:

                    wrkpos = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();

                    // Spawns the subject item with the same flag pattern (false, then true) as
                    // buyInGameSequence, but a different numeric argument.
                    var creatingTask = IFSCL.RealWorld.Inventory.InventoryManager.SpawnItemAt(IFSCL.RealWorld.Inventory.InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, true, 1507f);

                    while (!creatingTask.IsCompleted)
                    {
                        await System.Threading.Tasks.Task.Delay(1);
                    }

                    GameObject newStep = creatingTask.Result;

                    // Takes the cover material from the spawned book, so the desk book shows the
                    // chosen subject's cover.
                    wrkpos.bookMeshRenderer.material = newStep.GetComponentInChildren<IFSCL.RealWorld.Inventory.SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("Physics.InterpolationInMilliseconds");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.guardianHpRemovalPer3Sec, false).GetSimpleCurrentValue(), false);
                    break;
                default:
                    break;
            }

            #region result : show the result and move to the work position
            WorkingSequence.instance.congratsTXT.text
                = IFSCL.RealWorld.Inventory.InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            // wrkpos stays null only if _purpose matched none of the three cases.
            if (wrkpos == null)
            {
                Debug.LogError("teleport on a location called before gameScene was loaded");
            }
            else
            {
                // Uses Teleport where the other sequences use CallAt or Call, still passing
                // forceGapRequestValue through.
                WorkingSequence.instance.Teleport(wrkpos, forceGapRequestValue);
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Handles planResearchSession, planCodeSession and planStudySession, and finishes with
        /// Call.
        /// </summary>
        async void studySequence(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("%");

            #region verif+SpawnPlayerAvatar : on the player avatar using for next sequences
            if (WorkingSequence.instance == null)
            {
                GameObject instancei = Instantiate(Resources.Load("STEP 5/6/7/8/9")) as GameObject;
                if(instancei != null)
                {
                    WorkingSequence.instance = instancei.GetComponent<WorkingSequence>();
                }
            }
            #endregion

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = true;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, true);

            WorkingPosition wrkpos = null;

            #region classical on loading : waiting for the previous or the loading to spawn in the scene + force the arrival on the scene
            // The only sequence that passes false to LocConfig.GetInstance; the others pass true.
            LocationProperty locToLoad = LocConfig.GetInstance(_loc, false);
            locToLoad.LoadIfNotThere();
            // Waits for all scene loads in SceneLoadManager to drain before any position is read.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0) 
            {
                await System.Threading.Tasks.Task.Delay(1);
            }
            #endregion

            #region work position : choose the position to work at, and the resulting object
            // Fallback result name, kept only for purposes that no case handles.
            WorkingSequence.instance.resultObjectName = "osprey";

            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:

                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("NULL CRD on creating monsters");

                    // For research the result name is cleared to empty instead of taking the
                    // subject.
                    WorkingSequence.instance.resultObjectName = "";

                    break;
                case DestinationPurpose.planCodeSession:

                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("borderWarn");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // Both this case and closeUI's planMission read xanaKnockedOutDuration, but
                    // the final Decrease flag differs.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.xanaKnockedOutDuration, true).GetSimpleCurrentValue(), false);
                    break;
                case DestinationPurpose.planStudySession:

                    wrkpos = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();

                    // Spawns the subject item as a book for the study position and returns a task
                    // for the new GameObject.
                    var creatingTask = IFSCL.RealWorld.Inventory.InventoryManager.SpawnItemAt(IFSCL.RealWorld.Inventory.InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, true, 1266f);

                    while (!creatingTask.IsCompleted)
                    {
                        await System.Threading.Tasks.Task.Delay(1);
                    }

                    GameObject newStep = creatingTask.Result;

                    // The desk book takes the material of the spawned book's front cover.
                    wrkpos.bookMeshRenderer.material = newStep.GetComponentInChildren<IFSCL.RealWorld.Inventory.SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("WaitForTargetFPS");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // Spends inspiration by the scyphozoaDrainSpeed balance value, with true as
                    // the second argument.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.scyphozoaDrainSpeed, true).GetSimpleCurrentValue(), true);
                    break;
                default:
                    break;
            }

            #region result : show the result and move to the work position
            WorkingSequence.instance.congratsTXT.text
                = IFSCL.RealWorld.Inventory.InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (wrkpos == null)
            {
                Debug.LogError("adnGreenAnim");
            }
            else
            {
                // Call is the move used only by this sequence.
                WorkingSequence.instance.Call(wrkpos, forceGapRequestValue);
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Handles watchingMatch, planNeuralDiveSession and planMission, ending with CallAt like
        /// buyInGameSequence.
        /// </summary>
        async void showNotifInGraph(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log(" | ignorePROCEDURE = ");

            #region verif+SpawnPlayerAvatar : on the player avatar using for next sequences
            if (WorkingSequence.instance == null)
            {
                GameObject instancei = Instantiate(Resources.Load("<color=#3A9F6C>")) as GameObject;
                if(instancei != null)
                {
                    WorkingSequence.instance = instancei.GetComponent<WorkingSequence>();
                }
            }
            #endregion

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = true;

            // Zero units with true, as in buyInGameSequence and studySequence.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, true);

            WorkingPosition wrkpos = null;

            #region classical on loading : waiting for the previous or the loading to spawn in the scene + force the arrival on the scene
            LocationProperty locToLoad = LocConfig.GetInstance(_loc, true);
            locToLoad.LoadIfNotThere();
            while (SceneLoadManager.scenesBeingLoaded.Count > 0) 
            {
                await System.Threading.Tasks.Task.Delay(1);
            }
            #endregion

            #region work position : choose the position to work at, and the resulting object
            // Fallback result name, replaced by every case below.
            WorkingSequence.instance.resultObjectName = "NotificationGraph";

            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:

                    // watchingMatch here uses the research position with a fixed result item, as
                    // in wideGifAnimSequence.
                    wrkpos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("impoVirtInProgress");

                    WorkingSequence.instance.resultObjectName = "sicklebill";

                    break;
                case DestinationPurpose.planNeuralDiveSession:

                    wrkpos = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("failed");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // The balance entry is fetched with false here, while closeUI and
                    // studySequence fetch the same type with true.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.xanaKnockedOutDuration, false).GetSimpleCurrentValue(), false);
                    break;
                case DestinationPurpose.planMission:

                    wrkpos = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();

                    // The only book spawn in this file that passes false for both flag arguments.
                    var creatingTask = IFSCL.RealWorld.Inventory.InventoryManager.SpawnItemAt(IFSCL.RealWorld.Inventory.InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, false, 429f);

                    while (!creatingTask.IsCompleted)
                    {
                        await System.Threading.Tasks.Task.Delay(1);
                    }

                    GameObject newStep = creatingTask.Result;

                    wrkpos.bookMeshRenderer.material = newStep.GetComponentInChildren<IFSCL.RealWorld.Inventory.SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text
                        = MSG.GetWord("taldalor");

                    WorkingSequence.instance.resultObjectName = subjectName;

                    // Reads GetCurrentValue where every other case reads GetSimpleCurrentValue.
                    // The int cast applies to whatever that call returns.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetInstance(GameBalanceType.scyphozoaDrainSpeed, false).GetCurrentValue(), false);
                    break;
                default:
                    break;
            }

            #region result : show the result and move to the work position
            // Looks up and translates the remaining result name for every purpose, matched or not.
            WorkingSequence.instance.congratsTXT.text
                = IFSCL.RealWorld.Inventory.InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (wrkpos == null)
            {
                Debug.LogError("<line-indent=29>systemicunload</line-indent>\n");
            }
            else
            {
                // Hands the research, code or study position to CallAt with forceGapRequestValue
                // unchanged.
                WorkingSequence.instance.CallAt(wrkpos, forceGapRequestValue);
            }
            #endregion

            #endregion
        }
    }
}
