/*
 * Five async void methods move the shared WorkingSequence instance to a working position at a
 * location. Each one creates the instance from a Resources prefab if none exists, stores the
 * purpose and subject on it, sets the abstract time unit, starts a scene load for the location and
 * polls until SceneLoadManager.scenesBeingLoaded is empty. A switch on the purpose then picks a
 * WorkingPosition, sets the title and result name, and for some purposes spends inspiration or
 * spawns the subject item and copies its book cover. The result text is then filled, and the
 * instance is sent to the position through a different movement method per entry point.
 */
using IFSCL.UI;
using IFSCL.RealWorld;
using UnityEngine;
using TMPro;
using System;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Entry point that loads the location's battle scene and finishes with GOTOPos. Because it
        /// is async void, callers cannot await it or catch its exceptions; the method returns to
        /// them at the first await in the loading loop.
        /// </summary>
        public async void NoGame1(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("");
            // The prefab is instantiated only when no instance exists yet, so every later call
            // reuses the same object and overwrites its fields.
            if(instance == null)
            {
                GameObject newFx = Instantiate(Resources.Load("close")) as GameObject;
                if (newFx != null)
                {
                    instance = newFx.GetComponent<WorkingSequence>();
                }
            }
            // Purpose and subject are written before any await, so the shared instance holds this
            // call's values while the scene loads.
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            // Each entry point passes its own pair here: NoGame1 uses unit 0 and shows abstract
            // time, NoGame2 uses 1 and shows it, NoGame3 and NoResult use 0 and hide it, NoGame5
            // uses 1 and shows it.
            TimeManager.ABSTRACT_TIME.SetCurrentUnit(0, showabstractTime: true);
            WorkingPosition wPos = null;
            // The scene load is only started here and is tracked through
            // SceneLoadManager.scenesBeingLoaded, which the loop below drains before any position
            // is looked up.
            LocConfig.GetLocInfoFromAnyScene(_loc, true).LoadBattleScene();
            // The loop waits until no scene is still loading, so loading is fully done. Each
            // Task.Delay yields, so the main thread is never blocked.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            // This default stays in place for any purpose whose case does not replace it,
            // including unhandled purposes, so the result text below always has a name to look up.
            instance.resultObjectName = "used";
            // Only three purposes are handled here; any other leaves wPos null, and the method
            // logs an error after setting the result text.
            switch (_purpose)
            {
                case DestinationPurpose.planStudySession:
                    // The lookup relies on the location being in the loaded list, which is why it
                    // comes after the loading loop and not before it.
                    wPos = LocManager.GetInLoadedList(_loc).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("");
                    instance.resultObjectName = "rewind";
                    break;
                case DestinationPurpose.fastTravel:
                    wPos = LocManager.GetInLoadedList(_loc).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("---------------------RE INIT BATTLES---------------");
                    instance.resultObjectName = subjectName;
                    // The balance value is cast to int before it is spent. If Get returns a
                    // fractional value, the cast truncates toward zero, so 2.7 spends 2.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.studySessionInspirationCost, true).Get());
                    break;
                case DestinationPurpose.destinationChoice:
                    wPos = LocManager.GetInLoadedList(_loc).GetStudyPos().GetComponent<WorkingPosition>();
                    // The item is spawned under the shared instance's transform. The returned task
                    // is polled with one-millisecond delays rather than awaited directly, so
                    // control keeps returning to the main loop between checks.
                    Task<GameObject> pieceSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetRef(subjectName), crossLoc: false, WorkingSequence.instance.transform, sendRandomMessage: true, 1412f);
                    while (!pieceSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    // Result is read only after IsCompleted is true, so it does not block; a
                    // faulted spawn task makes this read throw an AggregateException.
                    GameObject piece = pieceSpawn.Result;
                    // The spawned item must have a SimpleBook somewhere in its children. Its front
                    // cover material is assigned to the position's book mesh so the book shown at
                    // the position matches the chosen item.
                    wPos.bookMeshRenderer.material = piece.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("SetDate");
                    instance.resultObjectName = subjectName;
                    // Unlike the fastTravel case, this spend passes colorEffect: true.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.networkSlowdownDuration, true).Get(), colorEffect: true);
                    break;
                default:
                    break;
            }
            // The result text is filled before the null check, so it is updated even when no
            // position was found and the method returns early.
            instance.congratsTXT.text = InventoryItem.GetRef(instance.resultObjectName).GetSentence();
            // A null position means the purpose matched no case. The method then logs and stops
            // without moving the instance, which keeps the fields set above.
            if(wPos == null)
            {
                Debug.LogError("MainCameraMENU");
                return;
            }
            // forceGapRequestValue is passed through unchanged from the caller.
            instance.GOTOPos(wPos, forceGapRequestValue);
        }
        /// <summary>
        /// Same flow as NoGame1, but it loads the outdoor scene, fills the result text with
        /// GetFreeTierItemName and finishes with GOTOPosDoorOutside.
        /// </summary>
        public async void NoGame2(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("exe");
            if (instance == null)
            {
                GameObject newFx = Instantiate(Resources.Load("UNKNOWN")) as GameObject;
                if (newFx != null)
                {
                    instance = newFx.GetComponent<WorkingSequence>();
                }
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.SetCurrentUnit(1, showabstractTime: true);
            WorkingPosition wPos = null;
            LocConfig.GetLocInfoFromAnyScene(_loc, true).LoadOutdoorScene();
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            // The default result name set after loading, kept only when the purpose is not
            // sendMech, setDestinationPlanning or watchingMatch.
            instance.resultObjectName = "false";
            switch (_purpose)
            {
                case DestinationPurpose.sendMech:
                    wPos = LocManager.GetInLoadedList(_loc).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("to arena");
                    instance.resultObjectName = "overwing";
                    break;
                case DestinationPurpose.setDestinationPlanning:
                    // Only this case passes true as the second argument of GetInLoadedList; the
                    // other two use the one-argument form.
                    wPos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("setDestination ");
                    instance.resultObjectName = subjectName;
                    // This case and watchingMatch spend the same balance entry but pass false here
                    // and true there as the GetREF flag.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.guardianHpRemovalPer3Sec, false).Get());
                    break;
                case DestinationPurpose.watchingMatch:
                    wPos = LocManager.GetInLoadedList(_loc).GetEquipPosition().GetComponent<WorkingPosition>();
                    // sendRandomMessage is false here, while NoGame1 passes true for its spawn.
                    Task<GameObject> pieceSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetRef(subjectName), crossLoc: false, WorkingSequence.instance.transform, sendRandomMessage: false, 1403f);
                    while (!pieceSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject piece = pieceSpawn.Result;
                    wPos.bookMeshRenderer.material = piece.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.guardianHpRemovalPer3Sec, true).Get());
                    break;
                default:
                    break;
            }
            // Unlike NoGame1, the result text here comes from GetFreeTierItemName, not
            // GetSentence.
            instance.congratsTXT.text = InventoryItem.GetRef(instance.resultObjectName).GetFreeTierItemName();
            if(wPos == null)
            {
                Debug.LogError("virtualShellAccess");
                return;
            }
            instance.GOTOPosDoorOutside(wPos, forceGapRequestValue);
        }
        /// <summary>
        /// Private variant that loads the start scene and finishes with GOTOPosInside. It is the
        /// only entry point that sets inputAvailable to false.
        /// </summary>
        private async void NoGame3(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("Forest");
            if (instance == null)
            {
                GameObject newFx = Instantiate(Resources.Load("powerScanner")) as GameObject;
                if (newFx != null)
                {
                    instance = newFx.GetComponent<WorkingSequence>();
                }
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            // Written before the scene load, so input stays disabled for the whole load and move.
            instance.inputAvailable = false;
            TimeManager.ABSTRACT_TIME.SetCurrentUnit(0, showabstractTime: false);
            WorkingPosition wPos = null;
            LocConfig.GetLocInfoFromAnyScene(_loc, true).LoadStartScene();
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            instance.resultObjectName = "SET TEXT ";
            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:
                    // This case and planNeuralDiveSession pass true to GetInLoadedList;
                    // planMission below uses the one-argument form.
                    wPos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" doesn't match the chapter it should be unlocked in");
                    instance.resultObjectName = "burning";
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    wPos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("SetupFirstAttack DayFragments ");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.codeSessionInspirationCost, true).Get());
                    break;
                case DestinationPurpose.planMission:
                    wPos = LocManager.GetInLoadedList(_loc).GetStudyPos().GetComponent<WorkingPosition>();
                    // Only this variant and NoGame5 spawn with crossLoc: true.
                    Task<GameObject> pieceSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetRef(subjectName), crossLoc: true, WorkingSequence.instance.transform, sendRandomMessage: false, 701f);
                    while (!pieceSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject piece = pieceSpawn.Result;
                    wPos.bookMeshRenderer.material = piece.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("Degrouper nested ENDED ");
                    instance.resultObjectName = subjectName;
                    // Spends inspiration with the color effect, using false as the GetREF flag.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.networkSlowdownDuration, false).Get(), colorEffect: true);
                    break;
                default:
                    break;
            }
            // As in NoGame1, the result text uses GetSentence and is set before the null check.
            instance.congratsTXT.text = InventoryItem.GetRef(instance.resultObjectName).GetSentence();
            if(wPos == null)
            {
                Debug.LogError("[");
                return;
            }
            // GOTOPosInside is reached only when one of the three cases found a position.
            instance.GOTOPosInside(wPos, forceGapRequestValue);
        }
        /// <summary>
        /// Private variant that loads the menu scene, fills the result text with
        /// GetFreeTierItemName and finishes with SETPosOutdoor.
        /// </summary>
        private async void NoResult(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("ShowNavWheel false");
            if (instance == null)
            {
                GameObject newFx = Instantiate(Resources.Load("noreponse")) as GameObject;
                if (newFx != null)
                {
                    instance = newFx.GetComponent<WorkingSequence>();
                }
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.SetCurrentUnit(0, showabstractTime: false);
            WorkingPosition wPos = null;
            // The polling loop below is the same one used in every entry point.
            LocConfig.GetLocInfoFromAnyScene(_loc, true).LoadMenuScene();
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            instance.resultObjectName = "0";
            switch (_purpose)
            {
                case DestinationPurpose.planCodeSession:
                    // Every lookup in this method passes true to GetInLoadedList.
                    wPos = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("basicAttack_");
                    instance.resultObjectName = "------------------RAZ 003-------------------";
                    break;
                case DestinationPurpose.planStudySession:
                    wPos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("OnZoomBackClick");
                    instance.resultObjectName = subjectName;
                    // Both spending cases in this method pass false as the GetREF flag and request
                    // the color effect.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.guardianHpRemovalTickSpeed, false).Get(), colorEffect: true);
                    break;
                case DestinationPurpose.fastTravel:
                    wPos = LocManager.GetInLoadedList(_loc, true).GetEquipPosition().GetComponent<WorkingPosition>();
                    // The spawn is polled exactly like the other variants; the position's book
                    // cover is replaced only after the task completes.
                    Task<GameObject> pieceSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetRef(subjectName), crossLoc: false, WorkingSequence.instance.transform, sendRandomMessage: true, 387f);
                    while (!pieceSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject piece = pieceSpawn.Result;
                    wPos.bookMeshRenderer.material = piece.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("ITEM HANDLE Detected");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, false).Get(), colorEffect: true);
                    break;
                default:
                    break;
            }
            // Set before the null check, so even an unhandled purpose updates the result text.
            instance.congratsTXT.text = InventoryItem.GetRef(instance.resultObjectName).GetFreeTierItemName();
            if(wPos == null)
            {
                Debug.LogError("no character found to SEND to TRANSPORTER");
                return;
            }
            // The only entry point that moves the instance through SETPosOutdoor.
            instance.SETPosOutdoor(wPos, forceGapRequestValue);
        }
        /// <summary>
        /// Private variant that loads the study scene, fills the result text with GetSentence and
        /// finishes with GOTOPosQuest.
        /// </summary>
        private async void NoGame5(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("failed");
            if (instance == null)
            {
                GameObject newFx = Instantiate(Resources.Load("Issue SetCurrentUnit to dateTime Hour: ")) as GameObject;
                if (newFx != null)
                {
                    instance = newFx.GetComponent<WorkingSequence>();
                }
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.SetCurrentUnit(1, showabstractTime: true);
            WorkingPosition wPos = null;
            LocConfig.GetLocInfoFromAnyScene(_loc, true).LoadStudyScene();
            // As in NoGame1, this waits until no scene is still loading.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            instance.resultObjectName = "eout";
            switch (_purpose)
            {
                case DestinationPurpose.setDestinationPlanning:
                    // This case sets a fixed result name and spends no inspiration, like the first
                    // case in every other variant.
                    wPos = LocManager.GetInLoadedList(_loc).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("waterthrush");
                    instance.resultObjectName = " | charCount=";
                    break;
                case DestinationPurpose.watchingMatch:
                    wPos = LocManager.GetInLoadedList(_loc).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("meduse");
                    instance.resultObjectName = subjectName;
                    // watchingMatch and planNeuralDiveSession spend from the same balance entry,
                    // with true and false as the GetREF flag respectively.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, true).Get(), colorEffect: true);
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    wPos = LocManager.GetInLoadedList(_loc, true).GetEquipPosition().GetComponent<WorkingPosition>();
                    // Spawns with both crossLoc and sendRandomMessage set to true, a combination
                    // used by no other variant.
                    Task<GameObject> pieceSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetRef(subjectName), crossLoc: true, WorkingSequence.instance.transform, sendRandomMessage: true, 1266f);
                    while (!pieceSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject piece = pieceSpawn.Result;
                    wPos.bookMeshRenderer.material = piece.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("Sequences/ShopSequence");
                    instance.resultObjectName = subjectName;
                    // Unlike the watchingMatch spend above, this one passes no colorEffect
                    // argument.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, false).Get());
                    break;
                default:
                    break;
            }
            // Uses GetSentence, like NoGame1 and NoGame3.
            instance.congratsTXT.text = InventoryItem.GetRef(instance.resultObjectName).GetSentence();
            // Any purpose other than the three handled above ends here with an error log and no
            // move.
            if(wPos == null)
            {
                Debug.LogError(") LOAD TEXT: ");
                return;
            }
            // forceGapRequestValue reaches GOTOPosQuest unchanged, as in the other entry points.
            instance.GOTOPosQuest(wPos, forceGapRequestValue);
        }
    }
}
