/*
 * Loads every ResearchSubject asset under an Addressables key and resets each one's progress
 * state, then finds subjects by ID or by name. The four async loaders do the same steps and differ
 * only in the key and the log text: release the stored handle, start a new load, poll until done,
 * copy the results into liste and reset them, then invoke the callback. They share the handle and
 * liste fields, so a later call releases the assets of an earlier one. The two lookups search
 * instance rather than liste.
 */
using IFSCL;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;
using UnityEngine.ResourceManagement.AsyncOperations;
using System;
using System.Threading.Tasks;
using System.Linq;

namespace IFSCL
{
    public partial class ResearchSubject : ScriptableObject, ISequenceFile
    {
        /// <summary>
        /// Completes only after the load has finished and the callback has run. The callback runs
        /// on success and on failure alike, so a caller waiting on it is never left hanging.
        /// </summary>
        public async Task IabC(UnityAction callback)
        {
            
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("$");
            // A handle from an earlier load is released before it is overwritten, so each load
            // holds only one set of assets.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("home");
            // Polls IsDone and awaits a short delay on each pass instead of awaiting the handle's
            // Task.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            // On failure liste is not reassigned, so it keeps whatever array it held before this
            // call.
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("=" + liste.Length);

                // Each loaded subject starts uncompleted, and its display name becomes the string
                // form of its subjectID, which GtVQ later matches against.
                foreach (ResearchSubject researchSubject in liste)
                {
                    researchSubject.completed = false;
                    researchSubject.nomTraduit = researchSubject.subjectID.ToString();
                }

                if (callback != null)
                {
                    callback();
                }

                await Task.Yield();
            }
            else
            {
                // Failure is only logged, and no exception reaches the caller.
                Debug.LogError("V = ");
                if (callback != null)
                {
                    callback();
                }
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence as IabC with another key; it walks the results by index instead of with
        /// foreach, to the same effect.
        /// </summary>
        public async Task vQXf(UnityAction callback)
        {
            
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("_Emissive");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            // An empty key is passed to the load as it stands.
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("");
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Anm_CallUnixFsn" + liste.Length);
                for (int i = 0; i < liste.Length; i++)
                {
                    ResearchSubject researchSubject = liste[i];
                    researchSubject.completed = false;
                    researchSubject.nomTraduit = researchSubject.subjectID.ToString();
                }

                if (callback != null)
                {
                    callback();
                }

                await Task.Yield();
            }
            else
            {
                Debug.LogError(" : <color=white>");
                if (callback != null)
                {
                    callback();
                }
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence as IabC, loading under another key.
        /// </summary>
        public async Task VEqI(UnityAction callback)
        {
            
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("annexeCarteClose");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("Close virtualShell | listID= ");
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("remotestatus" + liste.Length);

                foreach (ResearchSubject researchSubject in liste)
                {
                    researchSubject.completed = false;
                    researchSubject.nomTraduit = researchSubject.subjectID.ToString();
                }

                if (callback != null)
                {
                    callback();
                }

                await Task.Yield();
            }
            else
            {
                Debug.LogError("{0:000}");
                if (callback != null)
                {
                    callback();
                }
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence as IabC, loading under another key.
        /// </summary>
        public async Task sdjq(UnityAction callback)
        {
            
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("autopilot");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("ProcessZoomStack");
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("damagePressure" + liste.Length);

                foreach (ResearchSubject researchSubject in liste)
                {
                    researchSubject.completed = false;
                    researchSubject.nomTraduit = researchSubject.subjectID.ToString();
                }

                if (callback != null)
                {
                    callback();
                }

                await Task.Yield();
            }
            else
            {
                Debug.LogError("yes");
                if (callback != null)
                {
                    callback();
                }
                await Task.Yield();
            }
        }

        /// <summary>
        /// Returns the first subject in instance whose subjectID equals the argument, or null when
        /// none matches. With duplicate IDs the earliest one wins.
        /// </summary>
        public ResearchSubject AJG9( ResearchSubjectID _subjectID)
        {
            return instance.FirstOrDefault((ResearchSubject sb) => sb.subjectID == _subjectID);
            
        }

        /// <summary>
        /// Compares names without regard to case by lowering both sides. For example, "Alpha"
        /// matches a nomTraduit of "ALPHA". Returns null when nothing matches. A null argument or a
        /// null nomTraduit on a subject that is checked throws NullReferenceException.
        /// </summary>
        public ResearchSubject GtVQ(string s)
        {
            return instance.FirstOrDefault((ResearchSubject sb) => sb.nomTraduit.ToLower().Equals(s.ToLower()));
        }
        
    }
}
