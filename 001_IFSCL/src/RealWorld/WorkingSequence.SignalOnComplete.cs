/*
 * Closes a working sequence and tells the rest of the game that it is over. Signal_OnComplete
 * reads latePurpose and lateSubject and forwards completion to the matching possessed inventory
 * instance. It then clears the cutscene director, hides currentWP and both containers, and raises
 * the matching ended event. Last, it refreshes the cursor and radial menu and fades in safe music.
 * Awake keeps a single static instance, which IsOpen reads.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System;
using UnityEngine;
using Cinemachine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Raised only when a planCodeSession completes, after the containers are hidden; the
        /// null-conditional invoke tolerates having no subscribers.
        /// </summary>
        public static event OnCodeEndedDelegate CodeEndedDelegate;

        public void Signal_OnComplete()
        {
            Debug.Log("SIGNAL onComplete latePurpose=" + latePurpose.ToString() + " | lateSubject=" + lateSubject);

            if (Application.isPlaying)
                RealWorldCanvas.instance.CheckTpsPointerVisibility();

            foreach (InventoryItemInstance ii in InventoryManager.possessedItems_A)
                Debug.Log("possessedItems_A - hadInventoryItemInstance " + ii.GetNom());
            foreach (InventoryItemInstance ii in InventoryManager.possessedItems_B)
                Debug.Log("possessedItems_B - hadInventoryItemInstance " + ii.GetNom());

            // planResearchSession does nothing here, and any other value skips dispatch and goes
            // straight to cleanup.
            switch (latePurpose)
            {
                case DestinationPurpose.planCodeSession:

                    // Each failed check returns at once, so the director reset, hiding, the ended
                    // event and the music fade are all skipped.
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffCriticalInfo(lateSubject + " isn't possessed");
                        return;
                    }

                    if (InventoryManager.GetPossessedInstance(lateSubject) == null)
                    {
                        MSG.AffCriticalInfo(lateSubject + " possessedInstance not found in inventory");
                        return;
                    }

                    // The check passes true to GetSoftwareCode, while the call below fetches the
                    // code again with false.
                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(true) == null)
                    {
                        MSG.AffCriticalInfo(lateSubject + " GetSoftwareCode() is null");
                        return;
                    }

                    InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(false).OnCodeSessionCompleted();

                    break;



                case DestinationPurpose.planStudySession:
                    InventoryManager.GetPossessedInstance(lateSubject).OnStudySessionCompleted();
                    break;

                case DestinationPurpose.planResearchSession:
                    break;
            }


            // Each try block is separate, so an exception here is only logged and the hiding steps
            // still run.
            try
            {
                CutsceneManager.GetPlayerC().SetDirector(null);
            }
            catch (Exception e)
            {
                Debug.LogError("exception 2 " + e);
            }
            

            try
            {
                // If Hide throws, currentWP stays set, both containers stay active and no ended
                // event fires.
                currentWP.Hide();
                currentWP = null;
                container.SetActive(false);
                containerNext.SetActive(false);

                if (latePurpose == DestinationPurpose.planCodeSession)
                    CodeEndedDelegate?.Invoke();

                if (latePurpose == DestinationPurpose.planStudySession)
                    StudyEndedDelegate?.Invoke();

            }
            catch (Exception e)
            {
                Debug.LogError("exception 3 " + e);
            }

            // Both conditions must hold: it is sneaking time and the location is not RemoteAccess.
            if (TimeManager.ABSTRACT_TIME.IsCurrentTimeForKadicSneaking() && RealPlayerParametersV2.instance.GetLocationNotCached() != LocationProperty.RemoteAccess)
                BubbleThoughtManager.Call("workingTooLate");

            CursorManager.Check();
            RadialMenuV2.Check();

            BanqueSonore.FadeInMusic(MusicType.safe, 1f);
        }

        void Awake()
        {
            // In play mode a second copy destroys only this component and keeps the first
            // instance; outside play mode the newest replaces it.
            if (Application.isPlaying && instance)
            {
                Destroy(this);
                return;
            }

            instance = this;
        }

        public static bool IsOpen()
        {
            // activeInHierarchy is also false when a parent object is inactive.
            return instance != null && instance.container.activeInHierarchy;
        }

        public static event OnStudyEndedDelegate StudyEndedDelegate;
    }
}
