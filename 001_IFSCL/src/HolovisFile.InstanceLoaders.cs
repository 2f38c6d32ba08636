/*
 * Loads a set of HolovisFile assets through Unity Addressables and stores them in the object's
 * liste array. Each of the eleven Load methods follows the same pattern with a different key. It
 * writes an editor-only log when a debug flag is set, releases the handle from any earlier load,
 * starts LoadAssetsAsync and polls the shared handle field until IsDone. On success it copies the
 * result into liste, and on either outcome it invokes the caller's callback. All methods write the
 * same handle and liste fields, so only the most recent load's handle is kept, and each call
 * releases the one before it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class HolovisFile : ScriptableObject,ISequenceFile
    {
        /// <summary>
        /// Loads the assets under this method's key and replaces liste with them. The method
        /// returns to its caller at its first await and carries on over later frames, so callback
        /// is the only completion signal and it fires whatever the status.
        /// </summary>
        public async void Load(UnityAction callback)
        {
            // Application.isEditor is tested first, so this log is written only inside the editor
            // and only when DebugLogList.logBeforeSceneLoad is true; player builds skip it
            // whatever the flag holds.
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("overwing");
            }
            
            // A default handle is not valid, so the first call skips the release. On later calls
            // the previous load's handle is released before the field is overwritten, because once
            // it is overwritten that reference could no longer be released.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                // Passing null means no per-asset callback runs during the load; the assets are
                // read from handle.Result only after the whole operation finishes.
                handle = Addressables.LoadAssetsAsync<HolovisFile>("annexeCarteClose", null);

                while (!(handle.IsDone))
                {
                    // Task.Yield() gives control back on each pass, so the wait never blocks the
                    // calling thread. Because the method is async void, the caller cannot await it
                    // and only learns of completion through the callback.
                    await Task.Yield();
                }

                // Any status other than Succeeded falls into the else branch.
                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    // ToArray copies the result list into a new array, so liste holds one entry
                    // per loaded asset. For example, three assets under the key give liste.Length
                    // 3, which is the count the log line below reports.
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log(" / fx appearence delayed of 1s" + liste.Length.ToString());
                    // The callback runs after liste is assigned, so code inside it can read the
                    // new array. The ?. operator skips a null callback.
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    // On failure liste is not touched and the callback is still invoked. Callers
                    // that need to know the outcome cannot learn it from the callback alone.
                    Debug.LogError("found _callType :");
                    callback?.Invoke();
                    await Task.Yield();
                }


             
            
        }

        /// <summary>
        /// Same steps as Load with a different key. Every loader shares the handle field, so
        /// calling this while another loader is still polling replaces the handle that loop reads,
        /// and both loops then wait on this method's operation.
        /// </summary>
        public async void Load1(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("found _callType :");    
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("crid_sitrep", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    // Assigning liste replaces the whole array rather than appending to it, so
                    // assets loaded under an earlier key are no longer reachable through it.
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log("lect in mode  " + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("fqTakeLaptop");
                    callback?.Invoke();
                    await Task.Yield();
                }


             
            
        }

        /// <summary>
        /// Same sequence for its own key. The key is passed to Addressables unchanged, so the load
        /// succeeds only if it matches an address or label known to Addressables.
        /// </summary>
        public async void Load2(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("blocInElevator");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("xanaAI player range: way too far : ", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                     DirectEditorLoading.Log("endCallFromSkipBtn" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("_Color");
                    callback?.Invoke();
                    await Task.Yield();
                }


          
            
        }

        /// <summary>
        /// Same pattern as Load. A failure is reported with Debug.LogError, which is not gated by
        /// Application.isEditor, unlike the start-of-load log.
        /// </summary>
        public async void Load3(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log(" cannot be completed. Not in currentGame");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("neuralHeadset", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                   DirectEditorLoading.Log("" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("aelita");
                    callback?.Invoke();
                    await Task.Yield();
                }


             
            
        }

        /// <summary>
        /// Same steps as Load; only the pacing of the polling loop differs, as the comment inside
        /// the loop explains, and the success and failure paths are unchanged.
        /// </summary>
        public async void Load4(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("link");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("#962D63", null);

                while (!(handle.IsDone))
                {
                    // Task.Delay(1) waits at least one millisecond between checks, while the other
                    // loaders use Task.Yield(). Either way, the loop ends only when IsDone is true.
                    await Task.Delay(1);
                }

                // Status is read only after the loop above has seen IsDone, so the operation has
                // finished by the time it is checked here.
                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                   DirectEditorLoading.Log("connexionLyoko" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("Mouse X");
                    callback?.Invoke();
                    await Task.Yield();
                }


             
            
        }

        /// <summary>
        /// Same sequence under its own key. Its editor-only start message is the same text Load2
        /// writes, so that log line alone does not show which of the two ran.
        /// </summary>
        public async void Load5(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("blocInElevator");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("WalkWithTerrain", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                   DirectEditorLoading.Log("tasXGunSS" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("ctrl");
                    callback?.Invoke();
                    await Task.Yield();
                }


             
            
        }

        /// <summary>
        /// When called from Unity's main thread, the continuations after Task.Yield resume on that
        /// thread, so handle and liste are written there and the callback also runs there.
        /// </summary>
        public async void Load6(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("simulation");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                // If the previous operation was released at the step above, this assignment is the
                // only place where the field receives a handle again.
                handle = Addressables.LoadAssetsAsync<HolovisFile>("recomp", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log(">>destruction territoire terminée " + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("syncCompleted");
                    callback?.Invoke();
                    await Task.Yield();
                }


             
            
        }

        /// <summary>
        /// Same steps as Load4, including the delay between polls, under a different key.
        /// </summary>
        public async void Load7(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log(" completed");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                // Task.Delay(1) is used here, as in Load4, and the loop behaves the same way as
                // with Task.Yield().
                handle = Addressables.LoadAssetsAsync<HolovisFile>("showLangageSelection", null);

                while (!(handle.IsDone))
                {
                    await Task.Delay(1);
                }

                // Whether this branch or the else branch runs, the callback fires once per call.
                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log("skidCannotEmbarkLW" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("cEX_fqTakeLaptop");
                    callback?.Invoke();
                    await Task.Yield();
                }


           
            
        }

        /// <summary>
        /// Loads under its own key. As with every loader, callback fires exactly once per call,
        /// either from the success branch or from the else branch.
        /// </summary>
        public async void Load8(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("rekin");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("ok", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    // The new array has as many elements as handle.Result; an empty result gives a
                    // zero-length liste and still takes this success path.
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log(" ) non concordant avec l'unit ( " + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("common");
                    callback?.Invoke();
                    await Task.Yield();
                }


            
            
        }

        /// <summary>
        /// An exception thrown inside callback escapes an async void method with no caller to catch
        /// it, so a callback passed here has to handle its own errors.
        /// </summary>
        public async void Load9(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("aratar");
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("aelitaIsInTrouble", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                // Success here means the whole operation completed; the individual assets are not
                // checked further before they are copied.
                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log("yumiTransformationGearEN" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    Debug.LogError("imX_On");
                    callback?.Invoke();
                    await Task.Yield();
                }


            
            
        }

        /// <summary>
        /// Like the others, this loader does not return the assets; callers read them from liste
        /// once callback has run.
        /// </summary>
        public async void Load10(UnityAction callback)
        {
            if (Application.isEditor&& DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("comet");      
            }
            
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
                handle = Addressables.LoadAssetsAsync<HolovisFile>("terrainSurvol", null);

                while (!(handle.IsDone))
                {
                    await Task.Yield();
                }

                if (handle.Status == AsyncOperationStatus.Succeeded)
                {
                    liste = handle.Result.ToArray<HolovisFile>();

                    DirectEditorLoading.Log("CamLocatorLoop" + liste.Length.ToString());
                    callback?.Invoke();
                    await Task.Yield();
                }
                else
                {
                    // The error message is fixed text and does not include the key or the reason
                    // for the failure; the handle keeps that information until the next load
                    // releases it.
                    Debug.LogError("   vbv: ");
                    callback?.Invoke();
                    await Task.Yield();
                }


       
            
        }
    }
}
