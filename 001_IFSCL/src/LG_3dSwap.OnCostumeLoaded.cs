/*
 * Handles the end of an asynchronous costume load: on success it stores the result on ali, clears
 * its key, lowers the shared pending-load count and invokes callback; on failure it only shows a
 * critical message.
 */
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        private sealed partial class bs
        {
            internal void OnCostumeLoaded(AsyncOperationHandle<GameObject> operation)
            {
                if (operation.Status == AsyncOperationStatus.Succeeded)
                {
                    ali.loadingMesh = operation.Result;
                    ali.costumeLoadedKey = "";
                    global::DebugLogList.LogLoad("costume loading of " + LGname + " for costume: " + costumeType + " completed");
                    // The count drops only on success, so a failed load leaves it unchanged.
                    LG_3dSwap.skinnedMeshesBeingLoaded--;
                    callback?.Invoke();
                }
                else
                    MSG.AffCriticalInfo("Asset for " + _path + " failed to load.");
            }
        }
    }
}
