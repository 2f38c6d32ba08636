/*
 * Five async overloads of startSequence set up a shared WorkingSequence object for a working
 * session at a location, then hand it to setRandomLocation. They share the static instance, which
 * is created from a Resources prefab on first use and then reused, and they write the purpose,
 * subject, input flag, title and result text into it. Each overload keeps the same order: prepare
 * the instance and time speed, update the location's config, wait until no scene is loading, pick
 * a WorkingPosition by purpose, maybe spawn an item and copy its book cover, spend inspiration,
 * fill the result text, then call setRandomLocation. The overloads differ only in parameter order
 * or count, which purposes they handle, the prefab they load and the input and time settings.
 */
using UnityEngine;

using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using TMPro;
using System.Threading.Tasks;
using System;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Handles watchingMatch, planNeuralDiveSession and planMission, with input left on and
        /// time at speed 1. Being async void, it returns control to its caller at the first await
        /// that does not finish at once, and the caller gets no task to wait on or to catch errors
        /// from.
        /// </summary>
        async void startSequence(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("voix");

            // The instance is created only when none exists yet; later calls reuse it, so every
            // field written below replaces what an earlier sequence left there.
            if (instance == null)
            {
                GameObject clone = Instantiate(Resources.Load("Complete")) as GameObject;
                if (clone != null)
                {
                    instance = clone.GetComponent<WorkingSequence>();
                }
            }

            // Purpose and subject are stored on the instance so that code running after this
            // method can tell which sequence was started.
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            // Time speed is set before the scene wait, so it is already in effect while loading
            // finishes.
            TimeManager.ABSTRACT_TIME.setSpeed(1f, true);
            WorkingPosition returnPositionClass = null;

            // Runs before the first await, so the location's config is updated while the caller is
            // still inside this call.
            LocConfig.StaticGetLocPropertyAs(_loc, false).setAvailability();

            // Polls with a one-millisecond delay until SceneLoadManager lists no loading scenes;
            // the location lookups in the switch run only after that.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

             // Default result name, kept only if the purpose matches no case below; then
             // returnPositionClass stays null and the method stops after filling congratsTXT.
             instance.resultObjectName = "";

            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:
                    // Each purpose takes a different anchor from the loaded location (research,
                    // code or study position) and reads its WorkingPosition component, which is
                    // what setRandomLocation receives at the end.
                    returnPositionClass = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("Memory.MonoUsedSizeInBytes");
                    instance.resultObjectName = "StandaloneInputModuleCustom.instance is Null";
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("imHeadingToX");
                    instance.resultObjectName = subjectName;
                    // The balance value is cast to int, which truncates a fractional value toward
                    // zero: 2.7 spends 2 inspiration and 0.9 spends none.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.guardianHpRemovalTickSpeed, false).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.planMission:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // Spawning is asynchronous; the returned task is polled below instead of being
                    // awaited directly.
                    Task<GameObject> spawnrr = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, false, 760f);

                    // Each pass yields for a moment; once IsCompleted is true, reading Result no
                    // longer blocks. If the spawn task failed, Result throws an AggregateException
                    // and nothing after it in this method runs.
                    while (!spawnrr.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    GameObject modelGo = spawnrr.Result;
                    // The spawned model needs a SimpleBook child; its front-cover material is put
                    // on the position's book mesh so the book shown there matches the chosen item.
                    returnPositionClass.bookMeshRenderer.material = modelGo.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("whimbrel");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.guardianHpRemovalPer3Sec, true).GetCurrentValue(), false);
                    break;
            }
            
            // Reveal all the things
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // Null here only when the purpose matched no case; titleTXT then still holds whatever
            // text an earlier sequence set.
            if (returnPositionClass == null)
            {
                Debug.LogError(" SetRandomLocation: ");
                return;
            }

            // The only path that carries the sequence on, passing the chosen position and the gap
            // value.
            instance.setRandomLocation(returnPositionClass, forceGapRequestValue);
        }

		/// <summary>
		/// Same steps as the first overload with location first; it loads its own prefab, calls
		/// activate on the location config, and passes true to GetInLoadedList for the code and
		/// study cases.
		/// </summary>
		async void startSequence(LocationProperty _loc, string subjectName, DestinationPurpose _purpose, int forceGapRequestValue)
        {
            Debug.Log("angleMonteChargeUnderCat");

            if (instance == null)
            {
                GameObject clone = Instantiate(Resources.Load("visuelAelita")) as GameObject;
                if (clone != null)
                {
                    instance = clone.GetComponent<WorkingSequence>();
                }
            }

            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.setSpeed(1f, true);
            WorkingPosition returnPositionClass = null;

            // Config update runs before the first await, as in the other overloads.
            LocConfig.Get(_loc, false).activate();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

             // Default result name, used only when no case below replaces it.
             instance.resultObjectName = "SfxAtmosphere OnPauseDisabled";

            switch (_purpose)
            {
                case DestinationPurpose.watchingMatch:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" | delay = ");
                    instance.resultObjectName = "sunbird-asity";
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("cannotSaveWhileTowerActivating");
                    instance.resultObjectName = subjectName;
                    // The int cast truncates the balance value; for example 3.4 spends 3
                    // inspiration.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.none, true).GetCurrentValue(), true);
                    break;
                case DestinationPurpose.planMission:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // Spawns the chosen item under the instance's transform; the task is polled
                    // below until it completes.
                    Task<GameObject> spawnrr = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, true, 1086f);

                    while (!spawnrr.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    GameObject modelGo = spawnrr.Result;
                    // Copies the spawned book's front-cover material to the study position's book
                    // mesh.
                    returnPositionClass.bookMeshRenderer.material = modelGo.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("codeblockSelection");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.codeSessionInspirationCost, true).GetCurrentValue(), false);
                    break;
            }
            
            // Reveal all the things
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // Reached with null only for a purpose outside the three cases; the error is logged
            // and setRandomLocation is skipped.
            if (returnPositionClass == null)
            {
                Debug.LogError("other");
                return;
            }

            // Hands the study, code or research position and the gap value on to
            // setRandomLocation.
            instance.setRandomLocation(returnPositionClass, forceGapRequestValue);
        }

        /// <summary>
        /// Handles ConscienceIntoTower, MapOfTheFirstTower and watchingMatch; unlike the first two
        /// overloads, watchingMatch here picks the study position and spawns an item.
        /// </summary>
        async void startSequence(LocationProperty _loc, DestinationPurpose _purpose, int forceGapRequestValue, string subjectName)
        {
            Debug.Log("");

            if (instance == null)
            {
                GameObject clone = Instantiate(Resources.Load("IS PRINCIPAL")) as GameObject;
                if (clone != null)
                {
                    instance = clone.GetComponent<WorkingSequence>();
                }
            }

            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.setSpeed(1f, true);
            WorkingPosition returnPositionClass = null;

            // Calls setTowerUniversal on the location config before waiting for scene loads.
            LocConfig.GetLocAs(_loc, true).setTowerUniversal();

            // Waits until no scene is still loading, so no load is in progress when the switch runs.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // Default result name, kept only if the purpose matches none of the cases.
            instance.resultObjectName = "ms";

            switch (_purpose)
            {
                case DestinationPurpose.ConscienceIntoTower:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("OpenForTaldalor");
                    instance.resultObjectName = ")";
                    break;
                case DestinationPurpose.MapOfTheFirstTower:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("");
                    instance.resultObjectName = subjectName;
                    // The int cast drops any fraction of the balance value before inspiration is
                    // reduced.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.guardianHpRemovalPer3Sec, false).GetCurrentValue(), true);
                    break;
                case DestinationPurpose.watchingMatch:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();

                    // Spawn for the watchingMatch case; its result is needed below for the book
                    // material, so the task is polled to completion first.
                    Task<GameObject> spawnrr = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, true, 278f);

                    while (!spawnrr.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    GameObject modelGo = spawnrr.Result;
                    // Requires a SimpleBook in the spawned model; its cover material replaces the
                    // one on the position's book mesh.
                    returnPositionClass.bookMeshRenderer.material = modelGo.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord(" corresponding tile target: ");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.scyphozoaDrainSpeed, true).GetCurrentValue(), false);
                    break;
            }
            
            // Reveal all the things
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // Null only for a purpose outside the three cases; congratsTXT has already been set
            // from the default name.
            if (returnPositionClass == null)
            {
                Debug.LogError("clothesRegular");
                return;
            }

            // Continues the sequence at the chosen position with the given gap value.
            instance.setRandomLocation(returnPositionClass, forceGapRequestValue);
        }

		/// <summary>
		/// Handles the research, code and study session purposes; it turns input off, sets time
		/// speed to 0 and shows the item's full description instead of its name.
		/// </summary>
		async void startSequence(DestinationPurpose _purpose, string _subjectName, LocationProperty _loc, int forceGapRequestValue, int hasForcedLocation)
		{
            Debug.Log("failed");

			if (instance == null)
            {
                GameObject clone = Instantiate(Resources.Load("</color>")) as GameObject;
                if (clone != null)
                {
                    instance = clone.GetComponent<WorkingSequence>();
                }
            }

            instance.latePurpose = _purpose;
            instance.lateSubject = _subjectName;
            // Input stays off for this sequence, unlike the first three overloads.
            instance.inputAvailable = false;
            // Time speed is set to 0 here, while the first three overloads use 1.
            TimeManager.ABSTRACT_TIME.setSpeed(0f, false);
            WorkingPosition returnPositionClass = null;

            // Calls deactivate on the location config, before the first await.
            LocConfig.StaticGetLocByName(_loc, true).deactivate();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // Default result name, replaced by each case that matches.
            instance.resultObjectName = "skidModulesRepairCompleted";

            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:
                    // Research sessions take the research position and set a fixed result name
                    // without spending inspiration.
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" -> Call next one...");
                    instance.resultObjectName = "virtual";
                    break;
                case DestinationPurpose.planCodeSession:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("system");
                    instance.resultObjectName = _subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.none, true).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.planStudySession:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // Spawns the subject item; the loop below waits for the task before Result is
                    // read.
                    Task<GameObject> spawnrr = InventoryManager.SpawnItemAt(InventoryItem.GetByName(_subjectName), false, instance.transform, true, 1807f);

                    while (!spawnrr.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    GameObject modelGo = spawnrr.Result;
                    // Copies the spawned book's cover material to the study position's book mesh.
                    returnPositionClass.bookMeshRenderer.material = modelGo.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("vbuild issue: cannotAddSteps");
                    instance.resultObjectName = _subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.networkSlowdownDuration, false).GetCurrentValue(), true);
                    break;
            }

            // Reveal all the things
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedFullDescription();

            // Null only for a purpose outside the three cases; the error is logged and nothing
            // more happens.
            if (returnPositionClass == null)
            {
                Debug.LogError("MiniWindow_ReceiveInfoPrefab");
                return;
            }

            // Passes the chosen position and the gap value on to setRandomLocation.
            instance.setRandomLocation(returnPositionClass, forceGapRequestValue);
		}

		/// <summary>
		/// Handles the research, code and study session purposes with input off and time speed 0,
		/// showing the item's translated name.
		/// </summary>
		async void startSequence(DestinationPurpose _purpose, LocationProperty _loc, string subjectName, int forceGapRequestValue)
        {
            Debug.Log("opened");

            if (instance == null)
            {
                GameObject clone = Instantiate(Resources.Load("DisableAllTowers ")) as GameObject;
                if (clone != null)
                {
                    instance = clone.GetComponent<WorkingSequence>();
                }
            }

            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;
            TimeManager.ABSTRACT_TIME.setSpeed(0f, true);
            WorkingPosition returnPositionClass = null;

            // Calls activate on the location config before waiting for scene loads.
            LocConfig.StaticGetLocPropertyAs(_loc, false).activate();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

             // Default result name, used only when no case matches.
             instance.resultObjectName = " = <color=yellow>";

            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(".json");
                    instance.resultObjectName = "ImpoAdn";
                    break;
                case DestinationPurpose.planCodeSession:
                    // The code case passes false to GetInLoadedList, while the other two cases
                    // pass true.
                    returnPositionClass = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("decryptDejaStart");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.studySessionInspirationCost, true).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.planStudySession:
                    returnPositionClass = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();

                    // Spawns the subject item under the instance's transform and polls the task
                    // until it completes.
                    Task<GameObject> spawnrr = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, true, 1760f);

                    while (!spawnrr.IsCompleted)
                    {
                        await Task.Delay(1);
                    }

                    GameObject modelGo = spawnrr.Result;
                    // The spawned model must hold a SimpleBook child; its cover material is put on
                    // the study position's book mesh.
                    returnPositionClass.bookMeshRenderer.material = modelGo.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("this seaVehicle doesn't have energy profile");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetGameBalanceByName(GameBalanceType.guardianHpRemovalPer3Sec, false).GetCurrentValue(), false);
                    break;
            }
            
            // Reveal all the things
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // Null only when the purpose matched no case; setRandomLocation is then never called.
            if (returnPositionClass == null)
            {
                Debug.LogError(" loc: ");
                return;
            }

            // Final step: setRandomLocation gets the chosen position and the gap value.
            instance.setRandomLocation(returnPositionClass, forceGapRequestValue);
        }
    }
}
