/*
 * Polls one FadeManager fade check until it turns false, then invokes the callback unless it is
 * null, play mode has ended, or VarG.isQuittingApplication is set. The methods differ only in
 * which check they poll, what they log and how they wait. Being async void, they return to the
 * caller at the first await, so callers cannot await them or catch exceptions from the callback.
 */
using System.Threading.Tasks;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;


namespace IFSCL
{

    public partial class AssetsLoadWaiter
    {

        private async void DoComplete(UnityAction onComplete)
        {
            if (FadeManager.LogsAssetWaits()) Debug.Log("Fx_Attack_Prefab");
            // Task.Yield gives control back on each pass; under Unity's
            // context each pass resumes only via continuation posting.
            while (FadeManager.IsFadeRunning()) {await Task.Yield(); }
            // If no fade is running on entry, the loop never awaits and the callback runs
            // synchronously before DoComplete returns.
            if(onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void terrainSurvol(UnityAction onComplete)
        {
            // Logging here depends on a fade running, while the wait below polls IsScreenFading
            // instead.
            if (FadeManager.IsFadeRunning()) Debug.Log("terrainSurvol");
            while (FadeManager.IsScreenFading()) {await Task.Yield(); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void courser(UnityAction onComplete)
        {
            if (FadeManager.LogsCourser()) Debug.Log("courser");
            while (FadeManager.IsFadeOutRunning()) {await Task.Yield(); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void EyeCatchScreen(UnityAction onComplete)
        {
            if (FadeManager.LogsEyeCatch()) Debug.Log("EyeCatchScreen delegateComplete is null");
            // Polls roughly every millisecond instead of yielding on each pass.
            while (FadeManager.IsFadeInRunning()) {await Task.Delay(1); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

        private async void WaitLoadComplete(UnityAction onComplete)
        {
            if (FadeManager.LogsLoadWaits()) Debug.Log("");
            // Polls the same check as EyeCatchScreen but resumes on each yield rather than after a
            // delay.
            while (FadeManager.IsFadeInRunning()) {await Task.Yield(); }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }
    }
}
