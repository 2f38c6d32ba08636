/*
 * Loads or preloads one chapter step asynchronously, in variants that share a single shape. Each
 * calls a step routine on this ChapterManager with the chapter, step number, debug flag and two
 * booleans. Most variants then poll until a callback given to AssetsLoadWaiter clears a local
 * flag, and wait while VarG.gameMode matches a given mode and the current step container reports
 * isLoadingStep. Then they may start a fade through FadeManager.instance. Because these methods
 * are async void, callers cannot await them, and control returns to the caller at the first await
 * that does not complete at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Rendering;
using System;
using UnityEngine.ResourceManagement.AsyncOperations;
using IFSCL.UI;
using UnityEngine.Events;
using System.Threading.Tasks;

namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
    {
        /// <summary>
        /// Adventure-mode load: it starts the step, waits for assets and for the step container,
        /// and then fades out if asked. The autoFadeIn parameter is not read here.
        /// </summary>
        private async void LoadStep(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // The last two arguments are the literals false and true rather than the caller's
            // autoFadeIn and autoFadeOut, so they are the same on every call.
            __BB_OBFUSCATOR_40(_chapter, stepNum, asDebug, false, true);
            // The lambda below captures this local, so when AssetsLoadWaiter invokes the callback
            // and sets it to false, the loop ends on its next check.
            isWaitingLoad = true;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_49(new UnityAction(() => isWaitingLoad = false));
                // Delay(1) hands control back between checks instead of spinning, so the loop
                // resumes later without holding the frame.
                await Task.Delay(1);
            }
            // The && short-circuits: if gameMode is, say, Turn, the condition is false at once and
            // stepContainers is never indexed. currentStep is read again on each pass, so the wait
            // follows whichever container is current.
            while (VarG.gameMode == GameMode.Adventure && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            // The fade duration-like values are fixed per method, and the null argument passes no
            // callback.
            if (autoFadeOut) { FadeManager.instance.DoFadeOut(_fadeType, 1141f, null, 227f); }
            // A final yield ensures the method gives up control at least once after the fade call.
            await Task.Yield();
        }
        private async void LoadStepSecondary(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // Same pattern as LoadStep, but it calls a different routine with the fixed pair true,
            // false.
            __BB_OBFUSCATOR_9(_chapter, stepNum, asDebug, true, false);
            isWaitingLoad = true;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_52(new UnityAction(() => isWaitingLoad = false));
                await Task.Delay(1);
            }
            while (VarG.gameMode == GameMode.Adventure && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            // Uses a different FadeManager method and different fixed values from LoadStep.
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_7(_fadeType, 954f, null, 188f); }
            await Task.Yield();
        }
        private async void LoadStepTurn(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // Both trailing flags are fixed to true here.
            __BB_OBFUSCATOR_69(_chapter, stepNum, asDebug, true, true);
            isWaitingLoad = true;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_1(new UnityAction(() => isWaitingLoad = false));
                await Task.Delay(1);
            }
            // It waits on GameMode.Turn, so in Adventure or None mode this loop is skipped without
            // touching stepContainers.
            while (VarG.gameMode == GameMode.Turn && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_75(_fadeType, 1011f, null, 1105f); }
            await Task.Yield();
        }

        #region Pre-Loads


        private async void PreloadStep(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            __BB_OBFUSCATOR_7(_chapter, stepNum, asDebug, true, true);
            isWaitingLoad = false;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_26(new UnityAction(() => isWaitingLoad = false));
                await Task.Delay(1);
            }
            // It waits only while the mode is GameMode.None.
            while (VarG.gameMode == GameMode.None && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_35(_fadeType, 1616f, null, 693f); }
            await Task.Yield();
        }
        private async void PreloadStepQueued(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // Unlike LoadStep, this variant forwards the caller's autoFadeIn and autoFadeOut to
            // the routine.
            __BB_OBFUSCATOR_63(_chapter, stepNum, asDebug, autoFadeIn, autoFadeOut);
            isWaitingLoad = true;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_57(new UnityAction(() => isWaitingLoad = false));
                await Task.Delay(1);
            }
            while (VarG.gameMode == GameMode.None && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            // The fade method is called with only the fade type and no extra values.
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_91(_fadeType); }
            await Task.Yield();
        }
        private async void PreloadStepTurn(ChapterConfig _chapter, int stepNum,
         bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // It forwards the caller's flags, like PreloadStepQueued, but waits on GameMode.Turn
            // below.
            __BB_OBFUSCATOR_112(_chapter, stepNum, asDebug, autoFadeIn, autoFadeOut);
            isWaitingLoad = true;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_90(new UnityAction(() => isWaitingLoad = false));
                await Task.Delay(1);
            }
            while (VarG.gameMode == GameMode.Turn && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_59(_fadeType); }
            await Task.Yield();
        }

        #endregion


        private async void LoadStepDeferred(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // The trailing flags are fixed to false, true, as in LoadStep, while the mode wait
            // below uses GameMode.None.
            __BB_OBFUSCATOR_3(_chapter, stepNum, asDebug, false, true);
            isWaitingLoad = true;
            while (isWaitingLoad)
            {
                AssetsLoadWaiter.__BB_OBFUSCATOR_29(new UnityAction(() => isWaitingLoad = false));
                await Task.Delay(1);
            }
            while (VarG.gameMode == GameMode.None && stepContainers[currentStep].isLoadingStep)
            {
                await Task.Delay(1);
            }
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_98(_fadeType, 703f, null, 282f); }
            await Task.Yield();
        }
        private async void LoadStepDeferredPlayer(ChapterConfig _chapter, int stepNum,
         bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            // This variant makes no AssetsLoadWaiter call and no step-container wait.
            __BB_OBFUSCATOR_13(_chapter, stepNum, asDebug, autoFadeIn, autoFadeOut);
            isWaitingLoad = false;
            while (isWaitingLoad)
            {
                await Task.Delay(0);
            }
            // The fade call comes after this yield, so it runs in a later continuation rather than
            // before the method yields, as in the load variants above.
            await Task.Yield();
            if (autoFadeOut) { FadeManager.instance.DoFadeInPlayerController(_fadeType); }
        }
        private async void LoadStepDeferredAlternate(ChapterConfig _chapter, int stepNum,
          bool asDebug, bool autoFadeIn, bool autoFadeOut, FadeType _fadeType)
        {
            bool isWaitingLoad = false;
            __BB_OBFUSCATOR_15(_chapter, stepNum, asDebug, autoFadeIn, autoFadeOut);
            isWaitingLoad = false;
            while (isWaitingLoad)
            {
                await Task.Delay(1);
            }
            await Task.Yield();
            // As in LoadStepDeferredPlayer, the fade is issued only after the yield, using the
            // fade type alone.
            if (autoFadeOut) { FadeManager.instance.__BB_OBFUSCATOR_24(_fadeType); }
        }
    }
}
