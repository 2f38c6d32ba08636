using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.Timeline;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL {
    public partial class CineExchange : ScriptableObject {
        /// <summary>
        /// Loads every CineExchange asset matching the "coeur" key into the shared static list,
        /// then invokes the callback whether or not the load succeeded; the seven loaders below
        /// repeat these same steps with other keys.
        /// </summary>
        public static async Task notifyName(UnityAction callback) {
            // The editor log runs only when both conditions hold, so player builds and editor
            // sessions with the flag off skip it.
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("coeur");
            }
            
            // The handle field is shared by all eight loaders, so this release frees whatever the
            // previous load of any of them returned; await each loader before starting another,
            // because a second call releases the first one's handle even while it is still
            // polling.
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            // Null is passed as the per-asset callback, so nothing runs as individual assets
            // arrive; completion is detected only by the polling loop below.
            handle
                = Addressables.LoadAssetsAsync<CineExchange>("coeur", null);

            // Polls IsDone, waiting about a millisecond between checks, so the method returns to
            // its caller at the first await and finishes later.
            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded) {
                // ToList copies the result into a new list, so cineExchangeListe is replaced
                // wholesale; for example, three matching assets give a three-item list and the log
                // below ends in 3.
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log("dna_" + cineExchangeListe.Count);

                // A null callback is allowed, and the callback runs before this method's Task
                // completes.
                callback?.Invoke();
                // Yield gives up control once more, so code awaiting this method resumes only
                // after the callback and one further scheduling turn.
                await Task.Yield();
            } else {
                // On failure cineExchangeListe is not reassigned and keeps whatever an earlier
                // load left in it.
                Debug.LogError("Sprite/SpriteColorShiftRadial");

                // The callback also runs on failure, so callers cannot tell success from it alone
                // and must check the list or the logged error.
                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same load-and-notify sequence as notifyName, using the "territoire" key.
        /// </summary>
        public static async Task loadTerritory(UnityAction callback) {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("_RebootBlack");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            // This new handle is the one the next loader call will release.
            handle
                = Addressables.LoadAssetsAsync<CineExchange>("territoire", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log("trombinoscope" + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                // An empty error message still records an error entry, but names no key.
                Debug.LogError("");

                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence with the "routetour" key.
        /// </summary>
        public static async Task GetAsync(UnityAction callback) {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("quartier");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            // Replaces the handle released just above.
            handle
                = Addressables.LoadAssetsAsync<CineExchange>("routetour", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log("Physics.SimulateInMilliseconds" + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                // This failure message is shared with sendNotificationWithName, so the log alone
                // does not show which of the two failed.
                Debug.LogError("ChargeGaucheTransApparition");

                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence; here the load key and the editor log text are the same string.
        /// </summary>
        public static async Task refreshLaby(UnityAction callback) {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("found destinationComplete");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            handle
                = Addressables.LoadAssetsAsync<CineExchange>("found destinationComplete", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            // Only a Succeeded status refreshes the list; a failed load leaves the earlier
            // contents in place.
            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log(" - " + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                Debug.LogError("</line-indent>");

                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Declared without an access modifier, so this loader is private to CineExchange and
        /// callable only from its own members.
        /// </summary>
        static async Task refreshCritical(UnityAction callback) {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log(" already existing, no need for notif");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            // Uses the "ovenbird" key; otherwise the steps match the public loaders.
            handle
                = Addressables.LoadAssetsAsync<CineExchange>("ovenbird", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            // This uses the same status test as the first helper, like the Succeeded test used
            // elsewhere.
            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log(" " + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                Debug.LogError("to");

                callback?.Invoke();
                await Task.Yield();
            }
        }


        /// <summary>
        /// Same sequence with the "ENTER CORE" key.
        /// </summary>
        public static async Task notifyWithName(UnityAction callback) {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("lyokoMap");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            handle
                = Addressables.LoadAssetsAsync<CineExchange>("ENTER CORE", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            // A zero-asset success still replaces the list, leaving it empty and logging a count
            // of 0.
            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log("blocXanaControl" + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                Debug.LogError("reset");

                callback?.Invoke();
                await Task.Yield();
            }
        }


        /// <summary>
        /// Same sequence with the "exception_systemic2" key.
        /// </summary>
        public static async Task sendNotification(UnityAction callback) {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("keyboardInput_Right");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            handle
                = Addressables.LoadAssetsAsync<CineExchange>("exception_systemic2", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log("programNotCompiledBefore" + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                // Shares notifyName's failure message, so that log line does not identify which
                // loader failed.
                Debug.LogError("Sprite/SpriteColorShiftRadial");

                callback?.Invoke();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence with the "Elevator_boxTrapClose" key; like the others it releases the
        /// shared handle first.
        /// </summary>
        public static async Task sendNotificationWithName(UnityAction callback) 
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("fighting");
            }
            
            if (handle.IsValid()) {
                Addressables.Release(handle);
            }

            handle
                = Addressables.LoadAssetsAsync<CineExchange>("Elevator_boxTrapClose", null);

            while(!handle.IsDone) {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded) {
                cineExchangeListe
                    = handle.Result.ToList();

                DirectEditorLoading.Log("loadChapter" + cineExchangeListe.Count);

                callback?.Invoke();
                await Task.Yield();
            } else {
                // Shares GetAsync's failure message; both branches still call the callback and
                // yield before completing.
                Debug.LogError("ChargeGaucheTransApparition");

                callback?.Invoke();
                await Task.Yield();
            }
        }
    }
}
