/*
 * Keeps integer states that can be rolled back when game time is rewound. Each state, looked up by
 * uuid in a static registry, holds a current value and an anchor value, and the first Set after
 * the anchor records the in-game date of that change. RewindAll restores the anchor in every state
 * whose first change came after the target date and calls its onRewind callback. The kept value
 * then becomes the new anchor. Save data loaded before a state registers waits in
 * pendingLoadedData and is applied when GetOrRegister sees that uuid.
 */
using System;
using System.Collections.Generic;
using IFSCL.Save;
using UnityEngine;
namespace IFSCL
{
    public sealed class RewindableState
    {
        public readonly string uuid;
        readonly int sceneValue;
        Action<int> onRewind;
        bool applyOnSaveLoad;
        /// <summary>
        /// Sentinel meaning no change since the anchor, and HasPendingChange compares
        /// FirstChangeDate against it.
        /// </summary>
        public static readonly DateTime NO_PENDING_CHANGE = new DateTime(999, 1, 1);
        public static bool IsRewinding { get; private set; }

        public int CurrentValue { get; private set; }
        public int AnchorValue { get; private set; }

        public DateTime FirstChangeDate { get; private set; }

        public bool HasPendingChange => FirstChangeDate != NO_PENDING_CHANGE;

        public bool RestoredFromSave { get; private set; }

        RewindableState(string _uuid, int _sceneValue)
        {
            uuid = _uuid;
            sceneValue = _sceneValue;
            CurrentValue = _sceneValue;
            AnchorValue = _sceneValue;
            FirstChangeDate = NO_PENDING_CHANGE;
        }

        static readonly Dictionary<string, RewindableState> registry = new Dictionary<string, RewindableState>();
        static readonly Dictionary<string, RewindableStateSubData> pendingLoadedData = new Dictionary<string, RewindableStateSubData>();

        public static IEnumerable<RewindableState> AllRegistered => registry.Values;

        /// <summary>
        /// An existing state keeps its values and only receives the new callback and load flag, so
        /// registering again after a scene reload does not reset it; _sceneValue is used only on
        /// first creation.
        /// </summary>
        public static RewindableState GetOrRegister(string _uuid, int _sceneValue, Action<int> _onRewind, bool _applyOnSaveLoad = false)
        {
            if (!registry.TryGetValue(_uuid, out RewindableState s))
            {
                s = new RewindableState(_uuid, _sceneValue);
                registry.Add(_uuid, s);
            }
            s.onRewind = _onRewind;
            s.applyOnSaveLoad = _applyOnSaveLoad;
            // Remove takes the pending save data out of the map, so it is applied once, at the
            // first registration of that uuid.
            if (pendingLoadedData.Remove(_uuid, out RewindableStateSubData pending))
            {
                s.ApplyLoadedData(pending);
            }
            return s;
        }

        public static void RazALL_FromRestart()
        {
            registry.Clear();
            pendingLoadedData.Clear();
            IsRewinding = false;
        }

        public static void RewindAll(DateTime _date)
        {
            Debug.Log($"RewindableState.RewindAll to {_date:MM/dd/yyyy HH:mm} on {registry.Count} states");
            foreach (RewindableState t in registry.Values)
            {
                t.RewindTo(_date);
            }
        }

        public void Set(int _value)
        {
            // Changes made from a rewind callback or while save data loads are ignored, so
            // restoring a value does not record itself as a new change.
            if (IsRewinding || SaveGameManager.isLoadingSavedGameData)
            {
                return;
            }
            if (_value == CurrentValue)
            {
                return;
            }
            // Only the first change since the anchor records a date and later changes keep it, so
            // a rewind to any earlier date returns to the anchor.
            if (!HasPendingChange && TimeManager.ABSTRACT_TIME != null)
            {
                FirstChangeDate = TimeManager.ABSTRACT_TIME.dateTime;
            }
            CurrentValue = _value;
        }

        /// <summary>
        /// Example: anchor 0, then Set(5) at 14:00; ValueAt(13:00) gives 0 and ValueAt(15:00) gives
        /// 5.
        /// </summary>
        public int ValueAt(DateTime _date)
        {
            return HasPendingChange && FirstChangeDate > _date ? AnchorValue : CurrentValue;
        }

        /// <summary>
        /// Whether or not the value is restored, the state ends with no pending change and the kept
        /// value as its anchor, so the target date becomes the new baseline.
        /// </summary>
        public void RewindTo(DateTime _date)
        {
            if (HasPendingChange && FirstChangeDate > _date)
            {
                CurrentValue = AnchorValue;
                InvokeOnRewind(AnchorValue);
            }
            FirstChangeDate = NO_PENDING_CHANGE;
            AnchorValue = CurrentValue;
        }

        public void ResetToSceneValue()
        {
            CurrentValue = sceneValue;
            AnchorValue = sceneValue;
            FirstChangeDate = NO_PENDING_CHANGE;
            RestoredFromSave = false;
        }

        /// <summary>
        /// A missing date, either the sentinel or default(DateTime), means no pending change, so
        /// the anchor is aligned with the current value.
        /// </summary>
        public void ImportLegacyState(int _currentValue, int _anchorValue, DateTime _firstChangeDate)
        {
            CurrentValue = _currentValue;
            if (_firstChangeDate == NO_PENDING_CHANGE || _firstChangeDate == default)
            {
                AnchorValue = _currentValue;
                FirstChangeDate = NO_PENDING_CHANGE;
            }
            else
            {
                AnchorValue = _anchorValue;
                FirstChangeDate = _firstChangeDate;
            }
        }

        void InvokeOnRewind(int _value)
        {
            if (onRewind == null)
            {
                return;
            }
            // IsRewinding stays set during the callback so that Set calls made from it are
            // ignored; finally restores the previous value, which keeps nested calls and
            // exceptions from leaving it wrong.
            bool wasRewinding = IsRewinding;
            IsRewinding = true;
            try
            {
                onRewind(_value);
            }
            finally
            {
                IsRewinding = wasRewinding;
            }
        }

        void ApplyLoadedData(RewindableStateSubData _data)
        {
            CurrentValue = _data.currentValue;
            AnchorValue = _data.anchorValue;
            // Zero, negative or out-of-range ticks mean no pending change, and the anchor is then
            // aligned with the current value.
            if (_data.firstChangeTicks <= 0 || _data.firstChangeTicks > DateTime.MaxValue.Ticks)
            {
                FirstChangeDate = NO_PENDING_CHANGE;
                AnchorValue = CurrentValue;
            }
            else
            {
                FirstChangeDate = new DateTime(_data.firstChangeTicks);
            }
            RestoredFromSave = true;
            // Only states registered with applyOnSaveLoad pass the loaded value to their callback.
            if (applyOnSaveLoad)
            {
                InvokeOnRewind(CurrentValue);
            }
        }

        public static void LoadFromGameSave(RewindableStateData _data)
        {
            // A null block or null states list leaves every state as it is.
            if (_data?.states == null)
            {
                Debug.Log("RewindableState: no save block (older save), GPE legacy conversions will apply");
                return;
            }
            foreach (RewindableStateSubData sub in _data.states)
            {
                if (string.IsNullOrEmpty(sub.uuid))
                {
                    continue;
                }
                if (registry.TryGetValue(sub.uuid, out RewindableState s))
                {
                    s.ApplyLoadedData(sub);
                }
                else
                {
                    // A later entry for the same unregistered uuid replaces the earlier pending
                    // one.
                    pendingLoadedData[sub.uuid] = sub;
                }
            }
        }
    }
}
