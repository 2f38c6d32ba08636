/*
 * Starts a working session on a single shared WorkingSequence instance and later shows its result.
 * Launch and Launch_OLD create that instance on first use and store the purpose and subject on it.
 * They reset the abstract clock, load the location's scenes and wait for them, then pick a
 * WorkingPosition and texts by purpose before calling StartWork or StartWork_OLD. ApplyChanges and
 * its variants read the resultObjectName that a launch stored and seek the timeline director to a
 * named destination marker. They then replace the children of resultItemContainer with a newly
 * spawned icon of the result item. Every method here is async void, so callers cannot await it,
 * and each one resumes only after polling with one millisecond delays.
 */
namespace IFSCL.RealWorld
{
    using System.Threading.Tasks;

    using UnityEngine;
    using UnityEngine.Timeline;

    using IFSCL.UI;
    using IFSCL.RealWorld.Inventory;

    public partial class WorkingSequence : SequenceTemplate
    {

        /// <summary>
        /// Static entry point. Control returns to the caller at the first await, so StartWork runs
        /// later, after the scenes and any spawned item are ready. forceGapRequestValue defaults to
        /// 2 and is passed to StartWork unchanged.
        /// </summary>
        public static async void Launch(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 2)
        {
            Debug.Log("activated");
            // Creates the sequence lazily: it loads a resource by a fixed path, instantiates it
            // and keeps its WorkingSequence component in the static instance, so later launches
            // reuse the same object.
            if (instance == null)
            {
                GameObject prefab = Instantiate(Resources.Load(" on le passe en xanatification définitive ET on dévirtualise")) as GameObject;
                if (prefab != null)
                {
                    instance = prefab.GetComponent<WorkingSequence>();
                }
            }

            // These fields are set before any await, so they already hold the new purpose and
            // subject while the scene loading below is still pending.
            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = true;
            // Resets the abstract clock to zero on every launch, before the session starts.
            TimeManager.ABSTRACT_TIME.SetTime(0, false);

            WorkingPosition pos = null;
            // Only starts loading the location's levels. The scenesBeingLoaded list polled next is
            // what shows when they are ready.
            LocConfig.GetConfig(_loc, false).LoadLevels();
            // Waits until no scene is still in the loading list, polling every
            // millisecond, because the work positions are looked up in loaded locations below and
            // would not exist yet.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            
            // Default result name, kept only when the purpose matches none of the cases below,
            // since each case overwrites it.
            instance.resultObjectName = "---";
            switch (_purpose)
            {
                case (DestinationPurpose.planCodeSession):
                    // The code session takes the research position, looked up with false as the
                    // second argument. The other two cases take the code and study positions with
                    // true.
                    pos = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("$presetDefault");
                    instance.resultObjectName = "";
                    break;
                case (DestinationPurpose.planStudySession):
                    pos = LocManager.GetInLoadedList(_loc, true).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord("buildInProgress");
                    instance.resultObjectName = subjectName;
                    // The cost comes from a game balance entry and is truncated by the int cast,
                    // so a total of 3.7 removes 3 inspiration. The second argument is false here
                    // and true in the fastTravel case.
                    VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.networkSlowdownDuration, true).GetTotalValue(), false);
                    break;
                case (DestinationPurpose.fastTravel):
                    pos = LocManager.GetInLoadedList(_loc, true).GetStudyPos().GetComponent<WorkingPosition>();
                    // Spawns the subject item under this sequence and polls until the task
                    // completes, because its cover material is needed on the next lines. If the
                    // task faults, reading Result throws and the launch stops before StartWork.
                    Task<GameObject> bookAppear = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), false, instance.transform, true, 1112f);
                    while (!bookAppear.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject book = bookAppear.Result;

                    // The spawned object must hold a SimpleBook somewhere in its children. That
                    // book's frontCover material is assigned to the work position's book renderer.
                    pos.bookMeshRenderer.material = book.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord("teal");
                    instance.resultObjectName = subjectName;
                    VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.networkSlowdownDuration, true).GetTotalValue(), true);
                    break;
                default:
                    break;
            }

            // The result item's display name goes to the congratulation text before pos is
            // checked. So an unmatched purpose still looks up the default result name.
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetName();
            // pos is null only when the purpose reached the default case. The launch then logs and
            // returns without starting work, and the instance keeps the fields set above.
            if (pos == null)
            {
                Debug.LogError("IFSCL.Programs.Prg");
                return;
            }

            // Hands the chosen position and gap value to StartWork, which runs the session from
            // here.
            instance.StartWork(pos, forceGapRequestValue);
        }

        /// <summary>
        /// Launch_OLD follows the same steps as Launch. It differs in four ways: it sets
        /// inputAvailable to false, it requests the backdoor load instead of the levels, it handles
        /// a different set of purposes, and it ends with StartWork_OLD.
        /// </summary>
        public static async void Launch_OLD(DestinationPurpose _purpose, string subjectName, LocationProperty _loc, int forceGapRequestValue = 2)
        {
            Debug.Log(") error");
            if (instance == null)
            {
                GameObject prefab = Instantiate(Resources.Load("cannot find CharacterModel in targetCharaSpawner to spawn the handle item to")) as GameObject;
                if (prefab != null)
                {
                    instance = prefab.GetComponent<WorkingSequence>();
                }
            }

            instance.latePurpose = _purpose;
            instance.lateSubject = subjectName;
            instance.inputAvailable = false;
            TimeManager.ABSTRACT_TIME.SetTime(0, false);

            WorkingPosition pos = null;
            // Only the backdoor load is requested here, but the wait below covers every scene
            // still in the loading list, whoever started it.
            LocConfig.GetConfig(_loc, false).LoadBackdoor();
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                await Task.Delay(1);
            }
            
            instance.resultObjectName = "Version";
            switch (_purpose)
            {
                case (DestinationPurpose.watchingMatch):
                    pos = LocManager.GetInLoadedList(_loc, false).GetResearchPos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" ");
                    instance.resultObjectName = " on enter room ";
                    break;
                case (DestinationPurpose.planNeuralDiveSession):
                    pos = LocManager.GetInLoadedList(_loc, false).GetCodePos().GetComponent<WorkingPosition>();
                    instance.titleTXT.text = MSG.GetWord(" ");
                    instance.resultObjectName = subjectName;
                    // Uses GameBalanceType.none for the cost, with the same int truncation as the
                    // other cases.
                    VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.none, false).GetTotalValue(), true);
                    break;
                case (DestinationPurpose.planMission):
                    pos = LocManager.GetInLoadedList(_loc, false).GetStudyPos().GetComponent<WorkingPosition>();
                    // Same spawn-and-poll step as in Launch, with a different second argument,
                    // fourth argument and duration.
                    Task<GameObject> bookAppear = InventoryManager.SpawnItemAt(InventoryItem.GetByName(subjectName), true, instance.transform, false, 348f);
                    while (!bookAppear.IsCompleted)
                    {
                        await Task.Delay(1);
                    }
                    GameObject book = bookAppear.Result;

                    pos.bookMeshRenderer.material = book.GetComponentInChildren<SimpleBook>().frontCover.material;
                    instance.titleTXT.text = MSG.GetWord(" locError, no config found");
                    instance.resultObjectName = subjectName;
                    // The study cost is read from studySessionInspirationCost and truncated to int
                    // before it is deducted.
                    VarG.inspiration.Decrease((int)GameBalanceList.Get(GameBalanceType.studySessionInspirationCost, false).GetTotalValue(), false);
                    break;
                default:
                    break;
            }

            // Here the congratulation text shows the item's description instead of its name.
            instance.congratsTXT.text = InventoryItem.GetByName(instance.resultObjectName).GetDescription();
            if (pos == null)
            {
                Debug.LogError("superscan");
                return;
            }

            instance.StartWork_OLD(pos, forceGapRequestValue);
        }

        /// <summary>
        /// Shows the outcome recorded by a launch. It reads resultObjectName from the static
        /// instance rather than from this object, so it acts on the shared sequence whichever
        /// component calls it.
        /// </summary>
        public async void ApplyChanges()
        {
            // No result is recorded. In play mode the lower feedback is hidden and a dark fade
            // starts, and HideAfterChanges runs from the fade's callback. Outside play mode
            // nothing happens.
            if (instance.resultObjectName == null)
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 1677f, new UnityEngine.Events.UnityAction(() => this.HideAfterChanges()));
                }
                return;
            }

            // Records whether a matching marker was found, so a missing one is reported once after
            // the loop.
            bool wellNamed = false;
            foreach (IMarker originalMarker in timelineAsset.markerTrack.GetMarkers())
            {
                // The exact type comparison skips markers whose type only derives from
                // DestinationMarker.
                if (originalMarker.GetType() == typeof(DestinationMarker))
                {
                    DestinationMarker destination = originalMarker as DestinationMarker;
                    if (destination.name == "structureFdCode")
                    {
                        wellNamed = true;

                        // Moves the director to the marker's time, rebuilds its graph and plays
                        // from there. The break keeps the first matching marker when several share
                        // the name.
                        director.time = originalMarker.time;
                        director.RebuildGraph();
                        director.Play();
                        break;
                    }
                }
            }
            // A missing marker is reported through MSG, but the method goes on, so the result icon
            // is still replaced.
            if (!wellNamed)
                MSG.AffCriticalInfo("<color=");

            // The timeline seek above also runs outside play mode, while destroying and spawning
            // objects happens only in play mode.
            if (!Application.isPlaying)
                return;
          
            // Gathers every InteractiveElement under resultItemContainer, so the previous result
            // icon is cleared before the new one is spawned.
            InteractiveElement[] childElements = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
            // Walks backwards so destroying does not disturb the indices, down to index zero.
            for(var i = childElements.Length - 1; i >= 0; i--)
            {
                Destroy(childElements[i].gameObject, 0);
            }
            // Each wait yields with a one millisecond delay until the spawn completes, then the item's stored
            // placement for display is applied as local transform values.
            Task<GameObject> iconAppear = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 828f);
            while (!iconAppear.IsCompleted)
            {
                await Task.Delay(1);
            }
            // resultObjectName is read again after the await. It must stay unchanged while the
            // spawn is pending, or the placement values come from a different item.
            GameObject icon = iconAppear.Result;
            icon.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos; 
            // replaceRot holds Euler angles in degrees, converted here into a quaternion for the
            // local rotation.
            icon.transform.localRotation = UnityEngine.Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
            icon.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            // The crisis music fades out after the icon is placed, so it only happens once a
            // result exists and play mode is on.
            BanqueSonore.FadeOutMusic(MusicType.crisis, 1042f);
        }

        /// <summary>
        /// ApplyChanges_OLD repeats ApplyChanges step for step. It differs in calling DoFadeIn
        /// instead of DoFadeOut and in its marker name, message and durations.
        /// </summary>
        public async void ApplyChanges_OLD()
        {
            if (instance.resultObjectName == null)
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 878f, new UnityEngine.Events.UnityAction(() => this.HideAfterChanges()));
                }
                return;
            }

            bool wellNamed = false;
            // Same marker search as in ApplyChanges: it seeks and plays at the first exact
            // DestinationMarker with the wanted name.
            foreach (IMarker originalMarker in timelineAsset.markerTrack.GetMarkers())
            {
                if (originalMarker.GetType() == typeof(DestinationMarker))
                {
                    DestinationMarker destination = originalMarker as DestinationMarker;
                    if (destination.name == "")
                    {
                        wellNamed = true;

                        director.time = originalMarker.time;
                        director.RebuildGraph();
                        director.Play();
                        break;
                    }
                }
            }
            if (!wellNamed)
                MSG.AffCriticalInfo("y");

            if (!Application.isPlaying)
                return;

            InteractiveElement[] childElements = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
            for (var i = childElements.Length - 1; i >= 0; i--)
            {
                Destroy(childElements[i].gameObject, 0);
            }
            // The icon is spawned and placed in local space from the item's replace values, as in
            // ApplyChanges.
            Task<GameObject> iconAppear = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 1554f);
            while (!iconAppear.IsCompleted)
            {
                await Task.Delay(1);
            }
            GameObject icon = iconAppear.Result;
            icon.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
            icon.transform.localRotation = UnityEngine.Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
            icon.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            BanqueSonore.FadeOutMusic(MusicType.crisis, 1601f);
        }

        /// <summary>
        /// ApplyChanges_OLD_V0 has the same flow, but its null branch uses TriggerFade and calls
        /// HideAfterChanges_OLD when the fade finishes.
        /// </summary>
        public async void ApplyChanges_OLD_V0()
        {
            if (instance.resultObjectName == null)
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    FadeManager.instance.TriggerFade(FadeType.Dark, 1002f, new UnityEngine.Events.UnityAction(() => this.HideAfterChanges_OLD()));
                }
                return;
            }

            bool wellNamed = false;
            foreach (IMarker originalMarker in timelineAsset.markerTrack.GetMarkers())
            {
                if (originalMarker.GetType() == typeof(DestinationMarker))
                {
                    DestinationMarker destination = originalMarker as DestinationMarker;
                    // This variant's matching marker name differs from the other variants', so it
                    // seeks to its own point on the same marker track.
                    if (destination.name == "FADE OUT COMPLETE")
                    {
                        wellNamed = true;

                        director.time = originalMarker.time;
                        director.RebuildGraph();
                        director.Play();
                        break;
                    }
                }
            }
            if (!wellNamed)
                MSG.AffCriticalInfo("OnOpenSaveWindowDelegate has NO DELEGATE");

            if (!Application.isPlaying)
                return;
            
            InteractiveElement[] childElements = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
            for (var i = childElements.Length - 1; i >= 0; i--)
            {
                Destroy(childElements[i].gameObject, 0);
            }
            // The spawn is polled with one millisecond delays, and the later lookups again rely on
            // resultObjectName staying fixed.
            Task<GameObject> iconAppear = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 1759f);
            while (!iconAppear.IsCompleted)
            {
                await Task.Delay(1);
            }
            GameObject icon = iconAppear.Result;
            icon.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
            icon.transform.localRotation = UnityEngine.Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
            icon.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            BanqueSonore.FadeOutMusic(MusicType.crisis, 1605f);
        }

        /// <summary>
        /// ApplyChanges_OLD_V1 has the same flow. It fades with TriggerBlackFade and FadeType.None,
        /// passes true as the second SpawnItemAt argument, and fades out the safe music instead of
        /// the crisis music.
        /// </summary>
        public async void ApplyChanges_OLD_V1()
        {
            if (instance.resultObjectName == null)
            {
                if (Application.isPlaying)
                {
                    RealWorldCanvas.instance.HideLowerCenterFeedback();
                    FadeManager.instance.TriggerBlackFade(FadeType.None, 1437f, new UnityEngine.Events.UnityAction(() => this.HideAfterChanges()));
                }
                return;
            }

            bool wellNamed = false;
            foreach (IMarker originalMarker in timelineAsset.markerTrack.GetMarkers())
            {
                if (originalMarker.GetType() == typeof(DestinationMarker))
                {
                    DestinationMarker destination = originalMarker as DestinationMarker;
                    if (destination.name == "<color=orange>RAZ_STEP_3</color>")
                    {
                        wellNamed = true;

                        director.time = originalMarker.time;
                        director.RebuildGraph();
                        director.Play();
                        break;
                    }
                }
            }
            // As in the other variants, a missing marker only produces a message, and the later
            // steps still run.
            if (!wellNamed)
                MSG.AffCriticalInfo("save");

            if (!Application.isPlaying)
                return;

            InteractiveElement[] childElements = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
            for (var i = childElements.Length - 1; i >= 0; i--)
            {
                Destroy(childElements[i].gameObject, 0);
            }
            // Unlike the other variants, the spawn passes true as its second argument, with the
            // same container and placement afterwards.
            Task<GameObject> iconAppear = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, true, 1610f);
            while (!iconAppear.IsCompleted)
            {
                await Task.Delay(1);
            }
            GameObject icon = iconAppear.Result;
            icon.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
            icon.transform.localRotation = UnityEngine.Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
            icon.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            // Fades the safe music rather than the crisis music, after the feedback is hidden.
            BanqueSonore.FadeOutMusic(MusicType.safe, 1751f);
        }
    }
}
