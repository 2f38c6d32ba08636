/*
 * Sets up and starts a working session at a location for one of three planned purposes. The static
 * Call makes sure a sequence instance exists, stores the purpose and subject on it, advances
 * abstract time by one unit, and waits until no scenes are loading. It then picks the research,
 * code or study position from the loaded location and fills in the title and result texts. Code
 * and study sessions also cost inspiration. Finally it passes the position and gap value to the
 * instance's own Call overload.
 */
using IFSCL.RealWorld.Inventory;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Because this is async void, callers can't await it; control returns to them at the first
        /// await that doesn't complete at once.
        /// </summary>
        public static async void Call(LocationProperty _loc, DestinationPurpose _purpose, string subjectName, int forceGapRequestValue)
        {
            print("CallInstance Working Sequence");

            if (instance == null) //Doesn't exist, so we need to do a base load, that can be destroyed after!
            {
                GameObject ws = Instantiate(Resources.Load("Sequences/WorkingSequence")) as GameObject;
                if (ws != null)
                {
                    instance = ws.GetComponent<WorkingSequence>();
                }
            }

            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            // Input is switched off here and nothing in this method switches it back on.
            instance.inputAvailable = false;

            TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);

            WorkingPosition TargetPosition = null;

            LocConfig config = LocConfig.Get(_loc, false);
            config.LoadIfNotThere();

            // Checks every millisecond until the list of scenes being loaded is empty, so the
            // position lookups below only run once loading has finished.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                await Task.Delay(1);

            instance.resultObjectName = "";
            switch (_purpose)
            {
                case DestinationPurpose.planResearchSession:

                    TargetPosition = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("bookFound");
                    instance.resultObjectName = "book_vikingTales";
                    break;

                case DestinationPurpose.planCodeSession:
                    
                    TargetPosition = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("codeCompleted");

                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.codeSessionInspirationCost, false).GetCurrentValue(), true);
                    break;

                case DestinationPurpose.planStudySession:
                    TargetPosition = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();

                    GameObject spawnedBook = await InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, false, 1f);

                    // Copies the spawned book's front cover material onto the position's book mesh
                    // so the studied item appears there.
                    TargetPosition.bookMeshRenderer.material = spawnedBook.GetComponentInChildren<SimpleBook>().frontCover.material;

                    instance.titleTXT.text = MSG.GetWord("bookStudyCompleted");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.GetREF(GameBalanceType.studySessionInspirationCost, false).GetCurrentValue(), true);
                    break;
            }

            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetTranslatedName();

            // Any purpose other than the three cases leaves TargetPosition null, so the method
            // logs an error and stops, even though time has already advanced.
            if (TargetPosition == null)
            {
                Debug.LogError("Working position couldn't be found");
                return;
            }
            instance.Call(TargetPosition, forceGapRequestValue);
        }
    }
}
