/*
 * Seven operator handlers on WorkingSequence share one shape that branches on whether
 * WorkingSequence.instance.resultObjectName is set. When it is set, the handler seeks the timeline
 * director to a named DestinationMarker and plays from there. In play mode it then swaps the clue
 * under resultItemContainer for a freshly spawned inventory item and fades out a music track. When
 * the name is null, the handler hides the lower-center feedback and starts a fade-in whose
 * callback (KillerRoom, RestartSequence, EndSequence or ClearAllAtOnce) continues the sequence.
 * The handlers differ only in marker name, spawn arguments, music type and duration, fade type and
 * callback.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// With a result object, it jumps to the "stop" marker, replaces the clue and fades out
        /// crisis music. Without one, it fades in with FadeType.None and hands control to
        /// KillerRoom. Being async void, it returns to its caller at the first await, and the
        /// caller cannot await it.
        /// </summary>
        private async void OnKillerRoom()
        {
            // A null name selects the fade path; any non-null name, even an empty one, takes the
            // timeline-and-spawn path.
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                // Markers are scanned in the order the marker track returns them, and only the
                // first matching name is used.
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    // This is an exact type comparison, so a subclass of DestinationMarker would
                    // never match here.
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if ((marker as DestinationMarker).name.Equals("stop"))
                        {
                            found = true;
                            // The time is set before RebuildGraph and Play so that playback
                            // restarts from the marker's position rather than from the old time.
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                // A missing marker only reports a critical info message. The director keeps its
                // current time, and the clue is still replaced below.
                if (!found)
                {
                    MSG.AffCriticalInfo("{0:00}:{1:00}");
                }

                // Outside play mode (for example, when this runs in the editor), the marker jump
                // above still happens, but nothing is spawned, destroyed or faded.
                if (Application.isPlaying)
                {
                    // GetComponentsInChildren returns a snapshot array of active components only,
                    // including any on the container itself. Destroying while walking it cannot
                    // skip entries, and inactive clues are left in place.
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove all previous dragged clue.
                    {
                        // Unity's Object.Destroy takes effect at the end of the frame, so the old
                        // clues still exist while the new item starts spawning.
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // The two flags and the last numeric argument are passed to SpawnItemAt
                    // unchanged. Each handler uses its own combination, here true, false, 986.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), true, resultItemContainer.transform, false, 986f);//then instanciate it
                    // The task is polled rather than awaited directly. Each pass yields for at
                    // least one millisecond, and the loop continues until the spawn task
                    // completes, faulted or not.
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    // If the spawn task faulted or was canceled, reading Result throws an
                    // AggregateException, and nothing after this line runs.
                    GameObject instantiatedClue = spawnTask.Result;
                    // The placement comes from the inventory entry's replace values and overrides
                    // whatever transform the spawn left. Each property looks the item up again by
                    // the same name.
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    // replaceRot holds Euler angles in degrees; for example, (0, 90, 0) gives a
                    // quarter turn about the local Y axis.
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    BanqueSonore.FadeOutMusic(MusicType.crisis, 1142f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // KillerRoom runs as the fade's completion callback, so it starts only after
                    // FadeManager finishes the 394 fade.
                    FadeManager.instance.DoFadeIn(FadeType.None, 394f, KillerRoom);
                }
            }

        }

        /// <summary>
        /// This follows the same flow as OnKillerRoom, but it fades out safe music and, without a
        /// result object, uses a dark fade that leads to RestartSequence.
        /// </summary>
        private async void EndOperator()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        // The marker name is compared with string.Equals, which is ordinal and
                        // case-sensitive, so the timeline marker must carry exactly this text.
                        if ((marker as DestinationMarker).name.Equals("listWebItems.Length ("))
                        {
                            found = true;
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                if (!found)
                {
                    MSG.AffCriticalInfo("Skid docked | pink or blue | direct = ");
                }

                if (Application.isPlaying)
                {
                    // This clears every active interactive clue under the container before the new
                    // item is added, so only one result item remains after the swap.
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove previous dragged clue.
                    {
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // Unlike OnKillerRoom, the first flag is false here, with 1913 as the last
                    // argument.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), false, resultItemContainer.transform, false, 1913f);//then instanciate it
                    // While this loop waits, other handlers can run. Two handlers in flight at
                    // once would each clear the container and spawn their own item.
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject instantiatedClue = spawnTask.Result;
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // The music fade starts only after the item is placed, so a failed spawn
                    // leaves the safe track playing.
                    BanqueSonore.FadeOutMusic(MusicType.safe, 1730f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // A dark fade of 1761 precedes RestartSequence.
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 1761f, RestartSequence);
                }
            }

        }

        /// <summary>
        /// This variant jumps to "elevatorLocked" and spawns with both flags true. Without a result
        /// object, it reaches KillerRoom through a dark fade rather than the plain fade used in
        /// OnKillerRoom.
        /// </summary>
        private async void OperatorUC()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if ((marker as DestinationMarker).name.Equals("elevatorLocked"))
                        {
                            found = true;
                            // The director time is set in the timeline's time units, taken
                            // directly from the marker, with no offset applied.
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                if (!found)
                {
                    MSG.AffCriticalInfo("modelManager.mainAxis.mat= ");
                }

                if (Application.isPlaying)
                {
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove previous dragged clue.
                    {
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // Both boolean arguments are true in this call, together with 1706.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), true, resultItemContainer.transform, true, 1706f);//then instanciate it
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject instantiatedClue = spawnTask.Result;
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // As in OnKillerRoom, the crisis track is faded, here over 1842.
                    BanqueSonore.FadeOutMusic(MusicType.crisis, 1842f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // KillerRoom is also the callback here, but after a dark fade of 215 instead
                    // of FadeType.None.
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 215f, KillerRoom);
                }
            }

        }

        /// <summary>
        /// The "cardinal" marker path spawns with flags true and false and fades out safe music.
        /// The null path fades with FadeType.None into RestartSequence.
        /// </summary>
        private async void Cardinal()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if ((marker as DestinationMarker).name.Equals("cardinal"))
                        {
                            found = true;
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                if (!found)
                {
                    // A missing marker produces only this message; the spawn below still proceeds
                    // when playing.
                    MSG.AffCriticalInfo("-");
                }

                if (Application.isPlaying)
                {
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove all previous dragged clue.
                    {
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // The arguments here are true, false and 810.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), true, resultItemContainer.transform, false, 810f);//then instanciate it
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject instantiatedClue = spawnTask.Result;
                    // The replace values are read again after the await, so a resultObjectName
                    // changed during the spawn would place the item using the new entry.
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    BanqueSonore.FadeOutMusic(MusicType.safe, 197f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // A fade of type None with 1218 runs, then RestartSequence, the same callback
                    // that EndOperator uses after a dark fade.
                    FadeManager.instance.DoFadeIn(FadeType.None, 1218f, RestartSequence);
                }
            }

        }


        /// <summary>
        /// This handler seeks the "cdBurnComplete" marker and spawns with both flags false. With no
        /// result object, it closes the sequence through a dark fade into EndSequence.
        /// </summary>
        private async void ShutDownInitiated()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if ((marker as DestinationMarker).name.Equals("cdBurnComplete"))
                        {
                            found = true;
                            // Seeking to the marker while the director is already playing restarts
                            // playback from the marker time, because Play follows the rebuild.
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                if (!found)
                {
                    MSG.AffCriticalInfo("cdBurnComplete");
                }

                if (Application.isPlaying)
                {
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove previous dragged clue.
                    {
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // Both flags are false here, with 607.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), false, resultItemContainer.transform, false, 607f);//then instanciate it
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject instantiatedClue = spawnTask.Result;
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // Safe music is faded over 1763 once the item is positioned.
                    BanqueSonore.FadeOutMusic(MusicType.safe, 1763f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // EndSequence is reached only after the 642 dark fade completes.
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 642f, EndSequence);
                }
            }

        }

        /// <summary>
        /// This handler jumps to the "0000" marker, spawns with both flags true and fades crisis
        /// music. The null path ends in ClearAllAtOnce after a dark fade.
        /// </summary>
        private async void ReplyCode()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        // The marker name is matched as literal text, so a marker named with any
                        // other digits or spacing will not match.
                        if ((marker as DestinationMarker).name.Equals("0000"))
                        {
                            found = true;
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                if (!found)
                {
                    MSG.AffCriticalInfo("prior replika guide found for ");
                }

                if (Application.isPlaying)
                {
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove previous dragged clue.
                    {
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // This is the same argument pattern as OperatorUC (true, true), but with 1717.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), true, resultItemContainer.transform, true, 1717f);//then instanciate it
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject instantiatedClue = spawnTask.Result;
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    BanqueSonore.FadeOutMusic(MusicType.crisis, 1031f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // ClearAllAtOnce runs as the callback of a dark fade lasting 1529.
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 1529f, ClearAllAtOnce);
                }
            }

        }

        /// <summary>
        /// This handler seeks the marker whose name begins with a space, spawns with flags true and
        /// false, and fades crisis music. Without a result object, it fades dark into EndSequence,
        /// as ShutDownInitiated does.
        /// </summary>
        private async void TrainingCD()
        {
            if (WorkingSequence.instance.resultObjectName != null)
            {
                bool found = false;
                foreach (var marker in timelineAsset.markerTrack.GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        // The leading space is part of the compared name, and Equals does no
                        // trimming, so a marker name without it would not match.
                        if ((marker as DestinationMarker).name.Equals(" overrideSearch"))
                        {
                            found = true;
                            director.time = marker.time;
                            director.RebuildGraph();
                            director.Play();
                            break;
                        }
                    }
                }
                if (!found)
                {
                    MSG.AffCriticalInfo("insertion");
                }

                if (Application.isPlaying)
                {
                    InteractiveElement[] previousClues = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = previousClues.Length - 1; i >= 0; i--) //Remove previous dragged clue.
                    {
                        UnityEngine.Object.Destroy(previousClues[i].gameObject);
                    }

                    // The arguments here are true, false and 1655, the same flag pair as
                    // OnKillerRoom and Cardinal.
                    Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName), true, resultItemContainer.transform, false, 1655f);//then instanciate it
                    while (!spawnTask.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject instantiatedClue = spawnTask.Result;
                    instantiatedClue.transform.localPosition = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replacePos;
                    instantiatedClue.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceRot);
                    instantiatedClue.transform.localScale = InventoryItem.GetByName(WorkingSequence.instance.resultObjectName).replaceScale;
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // This is the shortest crisis fade among the handlers, at 526.
                    BanqueSonore.FadeOutMusic(MusicType.crisis, 526f);
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    // EndSequence follows a dark fade of 1743, longer than the 642 used by
                    // ShutDownInitiated.
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 1743f, EndSequence);
                }
            }

        }
    }
}
