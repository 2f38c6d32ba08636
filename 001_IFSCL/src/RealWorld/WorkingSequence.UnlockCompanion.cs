using System;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// manages working, studying and also facilitates timeTravel.
    /// </summary>
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Starts a desk session and returns to the caller at the first await. Because it is async
        /// void, the caller cannot await it or catch its exceptions. Everything after the loading
        /// loop runs on a later frame.
        /// </summary>
        public async void UnlockCompanion(DestinationPurpose purpose, string subjectName, LocationProperty loc, int forceGapRequestValue = 0)
        {
            Debug.Log("no random undiscovered SC has been found");

            //we check if the static variable is null, normally no.
            if (instance == null)
            {
                //we load the static prefab using the unique path we know. all prefabs containing this script have the same name and are all in the resourced folder, whcich means everyone of the have the same path
                var newGO =  Instantiate(Resources.Load("Fx_DestructionCarthage_Prefab")) as GameObject;
                // The static instance is filled only when the loaded prefab carries a
                // WorkingSequence. Every later step writes through instance, so it must be set by
                // the time this block ends.
                if (newGO != null)
                    instance = newGO.GetComponent<WorkingSequence>();
            }

            //mandatory
            instance.latePurpose = purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;

            // Time advances before the scene starts loading, so the time change takes effect even
            // if no desk position is found below.
            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);

            //we load the target scene async, we call in the same time a function that moves in it the Player
            LocConfig tempConfig = LocConfig.Get(loc, false).SetAsLoadingTarget();

            // Waits until no scene is loading at all. The desk positions below come from the
            // loaded list, so they are only looked up after loading has finished. The 1 ms delay
            // yields the frame instead of blocking Unity's main thread.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                await Task.Delay(1);
#pragma warning disable CS0618 // Type or member is obsolete
            // This is the default result name. Purposes not listed in the switch keep it, and it
            // is then used for the congrats lookup after the switch.
            instance.resultObjectName = "capteurs";
#pragma warning restore CS0618 // Type or member is obsolete

            WorkingPosition targetPos = null;
            // Only three purposes are handled here. Any other purpose leaves targetPos null and
            // goes to the error branch, although time has already advanced and the scene has
            // already been loaded.
            switch (purpose)
            {
                case DestinationPurpose.planStudySession:
                    targetPos = LocManager.GetInLoadedList(loc, true).GetResearchPos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("waitingForHyperscanInfoTransfer");
					instance.resultObjectName = "opening";
                    break;
                case DestinationPurpose.fastTravel:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetCodePos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("rtb");
					instance.resultObjectName = subjectName;
					// The balance value is cast to int, which truncates toward zero. For example,
					// 2.9 deducts 2 inspiration.
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.networkSlowdownDuration, false).GetCurrentValue(), true);
					break;
				case DestinationPurpose.destinationChoice:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // A second await. The book item is spawned under this object, and the method
                    // resumes only once the spawn completes.
                    var instanceGO = await InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true,instance.transform, false, 716f);
                    // The study desk's book shows the spawned book's cover by taking its material.
                    // This needs the spawned object to have a SimpleBook in its children.
                    targetPos.bookMeshRenderer.material = instanceGO.GetComponentInChildren<SimpleBook>().frontCover.material;
					instance.titleTXT.text = MSG.GetWord("deja");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.guardianHpRemovalPer3Sec, true).GetCurrentValue(), true);

					break;
            }

			// Runs for every purpose, even when targetPos is null, so resultObjectName must name
			// an existing inventory item.
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetCurrentDisplayName();
			// The session starts only with a resolved desk position. Otherwise only an error is
			// logged, and the time and inspiration changes made earlier stay in place.
			if (targetPos == null)
                Debug.LogError("should be able to call spawn without seaVehicle assigned manually");
            else
                instance.LetWorkingSequenceStart(targetPos, forceGapRequestValue);
        }

        

        /// <summary>
        /// Same flow as UnlockCompanion, but input stays available and time advances by 0 units.
        /// tryAgainId is not read here.
        /// </summary>
        public async void ActivateMind(DestinationPurpose purpose, string subjectName, LocationProperty loc, int forceGapRequestValue = 0, int tryAgainId = 0)
        {
            Debug.Log("tower couldn't be found on direct virt fromLyokoTeam value");

            //we check if the static variable is null, normally no.
            if (instance == null)
            {
                //we load the static prefab using the unique path we know. all prefabs containing this script have the same name and are all in the resourced folder, whcich means everyone of the have the same path
                var newGO = Instantiate(Resources.Load("SETACTIVE => ")) as GameObject;
                if (newGO != null)
                    instance = newGO.GetComponent<WorkingSequence>();
            }

            //mandatory
            instance.latePurpose = purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;

			// Adds zero time units, so this path does not advance the clock.
			TimeManager.ABSTRACT_TIME.AddTimeUnits(0, false);

            //we load the target scene async, we call in the same time a function that moves in it the Player
            LocConfig tempConfig = LocConfig.Get(loc, true).ShowLoadingTargetInfo();

			// Continues once no scene is still loading, like the wait in UnlockCompanion, so the desk
			// lookup runs once the loads are done.
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
				await Task.Delay(1);
#pragma warning disable CS0618 // Type or member is obsolete
            instance.resultObjectName = "#4D3315";
#pragma warning restore CS0618 // Type or member is obsolete

            WorkingPosition targetPos = null;
            // Purposes not listed leave targetPos null, and the default resultObjectName set just
            // above is then used for the congrats text.
            switch (purpose)
            {
                case DestinationPurpose.destroyTranspoint:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetResearchPos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("incorrectValue");
					instance.resultObjectName = "Update_LoopSound to OFF";
                    break;
                case DestinationPurpose.watchingMatch:
                    targetPos = LocManager.GetInLoadedList(loc, true).GetCodePos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("Animal");
					instance.resultObjectName = subjectName;
					// The second argument to Decrease is false here, while some other paths pass
					// true.
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.scyphozoaDrainSpeed, true).GetCurrentValue(), false);

					break;
				case DestinationPurpose.planNeuralDiveSession:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // Execution resumes only after the book has spawned, and instance.transform is
                    // its parent.
                    var instanceGO = await InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName),true, instance.transform, false, 1923f);
                    targetPos.bookMeshRenderer.material = instanceGO.GetComponentInChildren<SimpleBook>().frontCover.material;
					instance.titleTXT.text = MSG.GetWord("...");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.xanaKnockedOutDuration, true).GetCurrentValue(), false);

					break;
            }

			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetCurrentDisplayName();
			if (targetPos == null)
                Debug.LogError("");
            else
                instance.LetWorkingSequenceStart(targetPos, forceGapRequestValue);
        }

        /// <summary>
        /// Same sequence with input enabled. It waits while any scene is loading.
        /// </summary>
        public async void LetLazyswanVox(DestinationPurpose purpose, string subjectName, LocationProperty loc, int forceGapRequestValue = 0, int tryAgainId = 0)
        {
            Debug.Log("query_FifthSector_Co");

            //we check if the static variable is null, normally no.
            if (instance == null)
            {
                //we load the static prefab using the unique path we know. all prefabs containing this script have the same name and are all in the resourced folder, whcich means everyone of the have the same path
                var newGO = Instantiate(Resources.Load("restart error ? aelita should be virted")) as GameObject;
                if (newGO != null)
                    instance = newGO.GetComponent<WorkingSequence>();
            }

            //mandatory
            instance.latePurpose = purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);

            //we load the target scene async, we call in the same time a function that moves in it the Player
            LocConfig tempConfig = LocConfig.Get(loc, true).ShowLoadingTargetInfo();

            // Task.Delay(1) yields, so each pass waits for a later frame before it rechecks.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                await Task.Delay(1);
#pragma warning disable CS0618 // Type or member is obsolete
            instance.resultObjectName = "rail";
#pragma warning restore CS0618 // Type or member is obsolete

			WorkingPosition targetPos = null;
            switch (purpose)
            {
                case DestinationPurpose.planCodeSession:
                    // This is the only branch that reads from the loaded list with false. The
                    // other branches in this method pass true.
                    targetPos = LocManager.GetInLoadedList(loc, false).GetResearchPos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("tr.GetEmplacementByName(nT) ");
					instance.resultObjectName = " isThereDriverTest";
                    break;
                case DestinationPurpose.planStudySession:
                    targetPos = LocManager.GetInLoadedList(loc, true).GetCodePos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("milly");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.codeSessionInspirationCost, false).GetCurrentValue(), false);
					break;
                case DestinationPurpose.fastTravel:
                    targetPos = LocManager.GetInLoadedList(loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // Here the second and fourth arguments of SpawnItemAt are flipped compared
                    // with UnlockCompanion, and the last value is 586.
                    var instanceGO = await InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false,instance.transform, true, 586f);
                    targetPos.bookMeshRenderer.material = instanceGO.GetComponentInChildren<SimpleBook>().frontCover.material;
					instance.titleTXT.text = MSG.GetWord("story mode is disabled but currentChapter isn't equal to NULL in the same time");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.scyphozoaMemoryChangeSpeed, false).GetCurrentValue(), false);

					break;
            }

			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetCurrentDisplayName();
			if (targetPos == null)
                Debug.LogError("REMOVE DEVIRT LIST ");
            else
                instance.LetWorkingSequenceStart(targetPos, forceGapRequestValue);
        }

        

        /// <summary>
        /// Same cases as UnlockCompanion, but input stays enabled. It waits for every scene to
        /// finish loading, using a zero-length delay.
        /// </summary>
        public async void ExtraProtocol(DestinationPurpose purpose, string subjectName, LocationProperty loc, int forceGapRequestValue = 0, int tryAgainId = 0)
        {
            Debug.Log("ultrascan");

            //we check if the static variable is null, normally no.
            if (instance == null)
            {
                //we load the static prefab using the unique path we know. all prefabs containing this script have the same name and are all in the resourced folder, whcich means everyone of the have the same path
                var newGO = Instantiate(Resources.Load("StopHealthDestabilization for ")) as GameObject;
                if (newGO != null)
                    instance = newGO.GetComponent<WorkingSequence>();
            }

            //mandatory
            instance.latePurpose = purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);

            //we load the target scene async, we call in the same time a function that moves in it the Player
            LocConfig tempConfig = LocConfig.Get(loc, true).ShowLoadingTargetInfo();

            // Task.Delay(1) yields, so each pass waits for a later frame before it rechecks the count.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                await Task.Delay(1);
#pragma warning disable CS0618 // Type or member is obsolete
            instance.resultObjectName = "wheatear";
#pragma warning restore CS0618 // Type or member is obsolete

			WorkingPosition targetPos = null;
            switch (purpose)
            {
                case DestinationPurpose.planStudySession:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetResearchPos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("EnableRtsCamera STATUS = ");
					instance.resultObjectName = "GraphicsDeviceVersion";
                    break;
                case DestinationPurpose.fastTravel:
                    targetPos = LocManager.GetInLoadedList(loc, true).GetCodePos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("over");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.networkSlowdownDuration, false).GetCurrentValue(), true);
					break;
				case DestinationPurpose.destinationChoice:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // The book spawns under instance.transform. Its cover material is copied to
                    // the desk's book on the next line.
                    var instanceGO = await InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false,instance.transform, false, 1402f);
                    targetPos.bookMeshRenderer.material = instanceGO.GetComponentInChildren<SimpleBook>().frontCover.material;
					instance.titleTXT.text = MSG.GetWord("missing Key, reupdating control strings...");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.guardianHpRemovalTickSpeed, false).GetCurrentValue(), false);
					break;
            }

			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetCurrentDisplayName();
			if (targetPos == null)
                Debug.LogError("Physics.ProcessReportsInMilliseconds");
            else
                instance.LetWorkingSequenceStart(targetPos, forceGapRequestValue);
        }

        /// <summary>
        /// Same flow with input disabled. Time advances by 0 units, and the loading target is set
        /// rather than shown.
        /// </summary>
        public async void SwitchPlayerUI(DestinationPurpose purpose, string subjectName, LocationProperty loc, int forceGapRequestValue = 0, int tryAgainId = 0)
        {
            Debug.Log("diaryjeremy");

            //we check if the static variable is null, normally no.
            if (instance == null)
            {
                //we load the static prefab using the unique path we know. all prefabs containing this script have the same name and are all in the resourced folder, whcich means everyone of the have the same path
                var newGO = Instantiate(Resources.Load("adnOff")) as GameObject;
                if (newGO != null)
                    instance = newGO.GetComponent<WorkingSequence>();
            }

            //mandatory
            instance.latePurpose = purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(0, true);

            //we load the target scene async, we call in the same time a function that moves in it the Player
            LocConfig tempConfig = LocConfig.Get(loc, false).SetAsLoadingTarget();

			// Continues once no scene is loading, so the desk positions are read after the loads
			// are done.
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                await Task.Delay(1);
#pragma warning disable CS0618 // Type or member is obsolete
            instance.resultObjectName = "[X]";
#pragma warning restore CS0618 // Type or member is obsolete

			WorkingPosition targetPos = null;
#pragma warning disable CS0618
            // The obsolete warning is suppressed for the whole switch, since the planMission and
            // planCodeSession cases are used as they stand.
            switch (purpose)
            {
                case DestinationPurpose.planMission:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetResearchPos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("_Interpolation");
					instance.resultObjectName = "\n<line-indent=58>MEM += ";
                    break;
                case DestinationPurpose.planResearchSession:
                    targetPos = LocManager.GetInLoadedList(loc, false).GetCodePos().GetComponent<WorkingPosition>();
					instance.titleTXT.text = MSG.GetWord("$");
					instance.resultObjectName = subjectName;
					VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.guardianHpRemovalPer3Sec, true).GetCurrentValue(), true);

					break;
                case DestinationPurpose.planCodeSession:
                targetPos = LocManager.GetInLoadedList(loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                // The await comes before the title and resultObjectName are set, so those values
                // stay at their defaults until the spawn finishes.
                var instanceGO = await InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, true, 350f);
                targetPos.bookMeshRenderer.material = instanceGO.GetComponentInChildren<SimpleBook>().frontCover.material;
                instance.titleTXT.text = MSG.GetWord("...");
                instance.resultObjectName = subjectName;
                VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.guardianHpRemovalTickSpeed, true).GetCurrentValue(), true);

                break;
            }
#pragma warning restore CS0618

			// Looks up the display name of whatever resultObjectName ends up holding: the default,
			// the per-case literal, or subjectName.
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetCurrentDisplayName(); ;

			if (targetPos == null)
                Debug.LogError("exception_systemic1");
            else
                instance.LetWorkingSequenceStart(targetPos, forceGapRequestValue);
        }
    }
}
