/*
 * Loads ResearchSubject assets through Addressables and keeps them in static state. Every loader
 * follows one path: release the shared static handle if it still holds an operation, start
 * LoadAssetsAsync with its own key, poll until the operation is done, copy the results into the
 * shared static liste array, reset completed and nomTraduit on each asset, then invoke the
 * callback. Because all loaders write the same handle and liste, each call replaces what the
 * previous one loaded. The directories property does not use these loaders and reads the current
 * scenario's subject collection instead.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using System.Linq;
using UnityEngine.AddressableAssets;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    [Serializable]
    [CreateAssetMenu(fileName = "Research Subject", menuName = "Immu/Research Subject")]
    public partial class ResearchSubject : ScriptableObject, ISequenceFile
    {
        public Programs.ResearchSubjectID subjectID;
        /// <summary>
        /// Every loader overwrites this with the ToString text of subjectID, so any value set on
        /// the asset is replaced after loading.
        /// </summary>
        public String nomTraduit;
        public Sprite icon;
        /// <summary>
        /// Loaders reset this on each loaded asset: loadGizmo and Gardien set it to true, while
        /// load, loadAutoScan, loadAutoScan_Terri and loadAutoScan_Part2 set it to false.
        /// </summary>
        public bool completed;

        /// <summary>
        /// Returns the Unity object name, which is the asset name and not nomTraduit.
        /// </summary>
        public string GetName()
        {
            return name;
        }
        /// <summary>
        /// Prefers the scenario's subject collection and falls back to the last non-empty
        /// collection seen. For example, if a scenario has 3 subjects they become the cache, and a
        /// later scenario with 0 subjects still gets those 3 back.
        /// </summary>
        public static ResearchSubject[] directories
        {
            get
            {
                // The cache is refreshed only from a non-empty collection, so an empty one never
                // clears it.
                if (redaction.scenario.dataResearchScenario.subjectCollection.Length != 0)
                    dir_cache = redaction.scenario.dataResearchScenario.subjectCollection;
                // This only warns and still returns the cache, which can be null if no non-empty
                // collection has ever been seen.
                if (dir_cache == null || dir_cache.Length == 0)
                    Debug.LogWarning("No Research Subject loaded, failing");
                return dir_cache;
            }
        }

        /// <summary>
        /// Written only by the directories getter and never by the Addressables loaders below.
        /// </summary>
        private static ResearchSubject[] dir_cache;

        /// <summary>
        /// Takes a UnityAction, while the other loaders take a System.Action. Being async void, it
        /// returns to the caller at its first await, so the callback is the only way to know that
        /// loading has finished.
        /// </summary>
        public static async void load(UnityAction callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("!None!");
            // Releasing before reassigning gives up the previous operation's reference, because
            // the handle field can hold only one load at a time.
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("Test - ", null);


            // Polls once per short delay until Addressables finishes, rather than awaiting the
            // handle's Task.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // Copies the result list into an array, replacing whatever an earlier loader left
                // in liste.
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("" + liste.Length);
                foreach (var x in liste)
                {
                    x.completed = false;
                    x.nomTraduit = x.subjectID.ToString();
                }
                // The callback runs on success and on failure alike. On failure liste keeps its
                // previous contents, so a callback cannot tell from liste alone whether this load
                // worked.
                if (callback != null)
                    callback();
                await Task.Yield();
            } else
            {
                Debug.LogError("__NoneReadyForResearch__");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same flow as load, but it marks every loaded subject as completed.
        /// </summary>
        public static async void loadGizmo(Action callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("!GizmoJoy!");
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("A partir", null);


            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                SceneGabarit.print("" + liste.Length);
                foreach (var x in liste)
                {
                    x.completed = true;
                    x.nomTraduit = x.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("set month = ");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }


        /// <summary>
        /// Same flow as load with its own key. It logs the loaded count with a prefix and leaves
        /// subjects not completed.
        /// </summary>
        public static async void loadAutoScan(Action callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("autoscan");
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("A partir de 12 mois", null);


            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                SceneGabarit.print("to autoscan " + liste.Length);
                foreach (var x in liste)
                {
                    x.completed = false;
                    x.nomTraduit = x.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("xAU4");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same flow as loadAutoScan with a different key, and subjects are left not completed.
        /// </summary>
        public static async void loadAutoScan_Terri(Action callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("autoscanTerri");
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("Autoscan_Territoire", null);


            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                SceneGabarit.print("" + liste.Length);
                foreach (var x in liste)
                {
                    x.completed = false;
                    x.nomTraduit = x.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("call 415");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same flow as loadAutoScan_Terri with a different key.
        /// </summary>
        public static async void loadAutoScan_Part2(Action callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("autoscanTerri2");
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("Autoscan_Territoire - Extre", null);


            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                SceneGabarit.print("" + liste.Length);
                foreach (var x in liste)
                {
                    x.completed = false;
                    x.nomTraduit = x.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("push_finirTomberEnVer");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same flow as loadGizmo with its own key, so subjects are marked completed.
        /// </summary>
        public static async void Gardien(Action callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("gardien");
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("gardien", null);


            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                // This is string concatenation, not addition: with 3 results it prints "643".
                SceneGabarit.print("64" + liste.Length);
                foreach (var x in liste)
                {
                    x.completed = true;
                    x.nomTraduit = x.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("RemoveFluid");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }
    }
}
