/*
 * Ends a working sequence in one of two ways, chosen by whether the shared instance has a result
 * object name. With a name, it moves the timeline director to the marker named
 * DESTINATION_QUITLOOP and plays from there. In play mode it then replaces the contents of the
 * result container with a newly spawned result item, placed with that item's replace transform
 * values, and hides the feedback and fades out the safe music. Without a name, it fades to dark
 * and calls ClearAllAtOnce once the fade finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using IFSCL.RealWorld;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.UI;
using Cinemachine;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{

    public partial class WorkingSequence : RealWorld.SequenceTemplate
    {
        public delegate void OnCodeEndedDelegate();

        public delegate void OnStudyStartedDelegate();

        public delegate void OnStudyEndedDelegate();

        private async void ClearAtEnd3()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool markerFound = false;
                using (IEnumerator<IMarker> enumerator = this.timelineAsset.markerTrack.GetMarkers().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IMarker marker = enumerator.Current;
                        // Exact type comparison, so subclasses of DestinationMarker are not
                        // matched.
                        if (marker.GetType() == typeof(DestinationMarker))
                        {
                            // The first marker with this name wins; the loop stops there.
                            if ((marker as DestinationMarker).name == "DESTINATION_QUITLOOP")
                            {
                                markerFound = true;
                                this.director.time = marker.time;
                                this.director.RebuildGraph();
                                this.director.Play();
                                break;
                            }
                        }
                    }
                }
                // A missing marker is only reported; the item spawn below still runs.
                if (!markerFound)
                {
                    MSG.AffCriticalInfo("couldn't find marker DESTINATIONQUIT");
                }
                // Destroying objects and spawning items only happens in play mode.
                if (Application.isPlaying)
                {
                    InteractiveElement[] previousItems = this.resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    // Clears earlier result elements so the container ends up holding only the new
                    // item.
                    for (int i = previousItems.Length - 1; i >= 0; i--)
                    {
                        Object.Destroy(previousItems[i].gameObject);
                    }
                    Task<GameObject> itemTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), false, this.resultItemContainer.transform, true, 1f);
                    // Polls the spawn task with short delays, so the main thread keeps running
                    // while the item loads.
                    while (!itemTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject spawnedItem = itemTask.Result;
                    // The position, rotation and scale are set on the local transform under the
                    // container, all taken from the same inventory entry.
                    spawnedItem.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    spawnedItem.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    spawnedItem.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    BanqueSonore.FadeOutMusic(MusicType.safe, 1f);
                    itemTask = null;
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // ClearAllAtOnce is the fade's completion callback, so clearing waits for the
                    // screen to go dark.
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, new UnityEngine.Events.UnityAction(this.ClearAllAtOnce));
                }
            }
			return;
        }
    }
}
