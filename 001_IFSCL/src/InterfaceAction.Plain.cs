// Plain members of InterfaceAction (its fields and Execution), moved out of InterfaceAction.EditorHelpers.cs, whose
// editor-only Show* helpers switch over event names OsEventType does not have (out of the build).
using System;
using JetBrains.Annotations;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    /// <summary>
    /// One scripted interface change; the Show* methods decide which fields an editor displays for
    /// the chosen eventType, and Execution runs it.
    /// </summary>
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
        public bool ShowPrograms()
        {
            // The event type is read but not used; programs are shown for every event.
            _ = eventType;
            return true;
        }

        public void Execution()
        {
            // Every field is passed whatever the event type; hidden fields still carry their
            // stored values.
            OsEvent.Call(eventType, osTarget, direct, program, anchorPos, valueInt, location, callType);
        }
    }
}
