/*
 * Seven static loaders each fetch every FlagSprite asset stored under one Addressables key and put
 * them into the shared static array liste, then invoke a caller-supplied callback. Each loader
 * releases any still-valid previous handle, starts the load, and polls IsDone with short delays.
 * On success it copies the result into liste and logs the count. On failure it logs an error,
 * leaves liste untouched and still invokes the callback, so callers continue either way. All
 * loaders share handle and liste, so starting one from the previous one's callback keeps each load
 * separate.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.AddressableAssets;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace IFSCL
{
public partial class FlagSprite : ScriptableObject
{
    /// <summary>
    /// Being async void, the method returns to its caller at the first await, and the callback is
    /// the only completion signal a caller receives.
    /// </summary>
    public static async void O_oeoeoeoe(UnityAction callback)
    {
        // The extra log runs only inside the editor and only while DebugLogList.logBeforeSceneLoad
        // is set.
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"foch");
        // Releasing before reassigning frees the assets of the previous load, since the field
        // would otherwise lose its only reference to that handle.
        if(handle.IsValid()) Addressables.Release(handle);
        // Passing null as the per-asset callback means assets are only collected, not handled one
        // by one as they arrive.
        handle = Addressables.LoadAssetsAsync<FlagSprite>("undockNavskids",null);
        do
        {
            // A one millisecond delay makes the loop give up the thread on each pass rather than
            // spin without yielding.
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        // Any status other than Succeeded, including Failed, takes this branch, so handle.Result
        // is read only after a successful load.
        if (handle.Status != AsyncOperationStatus.Succeeded)
        {
            UnityEngine.Debug.LogError("Monitor");
            // The callback fires even on failure, with liste still holding whatever the last
            // successful load left there.
            callback?.Invoke();
            await Task.Yield();
            return;
        }
        // ToArray copies the loaded list into a new array; for example, three matching assets give
        // liste.Length 3, which the next line logs.
        liste = handle.Result.ToArray();
        DirectEditorLoading.Log("actions"+liste.Length);
        callback?.Invoke();
        await Task.Yield();
        
    }
    
    /// <summary>
    /// Same sequence as O_oeoeoeoe with its own key, but the success branch comes first and returns
    /// early, so the error lines below run only on failure.
    /// </summary>
    public static async void O_oeoeoeoe2(UnityAction callback){ 
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"CDP_");
        if(handle.IsValid()) Addressables.Release(handle);
        handle = Addressables.LoadAssetsAsync<FlagSprite>("LOC_bayroom",null);
        do
        {
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        // Only a Succeeded status replaces liste; the early return skips the error log below.
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToArray();
            DirectEditorLoading.Log("overvehicules"+liste.Length);
            callback?.Invoke();
            await Task.Yield();
       
            return;
        }

        // Reached only when the load did not succeed; liste keeps its earlier contents.
        UnityEngine.Debug.LogError("Hide");
        callback?.Invoke();
        await Task.Yield();

        
    }
    
    /// <summary>
    /// Identical flow to O_oeoeoeoe2, differing only in the key and the log texts.
    /// </summary>
    public static async void O_oeoeoeoe3(UnityAction callback){
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"ultrascann");
        if(handle.IsValid()) Addressables.Release(handle);
        handle = Addressables.LoadAssetsAsync<FlagSprite>("fq",null);
        do
        {
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToArray();
            DirectEditorLoading.Log("debutFermetureLabyrinthe_p3"+liste.Length);
            callback?.Invoke();
            await Task.Yield();
       
            return;
        }
        
        UnityEngine.Debug.LogError("reseauParam = ok");
        callback?.Invoke();
        await Task.Yield();

        

    }
    
    /// <summary>
    /// Identical flow to O_oeoeoeoe2 with another key; a second call releases the handle of the
    /// first.
    /// </summary>
    public static async void O_oeoeoeoe4(UnityAction callback)
    {
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"no upperTab of type ");
        if(handle.IsValid()) Addressables.Release(handle);
        handle = Addressables.LoadAssetsAsync<FlagSprite>("_EmissionColor",null);
        do
        {
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToArray();
            DirectEditorLoading.Log("..."+liste.Length);
            callback?.Invoke();
            await Task.Yield();
       
            return;
        }

        UnityEngine.Debug.LogError("createVehicle");
        callback?.Invoke();
        await Task.Yield();
        
    }

    /// <summary>
    /// Identical flow to O_oeoeoeoe2, loading under its own key into the same shared liste.
    /// </summary>
    public static async void O_oeoeoeoe5(UnityAction callback)
    {
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"P");
        if(handle.IsValid()) Addressables.Release(handle);
        handle = Addressables.LoadAssetsAsync<FlagSprite>("navskidR",null);
        do
        {
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToArray();
            DirectEditorLoading.Log("Hide RkHoverFeedback"+liste.Length);
            callback?.Invoke();
            await Task.Yield();
            return;
        }

        UnityEngine.Debug.LogError(" ");
        callback?.Invoke();
        await Task.Yield();
        
    }

    /// <summary>
    /// Identical flow to O_oeoeoeoe2; a success overwrites liste regardless of which loader filled
    /// it before.
    /// </summary>
    public static async void O_oeoeoeoe6(UnityAction callback){ 
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"DoLookAtComplete called but target is Null  - check mixamoRig");
        if(handle.IsValid()) Addressables.Release(handle);
        handle = Addressables.LoadAssetsAsync<FlagSprite>("G",null);
        do
        {
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToArray();
            DirectEditorLoading.Log("was locating a LW in navskid ("+liste.Length);
            callback?.Invoke();
            await Task.Yield();
            return;
        }
        UnityEngine.Debug.LogError("', cannot play 'EMPTY CUTSCENE' (eventCaller=");
        callback?.Invoke();
        await Task.Yield(); 

    } 
    
    /// <summary>
    /// Last of the seven loaders, with the same release, poll, copy and callback sequence as the
    /// others.
    /// </summary>
    public static async void O_oeoeoeoe7(UnityAction callback)
    {
        if ((Application.isEditor)&&DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log(""+"brambling");
        if(handle.IsValid()) Addressables.Release(handle);
        handle = Addressables.LoadAssetsAsync<FlagSprite>("dna_exchange",null);
        do
        {
            await Task.Delay(1);
        }
        while (!handle.IsDone);
        
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToArray();
            DirectEditorLoading.Log("kinglet"+liste.Length);
            callback?.Invoke();
            await Task.Yield();
       
            return;
        }
        
        // The failure path logs an empty message but, as in every loader, still invokes the
        // callback afterwards.
        UnityEngine.Debug.LogError("");
        callback?.Invoke();
        await Task.Yield();
 
    }
}
}
