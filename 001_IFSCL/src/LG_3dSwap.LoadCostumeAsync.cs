/*
 * Loads a character's costume mesh through the addressable system, choosing the asset key from the
 * character name and costume type. Each load finishes asynchronously. On success the handler
 * stores the prefab in loadingMesh, sets costumeLoadedKey, logs, decrements
 * skinnedMeshesBeingLoaded and then runs the optional callback. On failure it only prints debug
 * info. The Tr costume is loaded only when the owning LaunchPuppetObject is booted; otherwise the
 * work is handed to a coroutine.
 */
using DG.Tweening;
using LyokoAPI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// The shared fields are written from the completion handler rather than by this call
        /// itself, so loadingMesh is only dependable once callback has run.
        /// </summary>
        public void LoadCostume(string LGname, CostumeType costumeType, GameObject input, UnityAction callback = null, bool SecondAttemptOnCatch = false)
        {
            // Every branch that requests a load assigns this before use; the unbooted Tr branch
            // never sets it.
            string _path;
            switch (costumeType)
            {
                case CostumeType.Zorz:
                    // For example, LGname "A" gives the key "A_zorz".
                    _path = LGname + "_zorz";
                    LG_Addressable.Instance.LoadAssetAsynchronous<GameObject>(_path).Completed += operation =>
                    {
                        if (operation.Status == AsyncOperationStatus.Succeeded)
                        {
                            loadingMesh = operation.Result;
                            costumeLoadedKey = "<color=grey>> ";
                            DebugLogList.LogLoad("nice" + LGname + "." + costumeType + "9");
                            // The counter drops only on success, so a failed load leaves
                            // skinnedMeshesBeingLoaded unchanged and never invokes callback.
                            skinnedMeshesBeingLoaded--;
                            callback?.Invoke();
                        }
                        else
                        {
                            //débug error addressable
                            MSG.AffDebugInfo("energieCase2AnmReverse" + _path + "cyrano");
                        }
                    };
                    break;

                case CostumeType.Tr:
                    // GetComponentsInParent searches input and its ancestors, and element 0 is the
                    // nearest match, so input must have a LaunchPuppetObject on itself or above
                    // it, or the indexing throws.
                    if (input.GetComponentsInParent<LaunchPuppetObject>()[0].isBooted)
                    {
                        // The key is LGname with a fixed suffix appended, unlike the other
                        // branches' "_zorz" and "_lyoko" suffixes.
                        _path = LGname + "Filepath";
                        LG_Addressable.Instance.LoadAssetAsynchronous<GameObject>(_path).Completed += operation =>
                        {
                            if (operation.Status == AsyncOperationStatus.Succeeded)
                            {
                                loadingMesh = operation.Result;
                                costumeLoadedKey = "tr";
                                DebugLogList.LogLoad("autreScan" + LGname + "cancel launch, pupitre isn't booted" + costumeType + "");
                                skinnedMeshesBeingLoaded--;
                                callback?.Invoke();
                            }
                            else
                            {
                                //débug error addressable
                                MSG.AffDebugInfo("" + _path + "Ę");
                            }

                        };
                    }
                    else
                    {
                        StopCoroutine(RepeatCallTransformWithDelay(0.5f, LGname, callback));
                        // When the puppet is not booted, no asset is requested here. A coroutine
                        // is started with zero delay, carrying the name and callback forward.
                        StartCoroutine(RepeatCallTransformWithDelay(0.0f, LGname, callback));
                    }
                    break;

                case CostumeType.Lyoko:
                    // For example, LGname "A" gives the key "A_lyoko".
                    _path = LGname + "_lyoko";
                    LG_Addressable.Instance.LoadAssetAsynchronous<GameObject>(_path).Completed += operation =>
                    {
                        if (operation.Status == AsyncOperationStatus.Succeeded)
                        {
                            loadingMesh = operation.Result;
                            costumeLoadedKey = "lyoko";
                            DebugLogList.LogLoad("programStandaloneDESCR" + LGname + " était dans apparemment scanner (mais liste déjà delete) parce que devirt est renvoyé sur terre(ou sur lyoko si aelita (CT))" + costumeType + "isEnRoute");
                            skinnedMeshesBeingLoaded--;
                            callback?.Invoke();
                        }
                        else
                        {
                            //débug error addressable
                            MSG.AffDebugInfo("fpsVCam not found" + _path + " | T_chute.IsRunning(): ");
                        }
                    };
                    break;

                default:
                    // Any other costume type uses the bare character name as the key.
                    _path = LGname;
                    LG_Addressable.Instance.LoadAssetAsynchronous<GameObject>(_path).Completed += operation =>
                    {
                        if (operation.Status == AsyncOperationStatus.Succeeded)
                        {
                            loadingMesh = operation.Result;
                            costumeLoadedKey = "teamMembers";
                            DebugLogList.LogLoad("taldalor closestJump can't be found" + LGname + "oxpecker" + costumeType + "DO FADE IN ");
                            skinnedMeshesBeingLoaded--;
                            // The callback runs after the counter is decremented, so it sees the
                            // updated count and the new loadingMesh.
                            callback?.Invoke();
                        }
                        else
                        {
                            //débug error addressable
                            MSG.AffDebugInfo("popup not supported for display from eventResultAction" + _path + "redpoll");
                        }
                    };
                    break;
            }
        }
    }
}
