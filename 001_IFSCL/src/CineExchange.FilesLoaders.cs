/*
 * Loads groups of CineExchange assets through Addressables. Each public method fetches every asset
 * under one key and stores the result as a list on this asset. All methods share the handle and
 * cineExchangeListe fields: each one releases the handle left by the previous load, starts a new
 * bulk load, polls until it finishes, then replaces the list on success. The callback runs on
 * success and on failure alike, so chained work always continues, and callers must judge the list
 * themselves. Loads must not overlap, because starting one releases the handle of any load still
 * running.
 */
using Cinemachine;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.Rendering;
using UnityEngine.Events;
/// <summary>
/// Declared outside the IFSCL namespace, so it is a global type; neither of its two values is used
/// in this file.
/// </summary>
public enum ListeningType { exchange, objectBuild }

namespace IFSCL
{
[CreateAssetMenu(fileName = "cEX_", menuName = "Evdevo/Cine Exchange")]
[System.Serializable]

public partial class CineExchange : ScriptableObject
{

    #region loaders 
    /// <summary>
    /// Every loader below follows this pattern: an optional editor log, release of the old handle,
    /// a load by key, a wait, a copy of the result, then the callback. It returns a Task, so a
    /// caller can await completion as well as pass a callback.
    /// </summary>
    public async Task filesLoaderAsync(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("StrikeBus");

        // IsValid is false before the first load, so the first call skips the release. Later calls
        // drop the previous load's reference before the field is overwritten; otherwise those
        // assets would stay referenced with no handle left to free them.
        if (handle.IsValid())
            Addressables.Release(handle);


        // Loads every CineExchange whose address or label matches the key. The null argument means
        // no per-asset callback runs; the collection arrives whole in Result.
        handle = Addressables.LoadAssetsAsync<CineExchange>("dinbar", null);


        // Task.Yield hands control back so the check repeats on a later update, rather than
        // blocking the main thread while Addressables makes progress.
        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            // ToList copies Result into a new list, so later edits to cineExchangeListe leave the
            // handle's collection alone. For example, three matching assets give a Count of 3,
            // which the next line logs.
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("#D9AA8C" + cineExchangeListe.Count);

            // The null-conditional call makes the callback optional, so a caller that only awaits
            // the Task can pass nothing.
            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            // On failure cineExchangeListe keeps whatever an earlier load stored there; only an
            // error is logged before the callback runs.
            Debug.LogError("pause");

            callback?.Invoke();

            await Task.Yield();
        }


    }


   

    /// <summary>
    /// Same flow as filesLoaderAsync with a different key and log text.
    /// </summary>
    public async Task filesLoaderDialogueDecryption(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("errorOnGetInsidePos ");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("container has more than 1 children!", null);


        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("commandsList" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("cannot find manager for ");

            callback?.Invoke();

            await Task.Yield();
        }


    }
    /// <summary>
    /// Same flow as filesLoaderAsync except for the polling described below.
    /// </summary>
    public async Task filesLoaderDialogue(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log(") cancelled, cutscene is playing");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("dunlin", null);


        // This loader waits one millisecond between checks instead of yielding.
        while (!handle.IsDone)
            await Task.Delay(1);

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("----" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("diarykawa");

            callback?.Invoke();

            await Task.Yield();
        }


    }




    /// <summary>
    /// Same flow as filesLoaderAsync with its own key.
    /// </summary>
    public async Task filesLoaderdialogWhileInSettingsShipHasCrashed(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("DISAPPEAR ");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("starthroat", null);


        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("vCam_bridgeR" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("");

            callback?.Invoke();

            await Task.Yield();
        }

    }

    /// <summary>
    /// Same flow as filesLoaderAsync with its own key.
    /// </summary>
    public async Task lyokoguideLoader(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("lyokog");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("inFrontier", null);


        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("scanner" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("signContract");

            callback?.Invoke();

            await Task.Yield();
        }


    }


    /// <summary>
    /// Unlike the other loaders this returns void, so callers cannot await it or observe its
    /// exceptions; the callback is the only sign it has finished. Its key is read from a static
    /// member rather than a literal.
    /// </summary>
    public async void lyokoguideBridgeTempoClientInfo(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("scanner");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>(MiniInfoList.stateCorruptionGtpathandsub, null);


        // Forces one asynchronous hop before polling. The rest of the method therefore always runs
        // after control has returned to the caller, even if the handle completed at once.
        await Task.Delay(1);
        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("CamEndGameAnm" + cineExchangeListe.Count);

            // This method has no trailing yield, so it ends right after the callback in both
            // branches.
            callback?.Invoke();

        }
        else
        {
            Debug.LogError("");

            callback?.Invoke();

        }


    }

    /// <summary>
    /// Same flow as filesLoaderAsync with its own key.
    /// </summary>
    public async Task multiplayerIntegratedAnimator(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("cryptoIdle");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("Save.SavedProfileOptions.lastFilename is EMPTY, reverting to default", null);


        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ");

            callback?.Invoke();

            await Task.Yield();
        }


    }


    /// <summary>
    /// Same flow as filesLoaderAsync, but it polls with Task.Delay(1) like filesLoaderDialogue.
    /// </summary>
    public async Task filesLoadercameraEffectContainer(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log(".json");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("#1B2426", null);


        while (!handle.IsDone)
            await Task.Delay(1);

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("CamEndGameAnm");

            callback?.Invoke();

            await Task.Yield();
        }


    }

   

   

    /// <summary>
    /// Same flow as filesLoaderAsync. Awaiting any of these loaders one after another keeps their
    /// loads from overlapping on the shared handle.
    /// </summary>
    public async Task uniteBridgeCommander(UnityAction callback = null)
    {
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            DirectEditorLoading.Log("missing visual");

        if (handle.IsValid())
            Addressables.Release(handle);


        handle = Addressables.LoadAssetsAsync<CineExchange>("MenuScene", null);


        while (!handle.IsDone)
            await Task.Yield();

        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            cineExchangeListe = handle.Result.ToList(); ;
            DirectEditorLoading.Log("target" + cineExchangeListe.Count);

            callback?.Invoke();

            await Task.Yield();
        }
        else
        {
            Debug.LogError("_BaseColor");

            callback?.Invoke();

            await Task.Yield();
        }


    }
    #endregion


}
}
