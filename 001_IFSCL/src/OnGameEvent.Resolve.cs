using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class OnGameEvent : MonoBehaviour
    {
        /// <summary>
        /// Restarts the pending CheckResolve coroutine, stopping any earlier run first so only one
        /// is active, then unsubscribes itself so later white events no longer reach this instance.
        /// </summary>
        public void OnWhiteDelegate()
        {
            Debug.Log("OnWhiteDelegateStart");
            // Unity refuses to start a coroutine on an inactive object, so a handler on a disabled
            // event does nothing.
            if (!this.gameObject.activeInHierarchy) return;
            if (this == null)
                MSG.AffCriticalInfo("thisOnGameEvent is NULL");
            if (this.gameObject == null)
                MSG.AffCriticalInfo("thisOnGameEvent GAME OBJECT is NULL");
            Debug.Log("onwhitedelegate timescale=" + Time.timeScale.ToString() + " | delay = " + delay.ToString()
                + " | gameEvent = " + gameEvent.ToString() + " | enabled = " + this.enabled.ToString() + " | activeSelf = " + this.gameObject.activeSelf.ToString());
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
            FenlerenCore.WhiteDelegate -= OnWhiteDelegate;
        }

        /// <summary>
        /// Same restart pattern as OnWhiteDelegate, but it stays subscribed; ClearDelegates removes
        /// it once the event resolves.
        /// </summary>
        public void OnExitHolovisDelegate()
        {
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }

        public void OnSessionEventDelegate()
        {
            if (resolveCC != null)
                StopCoroutine(resolveCC);
            resolveCC = StartCoroutine(CheckResolve());
        }

        /// <summary>
        /// Calls sequentially all the event on the EventResult list
        /// </summary>
        private void Resolve()
        {
            // Unsubscribes first, so a delegate raised while the results run cannot start another
            // resolution.
            ClearDelegates();
            Debug.Log("Resolve OngameEvent " + gameObject.name);
            EventResultAction beingSaved=null;
            // Without reverseBehavior, a save result is held back rather than called here; if
            // several are present, only the last one is kept.
            foreach(EventResultAction EventResultAction in eventResults){
                if(EventResultAction.IsSaveResult() && !reverseBehavior)
                    beingSaved = EventResultAction;
                else
                    EventResultAction.Call(name, false);
            }
            // With reverseBehavior the object stays active and its paired condition is inverted,
            // e.g. itemPosessed becomes itemNotPosessed, so the next trigger fires on the opposite
            // state and toggles the first result between showing and hiding.
            if (reverseBehavior)
            {
                if (gameEvent == GameEvent.itemPosessed)
                    this.gameEvent = GameEvent.itemNotPosessed;
                else if(gameEvent == GameEvent.itemNotPosessed)
                    this.gameEvent = GameEvent.itemPosessed;

                if (gameEvent == GameEvent.scanographeDamaged)
                    this.gameEvent = GameEvent.scanographeRepaired;
                else if (gameEvent == GameEvent.scanographeRepaired)
                    this.gameEvent = GameEvent.scanographeDamaged;
                
                // Only the first result is flipped; other results keep their type.
                if(eventResults[0].resultType == EventResult.showDisplayable)
                 eventResults[0].resultType = EventResult.hideDisplayable;
                else if(eventResults[0].resultType == EventResult.hideDisplayable)
                    eventResults[0].resultType = EventResult.showDisplayable;

            } else {
                // A normal event fires once: the object is disabled and the held save result runs
                // last, after deactivation.
                this.gameObject.SetActive(false);
                beingSaved?.Call(name, false);
            }
        }

        /// <summary>
        /// Applies the saved list of already-fired events. Objects that exist now are disabled at
        /// once; UUIDs with no match, including empty ones, are buffered for Start to handle when
        /// the object is created.
        /// </summary>
        public static void LoadFromSavegame(Save.GameEventData data )
        {
            if (data == null)
                return;
            Debug.Log("Trying to overwrite ones that are already awaken from loaded SaveGame");
            foreach (var UUID in data.inactive)
            {
                // GetByUUID returns null when nothing matches, and Unity's bool conversion of a
                // component treats that as false.
                if (!string.IsNullOrEmpty(UUID) && GetByUUID(UUID))
                    GetByUUID(UUID).gameObject.SetActive(false);
                else  
                    bufferLoadedAsInactive.Add(UUID);
            }
        }

        /// <summary>
        /// Linear search over every registered instance; the first match wins if two share a UUID.
        /// </summary>
        public static OnGameEvent GetByUUID(string _a) => liste.FirstOrDefault(ev => ev.UUID == _a);
        
        [UsedImplicitly]
        public static string GetIntValueRename(GameEvent gameEvent)
        {
            // The three tower events use the field label "TowerUnivID"; every other event uses
            // "IntValue".
            return gameEvent switch
            {
                GameEvent.lgInsideTower => "TowerUnivID",
                GameEvent.lgIsTargetingTower => "TowerUnivID",
                GameEvent.lgRetrievingDataIn => "TowerUnivID",
                _ => "IntValue"
            };
        }
        
        [UsedImplicitly]
        public bool ShowCharacter()
        {
            // True only for the lg-prefixed events listed here, all of which concern a character;
            // every other event returns false.
            return gameEvent switch
            {
                GameEvent.lgDevirt => true,
                GameEvent.lgVirt => true,
                GameEvent.lgLost => true,
                GameEvent.LgHealthScan => true,
                GameEvent.lgOnSpecificSector => true,
                GameEvent.lgWakeUp => true,
                GameEvent.lgInsideTower => true,
                GameEvent.lgRetrievingDataIn => true,
                GameEvent.lgOutsideTower => true,
                GameEvent.lgIsTargetingTower => true,
                GameEvent.lgIsBattling => true,
                _ => false,
            };
        }

        #region destroyOnVaporisation
        public void ClearDelegates()
        {
            // Each event type listens to at most one delegate, so only the one matching gameEvent
            // needs removing; types not listed subscribe to nothing here.
            switch (gameEvent)
            {
                case GameEvent.rttpTurningWhite:
                    FenlerenCore.WhiteDelegate -= OnWhiteDelegate;
                    break;
                case GameEvent.onInsideLocation:
                // Inside and outside location events share LocationDelegate.
                case GameEvent.onOutsideLocation:
                    RealPlayerParametersV2.LocationDelegate -= OnLocationDelegate;
                    break;
                case GameEvent.onExitHolovisSequence:
                    HolovisSequence.ExitDelegate -= OnExitHolovisDelegate;
                    break;
                case GameEvent.onExitShopSequence:
                    ShopSequence.ExitDelegate -= OnExitShopDelegate;
                    break;
                case GameEvent.codeSessionEnded:
                    WorkingSequence.CodeEndedDelegate -= OnSessionEventDelegate;
                    break;
                case GameEvent.studySessionStarted:
                    WorkingSequence.StudyStartedDelegate -= OnSessionEventDelegate;
                    break;
                default:
                    break;
            }
        }
#endregion

        public void Awake()
        {
            // The Contains check keeps liste free of duplicates if Awake runs more than once.
            if (!liste.Contains(this))
                liste.Add(this);
        }

        private void Start()
        {
            // Handles events that did not exist yet when the save was loaded: they are disabled as
            // soon as they start, and the UUID is dropped from the buffer so it is applied only
            // once.
            if (bufferLoadedAsInactive.Contains(UUID))
            {
                this.gameObject.SetActive(false);
                bufferLoadedAsInactive.Remove(UUID);
            }
        }

        private void OnEnable()
        {
            Debug.Log("Enable " + this.name);
            // Runs on every activation, including re-enabling after a reverse cycle, so
            // subscriptions are set up again each time.
            AddDelegatesAndRoutine();
        }
    }
}
