/*
 * Loads sets of FlagSprite assets from Unity Addressables by key into the shared static array
 * liste, with one near-identical static loader per key. Each loader releases the shared static
 * handle if it still holds an earlier load, starts LoadAssetsAsync for its own key, and polls
 * IsDone until the operation ends. On success the results are copied into liste and their count is
 * logged. On failure an error is logged and liste is left as it was. Either way the callback runs,
 * so a caller learns from it that a load ended but not whether the load succeeded.
 */
using UnityEngine;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.UI;

#nullable disable
namespace IFSCL
{
    public partial class FlagSprite : ScriptableObject
    {
        /// <summary>
        /// Loads the assets under the _NoiseSpeed key. The other loaders below follow the same
        /// steps, each with its own key, log text and error text.
        /// </summary>
        private static async Task LoadNoiseSpeedAsync(UnityEngine.Events.UnityAction callback)
        {
            // The start message is written only when running in the editor with
            // DebugLogList.logBeforeSceneLoad set, so builds never write it.
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("index");
            }
            // Every loader stores its operation in the same static handle, so this releases the
            // set loaded by whichever loader ran last before replacing it. On the very first call
            // the handle is still default, IsValid returns false, and nothing is released.
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            // The null second argument means no per-asset callback. The results are read only
            // once, after the whole operation is done.
            handle = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<FlagSprite>("_NoiseSpeed", null);
            // Polling with Task.Yield gives control back between checks instead of blocking the
            // calling thread while Addressables loads.
            while (!handle.IsDone)
                await Task.Yield();
            // Any status other than Succeeded, such as Failed, takes the error branch.
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                // ToArray copies the result list into a new array. For example, three matching
                // assets give liste a length of 3, which the next line logs after its text.
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Mouse Y" + liste.Length);
                // The callback runs before the final yield, so the returned task completes only
                // after one more yield past the callback's return.
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError($"entrerL");
                // The callback is invoked on failure as well, so anything waiting on it still
                // proceeds. In this branch liste keeps whatever value it held before this call.
                callback?.Invoke();
                await Task.Yield();
            }

        }
        /// <summary>
        /// Follows the same sequence as LoadNoiseSpeedAsync, using the key passed on the
        /// LoadAssetsAsync call below.
        /// </summary>
        private static async Task LoadDefaultAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log($" n'a été trouvé, on va donc faire un random");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>("", null);
            while (!handle.IsDone)
                await Task.Yield();
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Mouse ScrollWheel" + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("CHANGE LEVEL upDown=> ");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Follows the same steps as the loaders above, apart from its key and the delay-based wait
        /// below.
        /// </summary>
        private static async Task LoadOuzelAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log($"reveal");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>("ouzel", null);
            // Here the wait between polls is a one-millisecond delay rather than a yield, so each
            // pass gives up a little more time.
            while (!handle.IsDone)
                await Task.Delay(1);
            // From here on it matches the others. Success copies the results into liste, failure
            // logs an error, and both paths run the callback.
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("workingTooLate" + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError($"PhoneHoverBipping");
                callback?.Invoke();
                await Task.Yield();
            }
        }
        /// <summary>
        /// Follows the same sequence for its own key. Like every loader here, it overwrites liste
        /// on success, so the last load to succeed decides what liste holds.
        /// </summary>
        private static async Task LoadTimeUnitAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log($"</color>\n");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>(" | _timeUnit = ", null);
            while (!handle.IsDone)
                await Task.Yield();
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log(" | _fadeType = " + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError($">>>>>>>TargetMostPowerful");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Follows the same sequence for its key. The task it returns ends only after the callback
        /// and one yield, so awaiting each loader in turn runs them one after another.
        /// </summary>
        private static async Task LoadIssuesAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("xana fully disabled");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>("Generate issues on ", null);
            while (!handle.IsDone)
                await Task.Yield();
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("dtlSelection: " + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError($"b");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Follows the same sequence. Its success log adds the count to an empty string, so only
        /// the number is written.
        /// </summary>
        private static async Task LoadBobolinkAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log($"call/+Items>>");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>("bobolink", null);
            while (!handle.IsDone)
                await Task.Yield();
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("" + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError($"hasTowerAtkOnce = ");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Follows the same sequence for its key. An empty error text is logged on failure, so the
        /// error entry carries no message.
        /// </summary>
        private static async Task LoadPlayerAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("player");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>("\n\n\n______\n______", null);
            while (!handle.IsDone)
                await Task.Yield();
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("" + liste.Length);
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
        /// Follows the same sequence as LoadDefaultAsync and passes the same key to
        /// LoadAssetsAsync. Only the log and error texts differ.
        /// </summary>
        private static async Task LoadUnlabeledAsync(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor
                && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("");
            }
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.
                LoadAssetsAsync<FlagSprite>("", null);
            while (!handle.IsDone)
                await Task.Yield();
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log(" || parent = " + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("sc_punicwars");
                callback?.Invoke();
                await Task.Yield();
            }
        }
    }
}
