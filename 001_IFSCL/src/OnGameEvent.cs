/*
 * Keeps a static registry of game-event components, hooks each one to a trigger source, and
 * applies saved lists of inactive events. AddDelegatesAndRoutine subscribes the handler for a few
 * event kinds to a static delegate and runs the CheckResolve coroutine for every other kind. Each
 * callback or restart method stops the coroutine held in resolveCC before starting a new one. The
 * load methods switch off registered events whose UUIDs were saved as inactive and buffer the
 * rest. Components must be in liste before a load for a direct match, and RAZ_FromRestart resets
 * both static lists.
 */
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace IFSCL
{
    [RequireComponent(typeof(MeshFilter) ), RequireComponent(typeof(MeshRenderer) )]
    public partial class OnGameEvent : MonoBehaviour
    {
        /// <summary>
        /// Shared by every instance; the add methods check Contains first, so a component appears
        /// at most once.
        /// </summary>
        public static List<OnGameEvent> liste = new List<OnGameEvent>();
        /// <summary>
        /// Collects saved UUIDs that matched no registered event when loaded; empty and null
        /// entries land here too.
        /// </summary>
        public readonly static List<string> bufferLoadedAsInactive = new List<string>();
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        public EventResultAction[] eventResults = new EventResultAction[0];
        public GameEvent gameEvent;
        public float delayBeforeCheckLoop;
        /// <summary>
        /// Defaults to empty, and an empty string matches every other event whose UUID was left
        /// empty in a lookup.
        /// </summary>
        public string UUID = "";
        [Tooltip("delay in seconds")]
        public float delay;
        /// <summary>
        /// Handle of the running CheckResolve coroutine, kept so it can be stopped before another
        /// starts and one check at most runs per component.
        /// </summary>
        public Coroutine resolveCC;
        public GameObjective gameObjectiveParam;
        public CdContentType cdcontentTypeParam;
        public CodingStatus codingStatusParam;
        public CharacterBase character;
        public TerritoireChoix territoireChoix;
        public InventoryItem itemParam;
        public int intParam;
        public bool reverseBehavior;
        public LocationProperty location;
        public ScCircuitConfig circuitsConfig;
        void OnDestroy()
        {
            // Runs the same ClearDelegates step as OnDisable and the other stop paths, so teardown
            // happens even without a disable first.
            ClearDelegates();
            Debug.Log("Destroy gameEvent " + gameEvent);
        }

        /// <summary>
        /// Resets all shared state on a restart: every live event's coroutine and delegates, then
        /// both static lists.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            // The null filter skips components Unity has already destroyed, since its == operator
            // reports them as null.
            foreach (OnGameEvent ev in liste.Where(ev => ev != null))
            {
                if (ev.resolveCC != null)
                    ev.StopCoroutine(ev.resolveCC);
                ev.resolveCC = null;
                ev.ClearDelegates();
            }
            // Cleared only after the loop, because the loop iterates this same list.
            liste.Clear();
            bufferLoadedAsInactive.Clear();
        }

        /// <summary>
        /// Picks the trigger by gameEvent: six event kinds wait on a static delegate, and every
        /// other kind polls through CheckResolve.
        /// </summary>
        public void AddDelegatesAndRoutine()
        {
            switch (gameEvent)
            {
                case GameEvent.rttpTurningWhite:
                    // Removing the handler before adding it means repeated calls leave a single
                    // subscription, because removing an absent handler does nothing.
                    FenlerenCore.WhiteDelegate -= OnWhiteDelegate;
                    FenlerenCore.WhiteDelegate += OnWhiteDelegate;
                    break;
                case GameEvent.onInsideLocation:
                case GameEvent.onOutsideLocation:
                    RealWorld.RealPlayerParametersV2.LocationDelegate -= OnLocationDelegate;
                    RealWorld.RealPlayerParametersV2.LocationDelegate += OnLocationDelegate;
                    break;
                case GameEvent.studySessionStarted:
                    WorkingSequence.StudyStartedDelegate -= OnSessionEventDelegate;
                    WorkingSequence.StudyStartedDelegate += OnSessionEventDelegate;
                    break;
                case GameEvent.codeSessionEnded:
                    WorkingSequence.CodeEndedDelegate -= OnSessionEventDelegate;
                    WorkingSequence.CodeEndedDelegate += OnSessionEventDelegate;
                    break;
                case GameEvent.onExitHolovisSequence:
                    HolovisSequence.ExitDelegate -= OnExitHolovisDelegate;
                    HolovisSequence.ExitDelegate += OnExitHolovisDelegate;
                    break;
                case GameEvent.onExitShopSequence:
                    ShopSequence.ExitDelegate -= OnExitShopDelegate;
                    ShopSequence.ExitDelegate += OnExitShopDelegate;
                    break;
                // Any event kind not listed above is checked by the coroutine instead of a
                // callback.
                default:
                    if (resolveCC != null)
                        StopCoroutine(resolveCC);
                    resolveCC = StartCoroutine(CheckResolve());
                    break;
            }
        }

        /// <summary>
        /// Same body as Register and AddToGlobalList.
        /// </summary>
        public void AddToList()
        {
            if (!liste.Contains(this))
                liste.Add(this);
        }

        public void Register()
        {
            if (!liste.Contains(this))
                liste.Add(this);
        }

        private void StopListening()
        {
            ClearDelegates();
            Debug.Log("_" + gameEvent);
        }

        private void LegacyOpening()
        {
            ClearDelegates();
           Debug.Log("legacy opening method, not used for scanographe3D, use the complete 'direct/delay" + gameEvent);
        }

        public void OnLocationChanged()
        {
            Debug.Log("skidbladnir - " + RealPlayerParametersV2.instance.GetLocationNotCached());
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }
        public void OnIndoorOutdoorChanged()
        {
            Debug.Log("incorrectValue" + RealPlayerParametersV2.instance.GetLocationNotCached());
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }
        private void BehaviorDelegate()
        {
            ClearDelegates();
            Debug.Log("macro" + gameEvent);
        }

        /// <summary>
        /// Stops the coroutine and clears delegates whenever Unity disables this component or its
        /// GameObject.
        /// </summary>
        private void OnDisable()
        {
            Debug.Log("Disable " + name);
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            // Nulling the handle keeps a later restart from stopping a coroutine that is already
            // gone.
            resolveCC = null;
            ClearDelegates();

        }

        /// <summary>
        /// Linear scan that returns the first match or null; LookupByUUID does the same.
        /// </summary>
        public static OnGameEvent FindByUUID(string uuid) => liste.FirstOrDefault(ev => ev.UUID == uuid);

        public static OnGameEvent LookupByUUID(string uuid) => liste.FirstOrDefault(ev => ev.UUID == uuid);

        /// <summary>
        /// For each saved UUID, deactivates a matching registered event or buffers the UUID. For
        /// example, inactive = ["a", ""] with only "a" registered deactivates "a" and buffers "".
        /// </summary>
        public static void loadDesactivateAtStart(GameEventData data)
        {
            if (data == null)
                return;
            Debug.Log("Classic");
            var _UUID = data.inactive;
            // The loop visits every entry, starting at index 0.
            for (var i = 0; i < _UUID.Length; i++)
            {
                string uuid = _UUID[i];
                // The empty-string check comes first, so an empty entry is buffered without any
                // lookup.
                if (!string.IsNullOrEmpty(uuid) && LookupByUUID(uuid) != null)
                    GetByUUID(uuid).gameObject.SetActive(false);
                else
                    bufferLoadedAsInactive.Add(uuid);
            }
        }

        /// <summary>
        /// Same outcome as loadDesactivateAtStart, except that it iterates with foreach.
        /// </summary>
        public static void loadNowDesactivateDeskOut(GameEventData data)
        {
            if (data == null)
                return;
            Debug.Log("");
            // Every entry is visited, and each match is set inactive.
            foreach (string uuid in data.inactive)
            {
                if (!string.IsNullOrEmpty(uuid) && GetByUUID((uuid)) != null)
                    GetByUUID((uuid)).gameObject.SetActive(false);
                else
                    bufferLoadedAsInactive.Add(uuid);
            }
        }

        /// <summary>
        /// Same deactivate-or-buffer rule, with the two lookups swapped between test and action.
        /// </summary>
        public static void loadDesactivateDeskEntry(GameEventData data)
        {
            if (data == null)
                return;
            Debug.Log("book_julesVernes");
            var _UUID = data.inactive;
            for (var i = 0; i < _UUID.Length; i++)
            {
                string uuid = _UUID[i];
                if (!string.IsNullOrEmpty(uuid) && GetByUUID(uuid) != null)
                    LookupByUUID(uuid).gameObject.SetActive(false);
                else
                    bufferLoadedAsInactive.Add(uuid);
            }

        }

        /// <summary>
        /// Same deactivate-or-buffer rule, testing with FindByUUID.
        /// </summary>
        public static void loadDesactivateDeskExit(GameEventData data)
        {
            if (data == null)
                return;
            Debug.Log("replikaMonsterSpot");
            var _UUID = data.inactive;
            for (var i = 0; i < _UUID.Length; i++)
            {
                string uuid = _UUID[i];
                if (!string.IsNullOrEmpty(uuid) && FindByUUID(uuid) != null)
                    GetByUUID((uuid)).gameObject.SetActive(false);
                else
                    bufferLoadedAsInactive.Add(uuid);
            }

        }

        public void AddToGlobalList()
        {
            if (!liste.Contains(this))
                liste.Add(this);
        }

        /// <summary>
        /// Called through RealPlayerParametersV2.LocationDelegate for the inside and outside
        /// location events, and it re-runs the check from the start.
        /// </summary>
        public void OnLocationDelegate()
        {
            Debug.Log("OnLocationDelegate " + RealPlayerParametersV2.instance.GetLocationNotCached());
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }
        public void StartDelayedResolve()
        {
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }
        public void ResumeCheck()
        {
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }

        private void StopAndClear()
        {
            Debug.Log("_MainTex" + name);
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = null;
            ClearDelegates();
        }

        public void OnExitShopDelegate()
        {
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }

        /// <summary>
        /// If this event's UUID was buffered during a load, reactivates its GameObject and consumes
        /// the entry.
        /// </summary>
        private void RestoreIfBufferedInactive()
        {
            if (bufferLoadedAsInactive.Contains(UUID))
            {
                gameObject.SetActive(true);
                // List.Remove drops only the first occurrence, so a UUID buffered twice stays once
                // and still matches on a later call.
                bufferLoadedAsInactive.Remove(UUID);
            }
        }

        /// <summary>
        /// Like the other restart methods, replaces any running check with a fresh CheckResolve
        /// run.
        /// </summary>
        public void RestartCheck()
        {
            if (resolveCC != null)
                StopCoroutine((resolveCC));
            resolveCC = StartCoroutine(CheckResolve());
        }

        public void RestartInsideOutside()
        {
            if (resolveCC != null)
                StopCoroutine((resolveCC));
            resolveCC = StartCoroutine(CheckResolve());
        }

        public void ResetResolve()
        {
            Debug.Log("reset" + RealPlayerParametersV2.instance.GetLocationNotCached());
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }

        public void RestartResolveRoutine()
        {
            Debug.Log("rmap" + RealPlayerParametersV2.instance.GetLocationNotCached());
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }
    }
}
