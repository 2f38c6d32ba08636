using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.Playables;
using Sirenix.OdinInspector;

using IFSCL.UI;
using UnityEngine.SceneManagement;

using System.Threading.Tasks;
using LyokoAPI;

namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
    {

        /// <summary>
        /// Async void, so callers cannot await completion.
        /// </summary>
        public static async void CallStepAndWaitLoad(ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut, FadeType _fadeType)
        {
            CallStep(_chapter, stepNum, asDebug, true, false);
            bool isWaitingLoad = true;
            while (isWaitingLoad)
            {
                // Registers a callback every pass; the loop ends only once a registered callback
                // has cleared the flag.
                AssetsLoadWaiter.WaitForLoad(() => isWaitingLoad = false);
                await Task.Delay(1);
            }
            // In story mode, also wait until the current step leaves its loading phase, polling
            // about once per millisecond before any fade.
            while (VarG.gameMode == GameMode.Story && stepContainers[currentStep].isLoadingStep)
                await Task.Delay(1);
            if (autoFadeOut)
                FadeManager.instance.DoFadeOut(_fadeType, 1967f, null, 1174f);
            await Task.Yield();
        }
    }
}
