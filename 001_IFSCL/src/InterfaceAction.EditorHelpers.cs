/*
 * InterfaceAction holds the serialized settings for one OS event and hands them all to
 * OsEvent.Call when Execution runs. The Show methods are marked UsedImplicitly and read only
 * eventType, returning whether a given field applies to that event type.
 */
using System;
using JetBrains.Annotations;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    [Serializable]
    public class InterfaceAction
    {
        public OSTarget osTarget;
        public ProgramConfigName program;
        public OsEventType eventType;
        public bool direct;
        public int valueInt;
		public LocationProperty location;
        public CallType callType;
		public Vector2 anchorPos = Vector2.zero;

		[UsedImplicitly]
        public bool ShowOsTarget()
        {
            // These seven event types do not use an OS target, so they break out to false. Every
            // other type returns true.
            switch (eventType)
            {
                case switchHoloMap:
                case setHoloMapState:
                case setElevatorLevel:
                case forceShowLocation:
                case forceHideLocation:
                case blueRttpSetSeconds:
                case unlockHolomap:
                    break;
                default:
                    return true;
            }
            return false;
        }
        [UsedImplicitly]
        public bool ShowPrograms()
        {
            // The event type is read and discarded, so programs apply to every event type.
            _ = eventType;
            return true;
        }
        [UsedImplicitly]
        public bool ShowValueInt()
        {
            // Only these four event types use valueInt.
            switch (eventType)
            {
                case switchHoloMap:
                case setHoloMapState:
                case setElevatorLevel:
                case blueRttpSetSeconds:
                    return true;
                default:
                    return false;
            }
        }
        [UsedImplicitly]
        public bool ShowDirect()
        {
            // Direct is shown for every event type except these seven.
            switch (eventType)
            {
                case hideLocation:
                case closeLocation:
                case hideLock:
                case switchLock:
                case tempLightTheSC:
                case setMiniStarScreen:
                case hideHologram:
                    return false;
                default:
                    return true;
            }
        }
        [UsedImplicitly]
        public bool ShowLocation()
        {
            // Location applies only to the two lock event types.
            switch (eventType)
            {
                case ifscLock:
                case scLock:
                    return true;
                default:
                    return false;
            }
        }

        public void Execution()
        {
            // Every field is passed, even those the Show methods report as unused for this
            // eventType.
            OsEvent.Call(eventType, osTarget, direct, program, anchorPos, valueInt, location, callType);
        }
    }
}
