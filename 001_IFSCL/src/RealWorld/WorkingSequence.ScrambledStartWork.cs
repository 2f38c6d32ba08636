/*
 * Starts a real-world working session. Each static entry point makes sure one WorkingSequence
 * instance exists, stores the requested purpose and subject on it, advances abstract time and
 * moves to the requested location. It then polls until SceneLoadManager reports no scene still
 * loading. A switch on the purpose picks a WorkingPosition from the loaded location, fills the
 * title and congrats texts and may charge inspiration, first spawning the subject item when its
 * book cover is needed. All five methods then pass the chosen position to the instance's Call, or
 * log an error and stop; they share the static instance, so overlapping calls write the same
 * fields.
 */
using System;
using System.Threading.Tasks;

using TMPro;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

using DG.Tweening;

using IFSCL.UI;
using IFSCL.RealWorld.Inventory;

using UnityEngine.Rendering;
using Random = UnityEngine.Random;


namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Async void, so callers cannot await it: control returns to them at the first await that
        /// has to wait, and the rest runs later. Handles planResearchSession, planCodeSession and
        /// planStudySession. Any other purpose still gets the shared setup (stored fields, time,
        /// move, congrats text) but ends at the null check below.
        /// </summary>
        async public static void Source(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 1)
        {

            Debug.Log("Source");

            // The instance is static and reused across calls and across all five entry points.
            // Only a call that finds it null instantiates a prefab from Resources and takes its
            // WorkingSequence component.
            if (WorkingSequence.instance == null)
            {
                GameObject go = Instantiate(Resources.Load("PV inferior to 0")) as GameObject;
                if (go != null)
                {
                    WorkingSequence.instance = go.GetComponent<WorkingSequence>();
                }
            }

            // Purpose and subject are written to the instance before anything is awaited, so code
            // reading latePurpose and lateSubject sees the latest request even while scenes are
            // still loading.
            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = false;

            // Source adds 1 abstract time unit with the flag false. The other entry points pass 0
            // or 1 and differ in the flag, so check each one before assuming they advance time
            // alike.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, false);

            WorkingPosition selectedWorkingPosition = null;

            LocConfig.Get(_loc, true).MoveTo();

            // This loop polls once per delay until no scene is still loading.
            // It needs MoveTo to have queued its loads first. Otherwise the count may already be
            // zero and the position lookup below runs against the old scene.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // Default result name, kept only when no case below replaces it. The congrats text is
            // looked up from whatever name remains after the switch.
            WorkingSequence.instance.resultObjectName = "dLight_dawnRain";

            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:
                    // Research session: the position is the loaded location's research spot, the
                    // result is a fixed item rather than the subject, and no inspiration is
                    // charged.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("_BaseTex");
                    WorkingSequence.instance.resultObjectName = "DoLookAtComplete called but target is Null  - check mixamoRig";
                    break;
                case DestinationPurpose.planCodeSession:
                    // Code session: the subject itself becomes the result item, and inspiration is
                    // reduced by a game-balance value.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("at");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // The balance value is cast to int before Decrease, which drops any fractional
                    // part toward zero; for example 3.9 becomes 3 and -1.5 becomes -1.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, true).GetValue(), true);
                    break;
                case DestinationPurpose.planStudySession:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // Study session: the subject item is spawned first because its book cover is
                    // copied onto the working position below. SpawnItemAt returns a task, which is
                    // polled instead of awaited directly.
                    var _itemCoroutine = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, WorkingSequence.instance.transform, true, 1201f);

                    // The loop ends once the task reaches any final state: success, fault or
                    // cancellation.
                    while (!_itemCoroutine.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    // Result is read only after completion, so it does not block. If the spawn
                    // faulted or was cancelled, this read throws, and inside async void that
                    // exception does not reach the caller.
                    var _itemBuilded = _itemCoroutine.Result;

                    // Gives the position's book the spawned item's front-cover material. It
                    // expects a SimpleBook component somewhere under the spawned object.
                    selectedWorkingPosition.bookMeshRenderer.material = _itemBuilded.GetComponentInChildren<SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("... 7.75.SCHAEFFER");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.networkSlowdownDuration, true).GetValue(), true);
                    break;
            }

            // Runs before the null check, so an unmatched purpose still sets the congrats text
            // from the default result name above.
            WorkingSequence.instance.congratsTXT.text = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            // Null means either no case matched or the chosen spot has no WorkingPosition
            // component. The method then logs and returns without Call, leaving the location move
            // and inputAvailable as already set.
            if (selectedWorkingPosition == null)
            {
                Debug.LogError("pink");
                return;
            }

            // Hands control to the instance with the chosen position and the gap value. The gap
            // value is 1 when the caller omits it.
            WorkingSequence.instance.Call(selectedWorkingPosition, forceGapRequestValue);
        }


        /// <summary>
        /// Follows the same flow as Source, but sets inputAvailable to true and adds 0 time units.
        /// It handles planResearchSession, planCodeSession and watchingMatch.
        /// </summary>
        async public static void FindFromAdrift(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 1)
        {

            Debug.Log("carteGraph_distribute");

            if (WorkingSequence.instance == null)
            {
                GameObject go = Instantiate(Resources.Load("FindFromAdrift")) as GameObject;
                if (go != null)
                {
                    WorkingSequence.instance = go.GetComponent<WorkingSequence>();
                }
            }

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = true;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, false);

            WorkingPosition selectedWorkingPosition = null;

            // LocConfig.Get receives false here, while Source passes true. The poll below still
            // waits for every pending scene load.
            LocConfig.Get(_loc, false).MoveTo();

            // This variant waits until no scene is loading at all, as the other variants do.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            WorkingSequence.instance.resultObjectName = "stop";

            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:
                    // Research case: a fixed result item, no inspiration cost.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("Sprites/Default");
                    WorkingSequence.instance.resultObjectName = " ";
                    break;
                case DestinationPurpose.planCodeSession:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("CALL PORTRAITS");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // The code-session charge uses the codeSessionInspirationCost balance entry,
                    // cast to int as in Source.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.codeSessionInspirationCost, true).GetValue(), true);
                    break;
                case DestinationPurpose.watchingMatch:
                    // watchingMatch plays the role of the study case. It uses the study position,
                    // spawns the subject item with the first flag false, and copies its book cover
                    // once the spawn task completes.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    var _itemCoroutine = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, true, 1565f);

                    while (!_itemCoroutine.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    // Read after completion, so it does not block. A faulted or cancelled spawn
                    // throws here.
                    var _itemBuilded = _itemCoroutine.Result;

                    selectedWorkingPosition.bookMeshRenderer.material = _itemBuilded.GetComponentInChildren<SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("NOTFOUND");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // This charge uses the xanaKnockedOutDuration balance entry.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.xanaKnockedOutDuration, true).GetValue(), true);
                    break;
            }

            // As in Source, this happens before the null check, so an unmatched purpose shows the
            // default result name.
            WorkingSequence.instance.congratsTXT.text = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (selectedWorkingPosition == null)
            {
                Debug.LogError("skidCannotEmbarkLW");
                return;
            }

            // Reached only when a case matched and its spot held a WorkingPosition component.
            WorkingSequence.instance.Call(selectedWorkingPosition, forceGapRequestValue);
        }


        /// <summary>
        /// Same flow, with input disabled and 0 time units added with the flag true. Positions are
        /// mapped differently: planCodeSession uses the research spot, planStudySession the code
        /// spot, and fastTravel the study spot together with the item spawn.
        /// </summary>
        async public static void EnableAI(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 1)
        {

            Debug.Log("EnableAI");

            if (WorkingSequence.instance == null)
            {
                GameObject go = Instantiate(Resources.Load("")) as GameObject;
                if (go != null)
                {
                    WorkingSequence.instance = go.GetComponent<WorkingSequence>();
                }
            }

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = false;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, true);

            WorkingPosition selectedWorkingPosition = null;

            LocConfig.Get(_loc, true).MoveTo();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // Default result name, replaced in every matched case below.
            WorkingSequence.instance.resultObjectName = "tentative de switch vers tour ";

            switch (_purpose)
            {
                case DestinationPurpose.planCodeSession:
                    // No inspiration cost in this case, and the result is a fixed item rather than
                    // the subject.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("GAME SCENE WAITING FOR LOAD - wait for loadingScene to be active");
                    WorkingSequence.instance.resultObjectName = "indispo";
                    break;
                case DestinationPurpose.planStudySession:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("functionProtectedByMC");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // Charges the xanaKnockedOutDuration balance value, cast to int.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.xanaKnockedOutDuration, true).GetValue(), true);
                    break;
                case DestinationPurpose.fastTravel:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // Both boolean arguments of SpawnItemAt are false here, unlike the other spawn
                    // calls in this file. The numeric argument also differs per entry point.
                    var _itemCoroutine = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, false, 764f);

                    while (!_itemCoroutine.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    var _itemBuilded = _itemCoroutine.Result;

                    // The spawned item must contain a SimpleBook component for the cover copy to
                    // work.
                    selectedWorkingPosition.bookMeshRenderer.material = _itemBuilded.GetComponentInChildren<SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text = MSG.GetWord(") of folder name ");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // GetREF is called with false for codeSessionInspirationCost here, while
                    // FindFromAdrift passes true for the same entry.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.codeSessionInspirationCost, false).GetValue(), true);
                    break;
            }

            // Uses whichever result name the matched case set, or the default when nothing
            // matched.
            WorkingSequence.instance.congratsTXT.text = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (selectedWorkingPosition == null)
            {
                Debug.LogError("");
                return;
            }

            // Reached only with a non-null position.
            WorkingSequence.instance.Call(selectedWorkingPosition, forceGapRequestValue);
        }


        /// <summary>
        /// Handles watchingMatch, planNeuralDiveSession and planMission, mapped to the research,
        /// code and study positions in that order. Input is disabled and 0 time units are added
        /// with the flag false.
        /// </summary>
        async public static void t(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 1)
        {

            Debug.Log("t");

            if (WorkingSequence.instance == null)
            {
                GameObject go = Instantiate(Resources.Load("monoscan")) as GameObject;
                if (go != null)
                {
                    WorkingSequence.instance = go.GetComponent<WorkingSequence>();
                }
            }

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = false;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, false);

            WorkingPosition selectedWorkingPosition = null;

            LocConfig.Get(_loc, true).MoveTo();

            // Task.Delay(1) yields, so this loop polls once per short wait.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            WorkingSequence.instance.resultObjectName = "sps_AelitaPapers_canada";

            switch (_purpose)
            {

                case DestinationPurpose.watchingMatch:
                    // watchingMatch here sets a fixed result item and charges no inspiration. In
                    // FindFromAdrift the same purpose spawns the subject instead.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("fenleren");
                    WorkingSequence.instance.resultObjectName = "[A]";
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("targetCountryEffects[indexCurrentTarget] NULL ERROR");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // Charges the guardianHpRemovalTickSpeed balance value, cast to int.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.guardianHpRemovalTickSpeed, true).GetValue(), true);
                    break;
                case DestinationPurpose.planMission:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // planMission takes the study spot and spawns the subject so that its cover
                    // can be copied onto the position's book.
                    var _itemCoroutine = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, WorkingSequence.instance.transform, true, 882f);

                    while (!_itemCoroutine.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    var _itemBuilded = _itemCoroutine.Result;

                    selectedWorkingPosition.bookMeshRenderer.material = _itemBuilded.GetComponentInChildren<SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("state_inconscient");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // Unlike every other charge in this file, Decrease receives false as its
                    // second argument here.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.xanaKnockedOutDuration, true).GetValue(), false);
                    break;
            }

            // This runs even when no case matched, using the default name set after the loading
            // wait.
            WorkingSequence.instance.congratsTXT.text = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (selectedWorkingPosition == null)
            {
                Debug.LogError("");
                return;
            }

            // Starts the session on the instance only after the spawn, cover copy and texts are
            // done.
            WorkingSequence.instance.Call(selectedWorkingPosition, forceGapRequestValue);
        }


        /// <summary>
        /// Handles the same three purposes as Source. It adds 1 time unit with the flag true and
        /// looks up the research position with false instead of true.
        /// </summary>
        async public static void adn(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 1)
        {

            Debug.Log("------------------RAZ 006-------------------");

            if (WorkingSequence.instance == null)
            {
                GameObject go = Instantiate(Resources.Load("antarctica_UN")) as GameObject;
                if (go != null)
                {
                    WorkingSequence.instance = go.GetComponent<WorkingSequence>();
                }
            }

            WorkingSequence.instance.latePurpose = _purpose;
            WorkingSequence.instance.lateSubject = subjectName;
            WorkingSequence.instance.inputAvailable = false;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);

            WorkingPosition selectedWorkingPosition = null;

            LocConfig.Get(_loc, true).MoveTo();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // Default result name, used only when no case matches.
            WorkingSequence.instance.resultObjectName = "adn";

            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:
                    // The research case uses false for the loaded-list lookup and charges no
                    // inspiration.
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("activation_ISTURNING");
                    WorkingSequence.instance.resultObjectName = "";
                    break;
                case DestinationPurpose.planCodeSession:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // The code case reads the balance entry GameBalanceType.none with false, cast
                    // to int.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.none, false).GetValue(), true);
                    break;
                case DestinationPurpose.planStudySession:
                    selectedWorkingPosition = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // The study case spawns the subject with both flags true, as Source does, and
                    // polls the task before copying the cover.
                    var _itemCoroutine = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, WorkingSequence.instance.transform, true, 1215f);

                    while (!_itemCoroutine.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    var _itemBuilded = _itemCoroutine.Result;

                    selectedWorkingPosition.bookMeshRenderer.material = _itemBuilded.GetComponentInChildren<SimpleBook>().frontCover.material;

                    WorkingSequence.instance.titleTXT.text = MSG.GetWord("params_default.json");
                    WorkingSequence.instance.resultObjectName = subjectName;
                    // Charges scyphozoaMemoryChangeSpeed with false for the lookup, whereas Source
                    // passes true for the same entry.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, false).GetValue(), true);
                    break;
            }

            // Set before the null check, like the other entry points.
            WorkingSequence.instance.congratsTXT.text = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).GetTranslatedName();

            if (selectedWorkingPosition == null)
            {
                Debug.LogError("sensors");
                return;
            }

            // Passes the chosen position and gap value to the shared instance, whose fields now
            // hold this call's purpose and subject.
            WorkingSequence.instance.Call(selectedWorkingPosition, forceGapRequestValue);
        }
    }
}
