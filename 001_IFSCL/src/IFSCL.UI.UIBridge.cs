using IFSCL.Database;
using IFSCL.Programs;
using IFSCL.UI;
using System;

namespace IFSCL
{
    /// <summary>
    /// These delegates aim to limit inter-library code proliferation by allowing basic privileged 
    /// accesses to different UI elements.
    /// </summary>
    public static class UIBridge
    {
        /// <summary>
        /// These fields stay null until the UI side assigns them. Calling one while it is null
        /// throws a NullReferenceException, so callers should use ?.Invoke.
        /// </summary>
        public static Action<TypePopup, string> popupWarning;
        public static Action<string> popupSimple;
        /// <summary>
        /// This takes no arguments, so whoever assigns it decides every detail of the popup it
        /// shows.
        /// </summary>
        public static Action popupFutureOnly;
        /// <summary>
        /// The float is passed through unchanged. Whatever it means is decided by whoever assigns
        /// this field.
        /// </summary>
        public static Action<TypePopup, float> popupImpossibleDelayed;
        public static Action<BubbleT> bubbleThought;
        /// <summary>
        /// With += several handlers can be attached, and each one is called in turn. Plain =
        /// replaces any handler already attached.
        /// </summary>
        public static Action<ReadmeCat, LevelableOption> tryShowTuto;
        public static Action<LyokoGuerrier> costumeChanged;
        public static Action<ResearchSubject> webSuggestionNotifier;
    }
}
