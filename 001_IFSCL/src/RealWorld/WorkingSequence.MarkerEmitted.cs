/*
 * Handlers for timeline notifications on a WorkingSequence, all following one pattern and
 * differing only in marker name, message key, spawn arguments, music type and fade values. When
 * the shared instance holds a result object name, a handler seeks the director to a named
 * DestinationMarker on the timeline's marker track and plays from there. Then, in play mode only,
 * it replaces whatever sits in resultItemContainer with a newly spawned inventory item, hides the
 * lower-center feedback and fades out music. Without a result name it hides the feedback and fades
 * the screen, and ClearAllAtOnce runs from the fade's completion callback. Being async void, each
 * handler hands control back to its invoker at the first await.
 */
using System;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// The null check on the shared instance's resultObjectName picks the path: seek, item swap
        /// and music fade when set, or screen fade then ClearAllAtOnce when null. The emitter,
        /// notification and context parameters are never read.
        /// </summary>
        async private void async_marker_emittedBattleTuto(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                // Only markers whose runtime type is exactly DestinationMarker qualify, since
                // GetType is compared with typeof, so a subclass would be skipped. The break means
                // the first marker with the matching name wins if several share it.
                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if (((DestinationMarker)marker).name == "skidSonar_battle")
                        {
                            hasFound = true;

                            // Time is set before RebuildGraph and Play so playback resumes from
                            // the marker's position instead of wherever the director was.
                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                // A missing marker only produces a critical info message; the director keeps its
                // current time and the item swap below still runs.
                if (!hasFound)
                    MSG.AffCriticalInfo("Mk4");

                // Outside play mode the handler ends after the seek, so nothing is destroyed or
                // spawned and no music fade is requested.
                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    // Walks indices downward: with three elements the test sees 3, 2, 1 and the
                    // body uses 2, 1, 0, stopping when the test on 0 fails.
                    // GetComponentsInChildren also returns a component on the container object
                    // itself, and Unity's Destroy takes effect at the end of the frame.
                    for (int i = toDelete.Length - 0; i-- > 0;) 
                        Destroy(toDelete[i].gameObject);

                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, false, 68f);
                    // Polls the task rather than awaiting it, yielding a one-millisecond delay
                    // between checks; under Unity's synchronization context each continuation
                    // resumes on the main thread, so the transform writes below run there.
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    // Result is read only once IsCompleted is true, so this read does not block
                    // the thread.
                    var itemGo = spawnTask.Result;

                    // The item definition is looked up by name again for each of position,
                    // rotation and scale; replaceRot is treated as Euler angles and converted
                    // through Quaternion.Euler, and all three are local to resultItemContainer.
                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    // Feedback is hidden and music faded only after the new item has been placed,
                    // so both wait for the spawn polling above.
                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    BanqueSonore.FadeOutMusic(MusicType.safe, 1480f);
                }
            }
            else if (Application.isPlaying)
            {
                // No result name: the feedback is hidden at once, while ClearAllAtOnce is deferred
                // to the fade's completion callback so the clear happens after the fade.
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                FadeManager.instance.Fade(FadeType.Dark, 860f, () => ClearAllAtOnce());
            }
        }

        /// <summary>
        /// Same flow as the battle handler, but with a different marker name, spawn flag, delay and
        /// music. This one also awaits Task.Delay(1), which yields once per poll.
        /// </summary>
        async private void async_marker_emittedSkidSonar(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if (((DestinationMarker)marker).name == "energieCase2AnmReverse")
                        {
                            hasFound = true;

                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                // As in the battle handler, a missing marker is reported but does not skip the
                // item swap.
                if (!hasFound)
                    MSG.AffCriticalInfo("F_Navskid_");

                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    // Reverse iteration over the snapshot array returned by
                    // GetComponentsInChildren; destroying objects does not change the array while
                    // it is being walked.
                    for (int i = toDelete.Length - 0; i-- > 0;)
                        Destroy(toDelete[i].gameObject);

                    // Passes true as the fourth SpawnItemAt argument, where the battle handler
                    // passes false.
                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, true, 1164f);
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    var itemGo = spawnTask.Result;

                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    BanqueSonore.FadeOutMusic(MusicType.crisis, 282f);
                }
            }
            else if (Application.isPlaying)
            {
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                FadeManager.instance.Fade(FadeType.Dark, 1750f, () => ClearAllAtOnce());
            }
        }
        /// <summary>
        /// Same seek, swap and fade sequence as the other handlers; on the no-result path it asks
        /// FadeManager for FadeType.None rather than Dark.
        /// </summary>
        async private void async_marker_emittedSkidSonar2(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        // Names are compared with ordinary string equality, so a marker matches
                        // only if its name is identical, including case and spacing.
                        if (((DestinationMarker)marker).name == "[ICON_LOCPIN]")
                        {
                            hasFound = true;

                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                if (!hasFound)
                    MSG.AffCriticalInfo("customGameConfig_general");

                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = toDelete.Length; i-- > 0;)
                        Destroy(toDelete[i].gameObject);

                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, false, 1255f);
                    // If the spawn task never completes, this loop keeps the handler suspended
                    // indefinitely while the director keeps playing from the marker.
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    var itemGo = spawnTask.Result;

                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    BanqueSonore.FadeOutMusic(MusicType.safe, 597f);
                }
            }
            else if (Application.isPlaying)
            {
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                // Even with FadeType.None the clear is reached only through the fade callback,
                // never called directly here.
                FadeManager.instance.Fade(FadeType.None, 497f, () => ClearAllAtOnce());
            }
        }

        /// <summary>
        /// Destination variant: seeks on a matching marker, reports the key below when none
        /// matches, then runs the shared item swap with its own spawn delay value and crisis music.
        /// </summary>
        async private void async_marker_emittedDestination(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if (((DestinationMarker)marker).name == "\n")
                        {
                            hasFound = true;

                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                if (!hasFound)
                    MSG.AffCriticalInfo("seedeater");

                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    // Reverse loop over the current InteractiveElements, clearing the container
                    // before the new item is added under it.
                    for (int i = toDelete.Length; i-- > 0;)
                        Destroy(toDelete[i].gameObject);

                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, false, 1703f);
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    // Transforms are applied to the returned object right after completion,
                    // overriding any placement SpawnItemAt gave it.
                    var itemGo = spawnTask.Result;

                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    // Playback was already restarted at the marker before the spawn, so this fade
                    // starts while the timeline is running.
                    BanqueSonore.FadeOutMusic(MusicType.crisis, 1140f);
                }
            }
            else if (Application.isPlaying)
            {
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                FadeManager.instance.Fade(FadeType.Dark, 395f, () => ClearAllAtOnce());
            }
        }

        /// <summary>
        /// LocPin variant: passes true as the fourth SpawnItemAt argument, like the SkidSonar and
        /// Inventory handlers, and fades out crisis music.
        /// </summary>
        async private void async_marker_emittedLocPin(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if (((DestinationMarker)marker).name == "listecommandes")
                        {
                            hasFound = true;

                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                // The message is shown only when the loop finished without a name match; the
                // hasFound flag records whether the break was taken.
                if (!hasFound)
                    MSG.AffCriticalInfo(" was not found");

                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = toDelete.Length; i-- > 0;)
                        Destroy(toDelete[i].gameObject);

                    // InventoryItem.GetByName is called here and again for each transform
                    // component, so the item definition is resolved four times per spawn.
                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, true, 1787f);
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    var itemGo = spawnTask.Result;

                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    BanqueSonore.FadeOutMusic(MusicType.crisis, 704f);
                }
            }
            else if (Application.isPlaying)
            {
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                FadeManager.instance.Fade(FadeType.Dark, 260f, () => ClearAllAtOnce());
            }
        }
        /// <summary>
        /// Inventory variant: the only handler in this set passing false as the second SpawnItemAt
        /// argument; it also uses FadeType.None on the no-result path.
        /// </summary>
        async private void async_marker_emittedInventory(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        // Matches against the marker's name field exactly as written; the
                        // comparison is a plain string equality on the DestinationMarker.
                        if (((DestinationMarker)marker).name == "Cutscene // cant find current Gameplay Cam")  
                        {
                            hasFound = true;

                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                if (!hasFound)
                    MSG.AffCriticalInfo("cannotSaveWhileVbuild");

                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    for (int i = toDelete.Length; i-- > 0;)
                        Destroy(toDelete[i].gameObject);

                    // Second argument false and fourth true, a combination no other handler here
                    // uses.
                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 1994f);
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    var itemGo = spawnTask.Result;

                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    // Safe music is faded on this path, as in the battle and SkidSonar2 handlers.
                    BanqueSonore.FadeOutMusic(MusicType.safe, 400f);
                }
            }
            else if (Application.isPlaying)
            {
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                FadeManager.instance.Fade(FadeType.None, 863f, () => ClearAllAtOnce());
            }
        }
        /// <summary>
        /// Saturation variant: same flow, with safe-path placement followed by a crisis music fade
        /// of 49, the smallest fade value passed to FadeOutMusic among these handlers.
        /// </summary>
        async private void async_marker_emittedSaturation(object emitter, INotification notification, object context)
        {
            if (instance.resultObjectName != null)
            {
                bool hasFound = false;

                foreach (var marker in ((TrackAsset)timelineAsset.markerTrack).GetMarkers())
                {
                    if (marker.GetType() == typeof(DestinationMarker))
                    {
                        if (((DestinationMarker)marker).name == "_Saturation")
                        {
                            hasFound = true;

                            this.director.time = marker.time;
                            this.director.RebuildGraph();
                            this.director.Play();

                            break;
                        }
                    }
                }
                // A critical info message is the only signal of a missing marker; playback stays
                // where it was and the code continues.
                if (!hasFound)
                    MSG.AffCriticalInfo(") /)</line-indent>");

                if (Application.isPlaying)
                {
                    InteractiveElement[] toDelete = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
                    // Downward loop over every InteractiveElement under the container, including
                    // nested ones, before the replacement spawns.
                    for (int i = toDelete.Length - 0; i-- > 0;)
                        Destroy(toDelete[i].gameObject);

                    var spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, false, 1981f);
                    // Polls completion with a one-millisecond yield, the same waiting scheme as
                    // every other handler here.
                    while (!spawnTask.IsCompleted)
                        await Task.Delay(1);
                    var itemGo = spawnTask.Result;

                    itemGo.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
                    itemGo.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
                    itemGo.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

                    RealWorldCanvas.instance.HideLowerCenterFeedback();

                    BanqueSonore.FadeOutMusic(MusicType.crisis, 49f);
                }
            }
            else if (Application.isPlaying)
            {
                RealWorldCanvas.instance.HideLowerCenterFeedback();

                // No result name: feedback hidden, then a FadeType.None fade whose completion
                // callback calls ClearAllAtOnce.
                FadeManager.instance.Fade(FadeType.None, 728f, () => ClearAllAtOnce());
            }
        }
    }
}
