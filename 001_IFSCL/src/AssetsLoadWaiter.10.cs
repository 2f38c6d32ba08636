using System.Threading.Tasks;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;


namespace IFSCL
{

    public partial class AssetsLoadWaiter
    {

        /// <summary>
        /// Fire-and-forget async void: callers cannot await it, and an exception thrown after the
        /// first await surfaces on the synchronization context rather than to the caller.
        /// </summary>
        private async void DoComplete(UnityAction onComplete)
        {
            if (FadeManager.LogsAssetWaits()) Debug.Log("Fx_Attack_Prefab");
            // Task.Delay(0) completes immediately, so this loop yields no real wait; under Unity's
            // context each pass resumes only via continuation posting.
            while (FadeManager.IsFadeRunning()) {await Task.Delay(0); }
            // The callback is skipped when play mode ended or the application is quitting during
            // the wait, so it may never run.
            if(onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void terrainSurvol(UnityAction onComplete)
        {
            if (FadeManager.IsFadeRunning()) Debug.Log("terrainSurvol");
            while (FadeManager.IsScreenFading()) {await Task.Delay(0); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void courser(UnityAction onComplete)
        {
            if (FadeManager.LogsCourser()) Debug.Log("courser");
            while (FadeManager.IsFadeOutRunning()) {await Task.Delay(0); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void EyeCatchScreen(UnityAction onComplete)
        {
            if (FadeManager.LogsEyeCatch()) Debug.Log("EyeCatchScreen delegateComplete is null");
            // Polls roughly every millisecond instead of yielding with zero delay.
            while (FadeManager.IsFadeInRunning()) {await Task.Delay(1); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void WaitLoadComplete(UnityAction onComplete)
        {
            if (FadeManager.LogsLoadWaits()) Debug.Log("");
            while (FadeManager.IsFadeInRunning()) {await Task.Delay(0); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }
    }
}
