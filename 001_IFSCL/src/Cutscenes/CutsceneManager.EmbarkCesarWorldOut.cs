/*
 * Holds off the shared stop follow-up until the screen fade-in ends, checking and logging once per
 * fixed update.
 */
using System.Collections;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneManager : Singleton<CutsceneManager>
    {
        private static IEnumerator OnPlayableDirectorStopped_Embark_CesarWroldOut()
        {
            while (FadeManager.IsFadingScreen_In()) {
                DebugLogList.LogCutscene("WaitEndFadeIn...");
                yield return new WaitForFixedUpdate();
            }
            // Runs right away, without yielding, if no fade-in is running when the coroutine
            // starts.
            OnPlayableDirectorStopped_Suite();
        }
    }
}
