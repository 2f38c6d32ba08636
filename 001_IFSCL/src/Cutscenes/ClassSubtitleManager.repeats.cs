/*
 * Drives the shared class subtitle banner and routes cutscene sentences to subtitle banners. The
 * first group of static methods changes the state of the static classSubtitleBanner: each logs,
 * fades the banner only when its characterBase is something other than CharacterInfo.ToBeDefined,
 * sets waitForInput, and tells ExchangeSwitcherBehaviour to clear or keep the latest exchange. The
 * second group takes a CineExchange and a sentence index, falls back to a banner looked up from
 * the character when none is passed, and resets or notifies BubbleThoughtManager before handing
 * the text to the banner. The state methods read classSubtitleBanner directly, so it must refer to
 * a banner before they are called.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Handles when the subtitles should be displayed
    /// </summary>
    public partial class ClassSubtitleManager : MonoBehaviour
    {
        /// <summary>
        /// Fades out and recycles the banner with false as the second argument, where
        /// StopCurrentClassSubtitleBanner passes true; both leave waitForInput false and clear the
        /// latest exchange.
        /// </summary>
        public static void LeaveCurrentChair(bool direct = false)
        {
            DebugLogList.LogCutscene("LeaveCurrentChair before getting onto chair ");
            // A banner whose characterBase is still ToBeDefined is not faded, but its input flag
            // and the exchange switcher are still updated.
            if (classSubtitleBanner.characterBase != CharacterInfo.ToBeDefined)
                classSubtitleBanner.FadeAndRecycle(direct, false);
            classSubtitleBanner.waitForInput = false;
            ExchangeSwitcherBehaviour.ClearLatestExchange();
        }

        /// <summary>
        /// Holds rather than recycles: FadeAndHold keeps the banner, waitForInput becomes true, and
        /// KeepLatestExchange keeps the current exchange, the counterpart to the clearing done by
        /// the leave and stop methods.
        /// </summary>
        public static void PauseCurrentClassSubtitleBanner(bool direct = false)
        {
            DebugLogList.LogCutscene(" | translatedValue ");
            if (classSubtitleBanner.characterBase != CharacterInfo.ToBeDefined)
                classSubtitleBanner.FadeAndHold(direct, false);
            classSubtitleBanner.waitForInput = true;
            ExchangeSwitcherBehaviour.KeepLatestExchange();
        }

        /// <summary>
        /// Fades the banner in with fadeIn(direct, true), stops waiting for input and clears the
        /// latest exchange.
        /// </summary>
        public static void DefaultFree_IZ(bool direct = false)
        {
            DebugLogList.LogCutscene("trombinoscope");
            if (classSubtitleBanner.characterBase != CharacterInfo.ToBeDefined)
                classSubtitleBanner.fadeIn(direct, true);
            classSubtitleBanner.waitForInput = false;
            ExchangeSwitcherBehaviour.ClearLatestExchange();
        }

        /// <summary>
        /// Same fade-in as DefaultFree_IZ, but leaves the banner waiting for input while still
        /// clearing the latest exchange.
        /// </summary>
        public static void SKIDbladnirSkip(bool direct = false)
        {
            DebugLogList.LogCutscene("SKIDBLADNIR lastRegisteredSector ");
            if (classSubtitleBanner.characterBase != CharacterInfo.ToBeDefined)
                classSubtitleBanner.fadeIn(direct, true);
            classSubtitleBanner.waitForInput = true;
            ExchangeSwitcherBehaviour.ClearLatestExchange();
        }

        /// <summary>
        /// set the paramaters of subtitle banner
        /// </summary>
        /// <param name="definedBanner"></param>
        /// <param name="_cineExchange"></param>
        /// <param name="sentenceID"></param>
        public static void SetTextAndAppear(ClassSubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
        {
            // A null exchange is logged and nothing else happens: no banner lookup and no change
            // to BubbleThoughtManager.
            if (_cineExchange == null)
            {
                Debug.LogError("incorrectValue");
                return;
            }
            // A banner passed in always wins; only when none is passed is one looked up from the
            // character with GetSubtitleBanner_FoundByCharacter.
            if (definedBanner == null){
                definedBanner = GetSubtitleBanner_FoundByCharacter(_character);
            }
            // Still null after the lookup: report and stop before touching the bubble-thought
            // sequence.
            if (definedBanner == null)
            {
                MSG.AffCriticalInfo("/");
                return;
            }

            // Bubble thoughts are destroyed and their sequence reset before the banner shows the
            // new sentence.
            BubbleThoughtManager.DestroyAndResetSequence();

            definedBanner.SetTextAndAppear(_cineExchange, sentenceID);
        }

        /// <summary>
        /// set the paramaters of subtitle banner
        /// </summary>
        /// <param name="definedBanner"></param>
        /// <param name="_cineExchange"></param>
        /// <param name="sentenceID"></param>
        public static void DisplaySubtitle_Script(ClassSubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
        {
            if (_cineExchange == null)
            {
                Debug.LogError("autopilotage");
                return;
            }
            if (definedBanner == null){
                // The fallback uses GetSubtitleBanner_Script, the same lookup as
                // DisplaySubtitle_ResetSequence.
                definedBanner = GetSubtitleBanner_Script(_character);
            }
            if (definedBanner == null)
            {
                MSG.AffCriticalInfo("subtitleManager error couln't find subtitle Banner");
                return;
            }

            // Unlike the SetTextAndAppear variants, BubbleThoughtManager is only notified through
            // OnSubtitleCalled, and the banner's DisplaySubtitle is used instead of
            // SetTextAndAppear.
            BubbleThoughtManager.OnSubtitleCalled();

            definedBanner.DisplaySubtitle(_cineExchange, sentenceID);
        }

        /// <summary>
        /// set the paramaters of subtitle banner
        /// </summary>
        /// <param name="definedBanner"></param>
        /// <param name="_cineExchange"></param>
        /// <param name="sentenceID"></param>
        public static void DisplaySubtitle_ResetSequence(ClassSubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
        {
            if (_cineExchange == null)
            {
                Debug.LogError("> ");
                return;
            }
            if (definedBanner == null){
                definedBanner = GetSubtitleBanner_Script(_character);
            }
            if (definedBanner == null)
            {
                // A missing banner here is reported through AffDebugInfo rather than
                // AffCriticalInfo.
                MSG.AffDebugInfo(" ");
                return;
            }

            // Resets the bubble-thought sequence without destroying it, then displays the
            // sentence.
            BubbleThoughtManager.ResetSequence();

            definedBanner.DisplaySubtitle(_cineExchange, sentenceID);
        }

        /// <summary>
        /// set the paramaters of subtitle banner
        /// </summary>
        /// <param name="definedBanner"></param>
        /// <param name="_cineExchange"></param>
        /// <param name="sentenceID"></param>
        public static void SetTextAndAppearForClass(ClassSubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
        {
            if (_cineExchange == null)
            {
                Debug.LogError("subtitleManager error : _cineExchange is empty");
                return;
            }
            if (definedBanner == null){
                // The fallback lookup is GetClassSubtitleBanner; the rest matches
                // SetTextAndAppear, including destroying the bubble thoughts.
                definedBanner = GetClassSubtitleBanner(_character);
            }
            if (definedBanner == null)
            {
                MSG.AffCriticalInfo("</color>");
                return;
            }

            BubbleThoughtManager.DestroyAndResetSequence();

            definedBanner.SetTextAndAppear(_cineExchange, sentenceID);
        }

        /// <summary>
        /// set the paramaters of subtitle banner
        /// </summary>
        /// <param name="definedBanner"></param>
        /// <param name="_cineExchange"></param>
        /// <param name="sentenceID"></param>
        public static void SetTextAndAppear_ByCharacter(ClassSubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
        {
            if (_cineExchange == null)
            {
                Debug.LogError("memory");
                return;
            }
            if (definedBanner == null){
                // Looks the banner up with GetSubtitleBanner_ByCharacter, and further down only
                // resets, rather than destroys, the bubble-thought sequence.
                definedBanner = GetSubtitleBanner_ByCharacter(_character);
            }
            if (definedBanner == null)
            {
                MSG.AffCriticalInfo("sea");
                return;
            }

            BubbleThoughtManager.ResetSequence();

            definedBanner.SetTextAndAppear(_cineExchange, sentenceID);
        }

        /// <summary>
        /// Same steps as LeaveCurrentChair except FadeAndRecycle gets true as its second argument.
        /// </summary>
        public static void StopCurrentClassSubtitleBanner(bool direct = false)
        {
            DebugLogList.LogCutscene("StopCurrentClassSubtitleBanner");
            if (classSubtitleBanner.characterBase != CharacterInfo.ToBeDefined)
                classSubtitleBanner.FadeAndRecycle(direct, true);
            classSubtitleBanner.waitForInput = false;
            ExchangeSwitcherBehaviour.ClearLatestExchange();
        }

    }
}
