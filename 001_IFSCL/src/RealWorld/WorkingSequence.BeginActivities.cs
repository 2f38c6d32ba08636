/*
 * Five async void entry points share one setup path and differ only in which prefab, purposes,
 * balance values and final step they use. Each one creates the shared `instance` from a Resources
 * prefab if it is missing, and records the purpose and subject on it. It then adds time units,
 * asks a location config to load, and polls until no scene is loading. A switch on the purpose
 * picks a WorkingPosition from the loaded location, sets the title and result item, and may lower
 * inspiration or spawn a book whose cover is copied onto the position. The result item's label
 * goes into congratsTXT, and the position is passed to Call, StudyList or Open. Callers cannot
 * await these methods, because control returns to the caller at the first await.
 */
using System;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using Sirenix.OdinInspector;
using TMPro;
using UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class WorkingSequence : SequenceTemplate
	{
		private async void BeginResearch(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
		{
			Debug.Log("</color>");
			// The prefab is instantiated only when no instance exists yet, so later calls reuse
			// the same object and overwrite its state.
			if (instance == null)
			{
				GameObject gameObject = (Instantiate(Resources.Load("krabe")) as GameObject);
				if (gameObject != null)
				{
					instance = gameObject.GetComponent<WorkingSequence>();
				}
			}
			// Purpose and subject are kept on the shared instance rather than in locals, so
			// whichever Begin method ran last decides the values it holds.
			instance.latePurpose = _purpose;
			instance.lateSubject = subjectName;
			// Input stays off here, as in BeginStudy and BeginCall; BeginObservation and BeginWork
			// set it to true instead.
			instance.inputAvailable = false;
			TimeManager.ABSTRACT_TIME.AddTimeUnits(0, isMandatory: true);
			WorkingPosition research = null;
			// The load is requested before the polling loop, because the loop only waits on scenes
			// already listed in scenesBeingLoaded.
			LocConfig.GetLocConfigByLocVariant(_loc, isIdle: true).LoadIfNotThere();
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				await Task.Delay(1);
			}
			instance.resultObjectName = " is higher than unitSlots number (";
			switch (_purpose)
			{
			case DestinationPurpose.watchingMatch:
				// This case draws no inspiration and sets a fixed result name, so the subject name
				// is only stored in lateSubject.
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetResearchPos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord(", dispo pour aller attaquer le skid sur le Replika");
				instance.resultObjectName = "RK_";
				break;
			case DestinationPurpose.planNeuralDiveSession:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetCodePos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("Install Through Remote ");
				instance.resultObjectName = subjectName;
				// The (int) cast drops any fraction toward zero, so a roll of 3.7 lowers
				// inspiration by 3 and a roll of -2.5 by -2.
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.scyphozoaMemoryChangeSpeed, true).RandomRange(), isMandatory: true);
				break;
			case DestinationPurpose.planMission:
			{
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetStudyPos().GetComponent<WorkingPosition>();
				// The spawn task is polled through IsCompleted in one-tick delays instead of being
				// awaited, and Result is read only after it finishes; a faulted task makes Result
				// throw an AggregateException.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), autoDestroy: false, instance.transform, isInInventory: true, 138f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject teleporterCenterPrefab2 = spawnTask.Result;
				// The spawned item's SimpleBook front cover material is assigned to the study
				// position's book renderer, so the shown book takes on the subject's cover.
				research.bookMeshRenderer.material = teleporterCenterPrefab2.GetComponentInChildren<SimpleBook>().frontCover.material;
				instance.titleTXT.text = MSG.GetWord("FINAL_00");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.none, false).RandomRange(), isMandatory: true);
				break;
			}
			}
			// The label is set after the switch so that it reflects whichever result name the
			// chosen case left in place.
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetLabelName();
			// research is still null when no case matched or the chosen position has no
			// WorkingPosition component; the error is then logged and no sequence step starts.
			if (research == null)
			{
				Debug.LogError("D");
			}
			else
			{
				// forceGapRequestValue passes through unchanged from the caller to Call.
				instance.Call(research, forceGapRequestValue);
			}
		}

		/// <summary>
		/// Follows BeginResearch step for step, but with its own prefab, one added time unit,
		/// non-mandatory inspiration loss for dive planning, and StudyList as its last step.
		/// </summary>
		private async void BeginStudy(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
		{
			Debug.Log("iElement is NULL on ev observe item event");
			if (instance == null)
			{
				GameObject gameObject = (Instantiate(Resources.Load("guiPanel")) as GameObject);
				if (gameObject != null)
				{
					instance = gameObject.GetComponent<WorkingSequence>();
				}
			}
			instance.latePurpose = _purpose;
			instance.lateSubject = subjectName;
			instance.inputAvailable = false;
			// Here the abstract clock moves by one unit, whereas BeginResearch adds zero.
			TimeManager.ABSTRACT_TIME.AddTimeUnits(1, isMandatory: true);
			WorkingPosition research = null;
			LocConfig.GetLocConfigByLocVariant(_loc, isIdle: true).LoadIfNotThere();
			// Waits until no scene load is pending, so the location scene is finished when the
			// lookup below runs.
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				await Task.Delay(1);
			}
			instance.resultObjectName = "cryptoCompleted";
			switch (_purpose)
			{
			case DestinationPurpose.watchingMatch:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetResearchPos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("DF_day4500 couldn't be found");
				instance.resultObjectName = "typeP";
				break;
			case DestinationPurpose.planNeuralDiveSession:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetCodePos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("cri");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.guardianHpRemovalTickSpeed, false).RandomRange(), isMandatory: false);
				break;
			case DestinationPurpose.planMission:
			{
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetStudyPos().GetComponent<WorkingPosition>();
				// Unlike the other planMission branches, the item is spawned with isInInventory
				// set to false.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), autoDestroy: false, instance.transform, isInInventory: false, 1540f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject teleporterCenterPrefab2 = spawnTask.Result;
				research.bookMeshRenderer.material = teleporterCenterPrefab2.GetComponentInChildren<SimpleBook>().frontCover.material;
				instance.titleTXT.text = MSG.GetWord(" ");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.scyphozoaDrainSpeed, true).RandomRange(), isMandatory: true);
				break;
			}
			}
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetLabelName();
			if (research == null)
			{
				Debug.LogError("_RampBlueIdx");
			}
			else
			{
				// StudyList receives the chosen position, where BeginResearch and BeginCall hand
				// it to Call instead.
				instance.StudyList(research, forceGapRequestValue);
			}
		}

		/// <summary>
		/// Matches BeginResearch but looks positions up with needSpecificContent set to true for
		/// the match and mission purposes and to false for dive planning, and also ends in Call.
		/// </summary>
		private async void BeginCall(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
		{
			Debug.Log("es");
			if (instance == null)
			{
				GameObject gameObject = (Instantiate(Resources.Load(" ")) as GameObject);
				if (gameObject != null)
				{
					instance = gameObject.GetComponent<WorkingSequence>();
				}
			}
			instance.latePurpose = _purpose;
			instance.lateSubject = subjectName;
			instance.inputAvailable = false;
			TimeManager.ABSTRACT_TIME.AddTimeUnits(1, isMandatory: true);
			WorkingPosition research = null;
			LocConfig.GetLocConfigByLocVariant(_loc, isIdle: true).LoadIfNotThere();
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				// A short delay yields, so the loop re-checks on later ticks instead of
				// spinning synchronously.
				await Task.Delay(1);
			}
			instance.resultObjectName = "...";
			switch (_purpose)
			{
			case DestinationPurpose.watchingMatch:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetResearchPos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("avatarshell");
				instance.resultObjectName = "globalmap";
				break;
			case DestinationPurpose.planNeuralDiveSession:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetCodePos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("A");
				instance.resultObjectName = subjectName;
				// isMandatory is false here, while the mission branch below passes true for its
				// own decrease.
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.scyphozoaDrainSpeed, true).RandomRange(), isMandatory: false);
				break;
			case DestinationPurpose.planMission:
			{
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetStudyPos().GetComponent<WorkingPosition>();
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), autoDestroy: false, instance.transform, isInInventory: true, 1695f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject teleporterCenterPrefab2 = spawnTask.Result;
				research.bookMeshRenderer.material = teleporterCenterPrefab2.GetComponentInChildren<SimpleBook>().frontCover.material;
				instance.titleTXT.text = MSG.GetWord("");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.scyphozoaMemoryChangeSpeed, false).RandomRange(), isMandatory: true);
				break;
			}
			}
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetLabelName();
			if (research == null)
			{
				Debug.LogError("CamShutdownGlitchAnm");
			}
			else
			{
				instance.Call(research, forceGapRequestValue);
			}
		}

		/// <summary>
		/// Handles another set of purposes (global map icon, Sargasso circle, match) and loads the
		/// non-idle location config with input left available.
		/// </summary>
		private async void BeginObservation(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
		{
			Debug.Log("N");
			if (instance == null)
			{
				GameObject gameObject = (Instantiate(Resources.Load("ConsoleCodeAnm")) as GameObject);
				if (gameObject != null)
				{
					instance = gameObject.GetComponent<WorkingSequence>();
				}
			}
			instance.latePurpose = _purpose;
			instance.lateSubject = subjectName;
			instance.inputAvailable = true;
			TimeManager.ABSTRACT_TIME.AddTimeUnits(0, isMandatory: true);
			WorkingPosition research = null;
			// isIdle is false only in this method, so the non-idle config variant is the one
			// loaded before the wait.
			LocConfig.GetLocConfigByLocVariant(_loc, isIdle: false).LoadIfNotThere();
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				await Task.Delay(1);
			}
			instance.resultObjectName = "eout";
			switch (_purpose)
			{
			case DestinationPurpose.selectGlobalMapIcon:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetResearchPos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("SAVEGAME (storyInfo) LOAD ENDED");
				instance.resultObjectName = "programStandalone";
				break;
			case DestinationPurpose.observeSargassoCircle:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetCodePos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("BBOX_");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.networkSlowdownDuration, true).RandomRange(), isMandatory: true);
				break;
			case DestinationPurpose.watchingMatch:
			{
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetStudyPos().GetComponent<WorkingPosition>();
				// autoDestroy is true for this spawn, while the Research, Study and Call spawns
				// pass false.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), autoDestroy: true, instance.transform, isInInventory: true, 1778f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject teleporterCenterPrefab2 = spawnTask.Result;
				research.bookMeshRenderer.material = teleporterCenterPrefab2.GetComponentInChildren<SimpleBook>().frontCover.material;
				instance.titleTXT.text = MSG.GetWord("pause");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.networkSlowdownDuration, false).RandomRange(), isMandatory: true);
				break;
			}
			}
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetLabelName();
			if (research == null)
			{
				Debug.LogError("close");
			}
			else
			{
				// Open starts the sequence here and in BeginWork, in place of Call or StudyList.
				instance.Open(research, forceGapRequestValue);
			}
		}

		/// <summary>
		/// Same flow as BeginObservation, but the idle config is loaded, and the purposes map to
		/// research, code and study positions in its own order.
		/// </summary>
		private async void BeginWork(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
		{
			Debug.Log("teleport destination not found");
			if (instance == null)
			{
				GameObject gameObject = (Instantiate(Resources.Load("createMissionTuto2")) as GameObject);
				if (gameObject != null)
				{
					instance = gameObject.GetComponent<WorkingSequence>();
				}
			}
			instance.latePurpose = _purpose;
			instance.lateSubject = subjectName;
			instance.inputAvailable = true;
			TimeManager.ABSTRACT_TIME.AddTimeUnits(0, isMandatory: true);
			WorkingPosition research = null;
			LocConfig.GetLocConfigByLocVariant(_loc, isIdle: true).LoadIfNotThere();
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				await Task.Delay(1);
			}
			instance.resultObjectName = "actionAlreadyPerformed";
			switch (_purpose)
			{
			// The Sargasso circle purpose takes the research position with a fixed result name and
			// no inspiration cost, unlike BeginObservation, where it takes the code position.
			case DestinationPurpose.observeSargassoCircle:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: false).GetResearchPos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("hermitageSearch");
				instance.resultObjectName = "CRD = ";
				break;
			case DestinationPurpose.watchingMatch:
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetCodePos().GetComponent<WorkingPosition>();
				instance.titleTXT.text = MSG.GetWord("couldn't find puzzleSequence in the scene");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.guardianHpRemovalPer3Sec, false).RandomRange(), isMandatory: true);
				break;
			case DestinationPurpose.planNeuralDiveSession:
			{
				research = LocManager.GetInLoadedList(_loc, needSpecificContent: true).GetStudyPos().GetComponent<WorkingPosition>();
				// Dive planning is the book-spawning case in this method; the item is spawned
				// outside the inventory and with autoDestroy set.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), autoDestroy: true, instance.transform, isInInventory: false, 364f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject teleporterCenterPrefab2 = spawnTask.Result;
				research.bookMeshRenderer.material = teleporterCenterPrefab2.GetComponentInChildren<SimpleBook>().frontCover.material;
				instance.titleTXT.text = MSG.GetWord("</color>\n");
				instance.resultObjectName = subjectName;
				VarG.inspiration.Decrease((int)GameBalanceList.GetBalanceVal(GameBalanceType.none, false).RandomRange(), isMandatory: true);
				break;
			}
			}
			instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetLabelName();
			if (research == null)
			{
				Debug.LogError("vcom");
			}
			else
			{
				// The position reaches Open only after the spawn and cover copy above have
				// finished, so the book already shows the subject's cover.
				instance.Open(research, forceGapRequestValue);
			}
		}
	}
}
