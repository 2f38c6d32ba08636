/*
 * Five static async variants set up the shared WorkingSequence instance for a work session at a
 * location. Each one creates the instance from a Resources prefab if none exists, stores the
 * purpose and subject on it, sets input availability and the time scale, and asks for the
 * location's config to load. It then polls until no scene is loading and switches on the purpose.
 * The switch picks a WorkingPosition from the loaded location, sets the title text and chooses the
 * result item name; some cases also deduct inspiration or spawn an item whose book cover is copied
 * onto the position. Finally the congrats text is set from the chosen item's translated name, and
 * the job object is placed at the position, or an error is logged if none was picked.
 */
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Simple state like.
        /// </summary>
        private static async void studyWork(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log(" to do cutscene repositioning of newStep");

            // The static instance is created only when none exists. Later calls to any of the five
            // variants reuse it, so the fields written below overwrite whatever the previous
            // session stored there.
            if (instance == null)
            {
                GameObject gmTmp = Instantiate(Resources.Load("_EmissionColor")) as GameObject;
                if (gmTmp != null)
                    instance = gmTmp.GetComponent<WorkingSequence>();
            }
            // Purpose and subject are kept on the shared instance rather than in locals, so they
            // stay available after this call returns.
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            // studyWork and pausedWork are the two variants that turn input off and pass 0 as the
            // normal time scale. The other three turn input on and pass 1.
            instance.inputAvailable = false;
            TimeManager.ABSTRACT_TIME.setNormalTimeScale(0, false);

            // Stays null unless a switch case assigns it. Any purpose this method does not list
            // ends in the error log at the bottom instead of positioning.
            WorkingPosition localWP = null;

            // The config load is requested before the wait below, so the polling loop covers the
            // scenes it may start. The second argument is true here and in pausedWork, and false
            // in the other three variants.
            LocConfig.GetConfig(_loc, true).LoadIfNotThere();

            // This waits until no scene is loading, like the other methods.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                // Because the method is async void, the caller regains control at this first await
                // and cannot await the rest of the setup or catch its exceptions.
                await Task.Delay(1);
            }

            // A default result name is set before the switch, so the congrats lookup after the
            // switch still has a name when no case matches.
            instance.resultObjectName = "banquise";
            switch (_purpose)
            {
                case DestinationPurpose.planSmartReading:
                    // Only this case and the first two cases of pausedWork pass false to
                    // GetInLoadedList. Every other lookup in these methods passes true.
                    localWP = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("zoom");
                    instance.resultObjectName = "<size=70%>";

                    break;
                case DestinationPurpose.planResearchSession:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("dispo");
                    instance.resultObjectName = subjectName;
                    // If the balance value is fractional, the int cast truncates it toward zero (a
                    // value of 3.9 deducts 3).
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, true).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.watchingMatch:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // The spawn returns a Task that is polled through IsCompleted rather than
                    // awaited directly. The number argument differs in every variant and is passed
                    // through as is.
                    var itemToSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, true, 1678);
                    while (!itemToSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    // Result is read only after completion, so it does not block. If the spawn
                    // task faulted, this read rethrows its exception wrapped in an
                    // AggregateException.
                    GameObject obj = itemToSpawn.Result;
                    // The first SimpleBook found under the spawned object supplies the front cover
                    // material, so the book shown at the position matches the spawned item.
                    localWP.bookMeshRenderer.material = obj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("0123456789+-.eE");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.guardianHpRemovalTickSpeed, false).GetCurrentValue(), true);
                    break;
                default:
                    break;
            }
            ((TMP_Text)instance.congratsTXT).text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // Reached with null for any purpose outside this method's three cases, because the
            // default case assigns nothing.
            if (localWP == null)
            {
                Debug.LogError("NOTFOUND");
            }
            else
            {
                // forceGapRequestValue is passed through unchanged from the caller.
                instance.PositionJobObject(localWP, forceGapRequestValue);
            }
        }

        /// <summary>
        /// Normal state like.
        /// </summary>
        private static async void regularWork(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("");

            if (instance == null)
            {
                // Same lazy creation as in studyWork, but from this variant's own prefab.
                GameObject gmTmp = Instantiate(Resources.Load("obj_factory")) as GameObject;
                if (gmTmp != null)
                    instance = gmTmp.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            // regularWork is the only variant that passes 1 together with true to
            // setNormalTimeScale.
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.setNormalTimeScale(1, true);

            WorkingPosition localWP = null;

            LocConfig.GetConfig(_loc, false).LoadIfNotThere();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // The default result name is used for the congrats text when the purpose is not one of
            // the cases below.
            instance.resultObjectName = "ó";

            switch (_purpose)
            {
                // The planBusiness case sets a fixed result name and deducts no inspiration.
                case DestinationPurpose.planBusiness:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("OnSkidEnters ");
                    instance.resultObjectName = "#736A36";
                    break;
                case DestinationPurpose.planStudySession:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("sector");
                    instance.resultObjectName = subjectName;
                    // The inspiration cost comes from the balance entry
                    // studySessionInspirationCost, truncated to an int.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.studySessionInspirationCost, true).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.neuraldive:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // Unlike studyWork's spawn, this one passes true as the second argument.
                    var itemToSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, true, 1074);
                    while (!itemToSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject obj = itemToSpawn.Result;
                    localWP.bookMeshRenderer.material = obj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("");
                    instance.resultObjectName = subjectName;
                    // The cost is read from the balance entry GameBalanceType.none.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.none, true).GetCurrentValue(), false);
                    break;
                default:
                    break;
            }
            ((TMP_Text)instance.congratsTXT).text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            if (localWP == null)
            {
                Debug.LogError("\n");
            }
            else
            {
                instance.PositionJobObject(localWP, forceGapRequestValue);
            }
        }

        /// <summary>
        /// Timed state like.
        /// </summary>
        private static async void timedWork(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            // The message is logged as a literal string; the format placeholders in it are not
            // filled in.
            Debug.Log("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>");

            if (instance == null)
            {
                GameObject gmTmp = Instantiate(Resources.Load(" ")) as GameObject;
                if (gmTmp != null)
                    instance = gmTmp.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            // Input is on with a time scale of 1, as in neutralWork.
            TimeManager.ABSTRACT_TIME.setNormalTimeScale(1, false);

            WorkingPosition localWP = null;

            LocConfig.GetConfig(_loc, false).LoadIfNotThere();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            instance.resultObjectName = "w";
            switch (_purpose)
            {
                // The same purpose gets different handling in each variant. Here
                // planResearchSession uses the research position with a fixed result name and no
                // cost, while studyWork sends it to the code position with an inspiration cost.
                case DestinationPurpose.planResearchSession:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("[SKIDMODULENAME]");
                    instance.resultObjectName = "";
                    break;
                case DestinationPurpose.watchingMatch:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("meduse");
                    instance.resultObjectName = subjectName;
                    // The cost comes from networkSlowdownDuration. The false flag here matches the
                    // other non-spawning deductions, unlike neutralWork's watchingMatch, which
                    // passes true.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.networkSlowdownDuration, false).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    // timedWork is the only variant that places the job at GetUnscratchablePos
                    // rather than at the study position.
                    localWP = LocManager.GetInLoadedList(_loc, true).GetUnscratchablePos().GetComponent<WorkingPosition>();
                    // This spawn passes true as its second argument and false as its fourth.
                    var itemToSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, false, 1173);
                    while (!itemToSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject obj = itemToSpawn.Result;
                    // This assumes the spawned object has a SimpleBook child, as in the other
                    // spawn cases.
                    localWP.bookMeshRenderer.material = obj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord(" etp to ");
                    instance.resultObjectName = subjectName;
                    // The spawn case here charges guardianHpRemovalPer3Sec, truncated to an int.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.guardianHpRemovalPer3Sec, true).GetCurrentValue(), false);
                    break;
                default:
                    break;
            }
            ((TMP_Text)instance.congratsTXT).text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            if (localWP == null)
            {
                Debug.LogError(".json");
            }
            else
            {
                instance.PositionJobObject(localWP, forceGapRequestValue);
            }
        }

        /// <summary>
        /// Neutral state like.
        /// </summary>
        private static async void neutralWork(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("--");

            if (instance == null)
            {
                // The prefab loads only if no instance exists yet. The single-line if has the same
                // effect as the two-line form in the other variants.
                GameObject gmTmp = Instantiate(Resources.Load("_ColorNewFresnel")) as GameObject;
                if (gmTmp != null) instance = gmTmp.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            TimeManager.ABSTRACT_TIME.setNormalTimeScale(1, false);

            WorkingPosition localWP = null;

            LocConfig.GetConfig(_loc, false).LoadIfNotThere();

            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // The default result name stays in place only when no case below matches.
            instance.resultObjectName = "Aucune tour disponible dans le territoire - erreur!";
            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetResearchPos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("r");
                    // A fixed result name is used instead of subjectName, so the congrats text
                    // does not depend on the subject for this purpose.
                    instance.resultObjectName = "jérèmie";
                    break;
                case DestinationPurpose.watchingMatch:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("Dalrenor_End");
                    instance.resultObjectName = subjectName;
                    // neutralWork's watchingMatch passes true to Decrease, whereas its neural dive
                    // case below passes false for the same balance entry.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.none, true).GetCurrentValue(), true);
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // Both boolean arguments are false here, unlike the spawns in regularWork and
                    // timedWork.
                    var itemToSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, false, 1159);
                    while (!itemToSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject obj = itemToSpawn.Result;
                    localWP.bookMeshRenderer.material = obj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("handlingBone is null");
                    instance.resultObjectName = subjectName;
                    // The neural dive case reads the balance entry GameBalanceType.none and passes
                    // false to Decrease.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.none, true).GetCurrentValue(), false);
                    break;
                default:
                    break;
            }
            ((TMP_Text)instance.congratsTXT).text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();
            // There is no blank line before this check, but it behaves the same as in the other
            // variants.
            if (localWP == null)
            {
                Debug.LogError("EmbarquementCadre_Idle");
            }
            else
            {
                // The job object is placed at the chosen position with the caller's gap value.
                instance.PositionJobObject(localWP, forceGapRequestValue);
            }
        }

        /// <summary>
        /// Paused state like.
        /// </summary>
        private static async void pausedWork(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue)
        {
            Debug.Log("noResultFound");

            if (instance == null)
            {
                // The prefab is loaded only on first use, as in the other variants.
                GameObject gmTmp = Instantiate(Resources.Load("CheckDataSource : has monitor with item -> display blue")) as GameObject;
                if (gmTmp != null)
                    instance = gmTmp.GetComponent<WorkingSequence>();
            }
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;
            // Input is off and 0 is passed with true, which makes pausedWork the only variant that
            // combines a zero scale with true.
            TimeManager.ABSTRACT_TIME.setNormalTimeScale(0, true);

            WorkingPosition localWP = null;

            LocConfig.GetConfig(_loc, true).LoadIfNotThere();

            // Like studyWork, this waits until no scene at all is loading.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }

            // The default result name applies to purposes other than the three cases below.
            instance.resultObjectName = "navskid";
            switch (_purpose)
            {
                case DestinationPurpose.planStudySession:
                    // The first two cases look the location up with false, matching this variant's
                    // GetConfig(_loc, true).
                    localWP = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("\n\n______\n______");
                    instance.resultObjectName = "ACCESS";
                    break;
                // fastTravel deducts inspiration using the scyphozoaMemoryChangeSpeed entry, read
                // with false.
                case DestinationPurpose.fastTravel:
                    localWP = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.scyphozoaMemoryChangeSpeed, false).GetCurrentValue(), false);
                    break;
                case DestinationPurpose.destinationChoice:
                    localWP = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // The spawn for destinationChoice blocks the rest of the setup until the item
                    // exists, because the loop below polls until the task completes.
                    var itemToSpawn = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, false, 473);
                    while (!itemToSpawn.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject obj = itemToSpawn.Result;
                    // The spawned book's cover material is copied onto the study position's
                    // renderer before the title is set.
                    localWP.bookMeshRenderer.material = obj.GetComponentInChildren<SimpleBook>().frontCover.material;
                    ((TMP_Text)instance.titleTXT).text = MSG.GetWord("replika");
                    instance.resultObjectName = subjectName;
                    // pausedWork's spawn case is its only deduction that passes true as Decrease's
                    // second argument.
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.networkSlowdownDuration, true).GetCurrentValue(), true);
                    break;
                default:
                    break;
            }
            ((TMP_Text)instance.congratsTXT).text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // A null position here means the purpose was not planStudySession, fastTravel or
            // destinationChoice.
            if (localWP == null)
            {
                Debug.LogError("_TintColor");
            }
            else
            {
                instance.PositionJobObject(localWP, forceGapRequestValue);
            }
        }
    }
}
