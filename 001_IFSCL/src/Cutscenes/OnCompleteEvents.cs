/*
 * Serializable list of EventResultAction entries to run on completion. Alongside it are
 * parameterless bool and Color checks marked UsedImplicitly, which are reached without direct code
 * calls. Each public bool check passes when the array is null.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    [Serializable]
    public class OnCompleteEvents
    {
        [NonSerialized]
        public GameObject owner;

        [Tooltip("ShowInfo")]
        public EventResultAction[] onCompleteEvents;

        [UsedImplicitly]
        public bool GainItemAreLast()
        {
            // The index overload of Where skips the final entry, so gainItem is allowed only in
            // last position. For example, [teleport, gainItem] passes and [gainItem, teleport]
            // fails.
            return onCompleteEvents == null || onCompleteEvents.Where((_, a) => a != onCompleteEvents.Length - 1)
                                                               .All(t => t.resultType != EventResult.gainItem);
        }
        [UsedImplicitly]
        public bool NoTeleportComplete()
        {
            // Teleport entries pass only when this instance's runtime type is exactly
            // LightCutsceneContainer.
            return onCompleteEvents == null || onCompleteEvents.All(t => t.resultType != EventResult.teleport || GetType() == typeof(LightCutsceneContainer));
        }

        [UsedImplicitly]
        public bool CallCtAreLast()
        {
            return onCompleteEvents == null
             || onCompleteEvents.Where((_, a) => a != onCompleteEvents.Length - 1).All(t => t.resultType != EventResult.callCT);
        }

        private bool HasEventResultFadingOption()
        {
            // True when some non-null entry has a fade type other than None and is not a cutscene
            // call with fade-in.
            return onCompleteEvents.Any(x => x != null && x.fadeType != FadeType.None && !x.IsCutsceneCallWithFadeIn());
        }

        [UsedImplicitly]
        public bool AutoSaveAreLast()
        {
            return onCompleteEvents == null
             || onCompleteEvents.Where((_, a) => a != onCompleteEvents.Length - 1)
                                .All(t => t.resultType != EventResult.callAutoSaveDEBUG && t.resultType != EventResult.callAutoSavePUBLIC);
        }

        [UsedImplicitly]
        public Color GetCompleteEventsColor()
        {
            // ShowInfo returns an empty string, so this gives the pale blue-white colour. The red
            // colour applies to any non-empty info.
            return ShowInfo() == "" ? new Color(0.9f, 1.1f, 1.3f) : new Color(1, 0.1f, 0.1f);
        }

        private string ShowInfo()
        {
            return "";
        }
    }
}
