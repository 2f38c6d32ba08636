/*
 * Loads a chapter step, then polls asynchronously until pending asset loads report done and, in
 * story mode only, until the current step container finishes loading, before optionally starting a
 * fade-out.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.UI;
using LyokoAPI;

namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
    {
        private async void LoadChapterFadeOutOnlyShared(ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut, FadeType _fadeType)
        {
            StepLoader(_chapter, stepNum, asDebug, true, false);
            bool isWaitingLoad = true;
            // The flag is cleared only from the wait callback, so this loop re-polls after each
            // short delay.
            while(isWaitingLoad)
            {
                AssetsLoadWaiter.WaitLoadsAnd(() => {
                    isWaitingLoad=false;
                });
                await Task.Delay(1);
            }
            
            // Outside story mode this wait is skipped entirely.
            while (VarG.gameMode == GameMode.Story && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            };
                
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 921f, null, 125f);
            }
            await Task.Yield();
        }
    }
}
