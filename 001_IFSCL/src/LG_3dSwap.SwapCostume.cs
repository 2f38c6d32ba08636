/*
 * Swaps the costume shown on a character model, in one of two modes chosen by useSkinned. In
 * skinned mode a swap destroys the children created for the previous costume. It may then replace
 * the requested costume type with a fallback after one or two lookups, and starts an asynchronous
 * Addressables load of a costume prefab. In the other mode a swap assigns a merged mesh from the
 * character's RefLyokoLife entry to LGModel_mf and finishes at once. The LoadCostume variants and
 * the ReleaseHandle variants all share three fields: handle, costumeLoadedKey and
 * skinnedMeshesBeingLoaded. Starting a load releases the previous handle first, and the existence
 * checks query the registered resource locators only in play mode.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.AddressableAssets;


namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// The character is identified by the string form of _charaBase. In skinned mode the work
        /// ends by starting a load, and the callback parameter is invoked only in the non-skinned
        /// branch.
        /// </summary>
        public void SwapCostume(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            var charaBase = _charaBase.ToString();
            // The reference is looked up once and captured by the lambdas passed to the load calls
            // below. Those lambdas therefore use the entry found at call time, not one looked up
            // when the load completes.
            var lgLifeReference = RefLyokoLife.__BB_OBFUSCATOR_68(charaBase);

            if (useSkinned)
            {
                // Where(t => t) relies on Unity's bool conversion of Object, so entries that are
                // null or already destroyed are skipped rather than touched.
                foreach (Transform item in createdChildren.Where(t => t))
                {
                    // Destroy is deferred to the end of the frame, so the child is renamed and
                    // unparented first. This takes it out of this object's hierarchy at once, and
                    // GetComponentsInChildren calls made later in the same frame, such as
                    // GetSkinnedMeshes, no longer return it.
                    item.name = "arena";
                    item.parent = null;
                    // Destroy cannot be used outside play mode, so edit-mode calls destroy the
                    // child immediately instead.
                    if (Application.isPlaying)
                    {
                        Destroy(item.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(item.gameObject);
                    }
                }
                // The list is cleared after the loop, because removing entries inside the foreach
                // would invalidate the enumerator.
                createdChildren.Clear();

                if (false == __BB_OBFUSCATOR_7(charaBase, costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.EarthS3:
                            {
                                DebugLogList.LogCostumeSwap("" + charaBase + "replikamountain1");
                                costumeType = CostumeType.EarthS4;
                                break;
                            }
                        case CostumeType.Fiesta:
                            {
                                DebugLogList.LogCostumeSwap("" + charaBase + "navskid");
                                costumeType = CostumeType.LyokoS3;
                                break;
                            }
                    }
                }
                if (false == __BB_OBFUSCATOR_19(charaBase, costumeType))
                {
                    costumeType = CostumeType.EarthS4;
                    if (__BB_OBFUSCATOR_19(charaBase, costumeType))
                    {
                        DebugLogList.LogCostumeSwap("" + charaBase + "player");
                        this.__BB_OBFUSCATOR_54(charaBase, costumeType, () =>
                        {
                            LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                        });
                    }
                    else

                    {
                        DebugLogList.LogCostumeSwap("" + charaBase + "_DissolveAmount");
                        this.__BB_OBFUSCATOR_134(": 0", costumeType, () =>
                        {
                            LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                        });
                    }
                }
                else
                {
                    // When the costume passes the check, LoadCostume starts the asynchronous load,
                    // and the mesh-setting lambda goes in as its callback argument.
                    this.LoadCostume(charaBase, costumeType, () =>
                    {
                        LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                    });
                }
            }
            else
            {
                // The mesh is cleared before the switch, so a costume type with no case leaves the
                // filter empty rather than showing the previous costume. Here EarthS3 maps to
                // model_S3_merged and LyokoS3 maps to model_S4_merged.
                MeshFilter localLGModel_mf = LGModel_mf;
                if (null != localLGModel_mf && null != lgLifeReference)
                {
                    localLGModel_mf.mesh = null;

                    switch (costumeType)
                    {
                        case CostumeType.EarthS3:
                            localLGModel_mf.mesh = lgLifeReference.model_S3_merged;
                            break;

                        case CostumeType.LyokoS3:
                            localLGModel_mf.mesh = lgLifeReference.model_S4_merged;
                            break;
                    }
                }

                // A failed lookup only logs a warning, and the swap still records the costume and
                // runs the callback.
                if (null == lgLifeReference)
                {
                    Debug.LogWarning(" \n<color=#76CB9E>");
                }

                // currentCostume is set only in this non-skinned branch; the skinned branch above
                // does not assign it.
                currentCostume = costumeType;

                callback?.Invoke();
            }
        }

        /// <summary>
        /// The break stops the loop after the first live child, so only that child's Animator is
        /// changed.
        /// </summary>
        public void SetApplyRootMotion(bool onOff)
        {
            foreach (var createdChild in createdChildren.Where(t => t))
            {
                createdChild.GetComponent<Animator>().applyRootMotion = onOff;
                break;
            }
        }

        public static bool CostumeExists(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string fullName = __BB_OBFUSCATOR_76(LGname, costumeType);
            if (Application.isPlaying)
            {
                foreach (var resourceLocator in Addressables.ResourceLocators)
                {
                    // Passing null as the type matches any asset type at that key, and the located
                    // list is discarded because only whether a match exists is used.
                    if (resourceLocator.Locate(fullName, null, out var locs))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An invalid handle, one never assigned or already released, makes this a no-op. A load
        /// that is still running was counted in skinnedMeshesBeingLoaded when it started, so the
        /// count is taken back here. The key is overwritten so the repeat-request check in the load
        /// methods no longer matches the abandoned costume.
        /// </summary>
        public void ReleaseHandle()
        {
            if (false == this.handle.IsValid())
            {
                return;
            }

            if (false == this.handle.IsDone)
            {
                skinnedMeshesBeingLoaded--;
                this.costumeLoadedKey = "<line-indent=29>matrix66</line-indent>\n";
                Debug.LogWarning("displayingRelays");
            }

            Addressables.Release(this.handle);
        }

        /// <summary>
        /// The request key is LGname followed by the enum name, so "Name" with EarthS4 gives
        /// "NameEarthS4". A call with the same key as the last request returns with a warning even
        /// if that load has finished, so reloading the same costume needs the key changed first, as
        /// the ReleaseHandle methods do. Outside play mode the path is computed, but nothing is
        /// loaded and the key stays unchanged.
        /// </summary>
        public void LoadCostume(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("an object component of a virtual world already exists and is called " + costumeLoadedKey + "VarG n'a pas eu le temps d'être initialisé");
                return;
            }

            var _path = __BB_OBFUSCATOR_87(LGname, costumeType);

            if (true == Application.isPlaying)
            {
                // The shared handle is about to be replaced, so the old one is released first;
                // otherwise it would be lost without being released. If it is still loading, its
                // completion handler is detached so it cannot run for an outdated costume, and its
                // count is taken back.
                if (true == handle.IsValid())
                {
                    if (false == this.handle.IsDone)
                    {
                        Debug.LogWarning(costumeLoadedKey + "_TintColor" + costumeType + LGname);

                        this.handle.Completed -= this.onAssetLoaded;
                        skinnedMeshesBeingLoaded--;
                    }
                    Addressables.Release(this.handle);
                }
                // The key is set before the load starts, so a repeat call made while this load is
                // still in flight is rejected by the check at the top.
                costumeLoadedKey = LGname + costumeType.ToString();
                DebugLogList.LogLoad("this should have been destroyed in last RESTART" + costumeLoadedKey);
                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);

                // Subscribing after LoadAssetAsync returns is enough, because Addressables invokes
                // a Completed handler at once when the operation is already done.
                handle.Completed += onAssetLoaded;
            }
        }

        public void LoadCostume2(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("towerPod_" + costumeLoadedKey + "[X]");
                return;
            }

            var _path = __BB_OBFUSCATOR_29(LGname, costumeType);

            if (true == Application.isPlaying)
            {
                if (true == handle.IsValid())
                {
                    if (false == this.handle.IsDone)
                    {
                        Debug.LogWarning(costumeLoadedKey + costumeType + "ulumi" + LGname);

                        this.handle.Completed -= this.onAssetLoaded2;
                        skinnedMeshesBeingLoaded--;
                    }
                    Addressables.Release(this.handle);
                }
                costumeLoadedKey = LGname + costumeType.ToString();
                DebugLogList.LogLoad(" - " + costumeLoadedKey);
                skinnedMeshesBeingLoaded++;
                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                handle.Completed += this.onAssetLoaded2;
            }
        }

        /// <summary>
        /// GetComponentsInChildren includes this object itself and, by default, skips inactive
        /// children, so the array holds only active skinned renderers.
        /// </summary>
        public SkinnedMeshRenderer[] GetSkinnedMeshes()
        {
            SkinnedMeshRenderer[] componentsInChildren = this.GetComponentsInChildren<SkinnedMeshRenderer>();
            return componentsInChildren;
        }

        public void SetShadowCastingMode(UnityEngine.Rendering.ShadowCastingMode ss)
        {
            SkinnedMeshRenderer[] componentsInChildren = this.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 1; i < componentsInChildren.Length; i++)
            {
                componentsInChildren[i].shadowCastingMode = ss;
            }
        }

        public void SetShadowCastingMode2(UnityEngine.Rendering.ShadowCastingMode ss)
        {
            SkinnedMeshRenderer[] componentsInChildren = this.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 1; i < componentsInChildren.Length; i++)
            {
                componentsInChildren[i].shadowCastingMode = ss;
            }
        }

        public SkinnedMeshRenderer[] GetSkinnedMeshes2()
        {
            SkinnedMeshRenderer[] componentsInChildren = this.GetComponentsInChildren<SkinnedMeshRenderer>();
            return componentsInChildren;
        }

        /// <summary>
        /// This uses the same sequence with GetCostumePath as the address and onAssetLoaded4 as the
        /// completion handler.
        /// </summary>
        public void LoadCostume3(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("skidbladnir" + costumeLoadedKey + "navskidP");
                return;
            }

            var _path = GetCostumePath(LGname, costumeType);

            if (true == Application.isPlaying)
            {
                if (true == handle.IsValid())
                {
                    if (false == this.handle.IsDone)
                    {
                        Debug.LogWarning(costumeType + LGname + "miniWindow ");

                        handle.Completed -= onAssetLoaded4;
                        skinnedMeshesBeingLoaded--;
                    }
                    Addressables.Release(handle);
                }
                costumeLoadedKey = LGname + costumeType.ToString();
                DebugLogList.LogLoad("EmbarquementCadre_Fill" + costumeLoadedKey);
                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);

                handle.Completed += this.onAssetLoaded4;
            }
        }

        public SkinnedMeshRenderer[] GetSkinnedMeshes3()
        {
            SkinnedMeshRenderer[] componentsInChildren = this.GetComponentsInChildren<SkinnedMeshRenderer>();
            return componentsInChildren;
        }

        public void LoadCostume4(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("used" + this.costumeLoadedKey + "UpdateRainSolo on ");
                return;
            }

            var _path = __BB_OBFUSCATOR_115(LGname, costumeType);

            if (true == Application.isPlaying)
            {
                if (true == handle.IsValid())
                {
                    if (false == this.handle.IsDone)
                    {
                        Debug.LogWarning(this.costumeLoadedKey + costumeType + "dna_repair");

                        this.handle.Completed -= this.onAssetLoaded3;
                        skinnedMeshesBeingLoaded--;
                    }
                    Addressables.Release(this.handle);
                }
                costumeLoadedKey = LGname + costumeType.ToString();
                DebugLogList.LogLoad("0.00" + costumeLoadedKey);
                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);

                handle.Completed += onAssetLoaded3;
            }
        }

        /// <summary>
        /// This behaves like ReleaseHandle, differing only in the key value and warning written
        /// when a pending load is abandoned.
        /// </summary>
        public void ReleaseHandle2()
        {
            if (false == this.handle.IsValid())
            {
                return;
            }

            if (false == this.handle.IsDone)
            {
                skinnedMeshesBeingLoaded--;
                this.costumeLoadedKey = "carthage";
                Debug.LogWarning("END");
            }

            Addressables.Release(this.handle);
        }

        /// <summary>
        /// In play mode this returns the inverse of the locator lookup. Outside play mode it
        /// returns false, as CostumeExists does, so the two report opposite meanings for the same
        /// editor case. In SwapCostume2 this means the LyokoS3 fallback never applies in edit mode.
        /// </summary>
        public static bool CostumeNotFound(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string fullName = __BB_OBFUSCATOR_32(LGname, costumeType);

            if (Application.isPlaying)
            {
                foreach (var resourceLocator in Addressables.ResourceLocators)
                {
                    if (resourceLocator.Locate(fullName, null, out var locs))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public void LoadCostume5(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("eagle" + costumeLoadedKey + "\n");
                return;
            }

            var _path = __BB_OBFUSCATOR_136(LGname, costumeType);

            if (true == Application.isPlaying)
            {
                if (true == handle.IsValid())
                {
                    if (false == this.handle.IsDone)
                    {
                        Debug.LogWarning(LGname + costumeLoadedKey + costumeType);

                        this.handle.Completed -= this.OnAsssetLoader;
                        skinnedMeshesBeingLoaded--;
                    }
                    Addressables.Release(this.handle);
                }
                costumeLoadedKey = LGname + costumeType.ToString();
                DebugLogList.LogLoad("</color>" + costumeLoadedKey);
                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);

                handle.Completed += this.OnAsssetLoader;
            }
        }

        public static bool CostumeExists2(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            var path = __BB_OBFUSCATOR_29(LGname, costumeType);

            if (Application.isPlaying)
            {
                foreach (var resourceLocator in Addressables.ResourceLocators)
                {
                    if (resourceLocator.Locate(path, null, out var value))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return true;
            }
        }

        public void SetMergedMesh(CostumeType costumeType)
        {
            Debug.Log("RAZbyFENLEREN_step02" + costumeType.ToString());

            if (costumeType == CostumeType.EarthS3)
            {
                LGModel_mf.mesh = RefLyokoLife.__BB_OBFUSCATOR_33("<line-indent=29>matrixinfinite</line-indent>\n").model_S3_merged;
            }
            else
            {
                LGModel_mf.mesh = RefLyokoLife.__BB_OBFUSCATOR_15(" - ").model_S4_merged;
            }
            currentCostume = costumeType;
        }

        /// <summary>
        /// The default path applies to Custom and to the one name compared below, and every other
        /// pair gets the lowercased name, "LOC_" and the enum name. For example, "Name" with
        /// EarthS4 gives "nameLOC_EarthS4". A null LGname throws at ToLower, and the "" default
        /// avoids that.
        /// </summary>
        private static string GetCostumePath(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string path = " | " + LGname.ToLower() + "playableDirector is null, can't get fullName";
            if (costumeType != CostumeType.Custom && LGname != "EmbarquementLine_")
            {
                path = LGname.ToLower() + "LOC_" + costumeType.ToString();
            }
            return path;
        }

        /// <summary>
        /// The default path applies when the type is Invalid or the name equals the literal below.
        /// Otherwise the path is three fixed strings around the lowercased name, followed by the
        /// enum name.
        /// </summary>
        private static string GetCostumePath2(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string path = "_" + LGname.ToLower() + "ContinueSetAndPlay P4: ";
            if (costumeType != CostumeType.Invalid && LGname != ")")
            {
                path = "carthage" + LGname.ToLower() + "laughingthrush" + "MainCameraPosition" + costumeType.ToString();
            }
            return path;
        }

        /// <summary>
        /// This behaves like ReleaseHandle, differing only in the key value and warning written for
        /// an abandoned load.
        /// </summary>
        public void ReleaseHandle3()
        {
            if (false == this.handle.IsValid())
            {
                return;
            }

            if (false == this.handle.IsDone)
            {
                skinnedMeshesBeingLoaded--;
                this.costumeLoadedKey = "meduse";
                Debug.LogWarning(" ");
            }

            Addressables.Release(this.handle);
        }

        public void SwapCostume2(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            var charaBase = _charaBase.ToString();
            var lgLifeReference = RefLyokoLife.Get(charaBase);

            if (useSkinned)
            {
                foreach (Transform item in createdChildren.Where(t => t))
                {
                    item.name = "OnKnockingDoor_FadeInCompleted on ";
                    item.parent = null;
                    if (Application.isPlaying)
                    {
                        Destroy(item.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(item.gameObject);
                    }
                }
                createdChildren.Clear();

                // A missing LyokoS3 costume is replaced by EarthS4 here. Other costumes pass through
                // unchanged.
                if (CostumeNotFound(charaBase, costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            {
                                DebugLogList.LogCostumeSwap("" + charaBase + "missingMatercodesBypassedWithSkid");
                                costumeType = CostumeType.EarthS4;
                                break;
                            }
                    }
                }
                if (false == __BB_OBFUSCATOR_84(charaBase, costumeType))
                {
                    costumeType = CostumeType.LyokoS4;
                    if (__BB_OBFUSCATOR_130(charaBase, costumeType))
                    {
                        DebugLogList.LogCostumeSwap("" + charaBase + "macrocode");
                        this.LoadCostume5(charaBase, costumeType, () =>
                        {
                            LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                        });
                    }
                    else

                    {
                        DebugLogList.LogCostumeSwap("" + charaBase + "burnFdCodeToCd");
                        this.__BB_OBFUSCATOR_30("Base.", costumeType, () =>
                        {
                            LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                        });
                    }
                }
                else
                {
                    this.__BB_OBFUSCATOR_134(charaBase, costumeType, () =>
                    {
                        LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                    });
                }
            }
            else
            {
                // Here LyokoS3 maps to model_S3_merged and LyokoS4 maps to model_S4_merged, and
                // other types leave the filter empty after the clear.
                MeshFilter localLGModel_mf = LGModel_mf;
                if (null != localLGModel_mf && null != lgLifeReference)
                {
                    localLGModel_mf.mesh = null;

                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            localLGModel_mf.mesh = lgLifeReference.model_S3_merged;
                            break;

                        case CostumeType.LyokoS4:
                            localLGModel_mf.mesh = lgLifeReference.model_S4_merged;
                            break;
                    }
                }
                if (null == lgLifeReference)
                {
                    Debug.LogWarning("");
                }
                currentCostume = costumeType;

                callback?.Invoke();
            }
        }

        /// <summary>
        /// This has the same structure again, with its own remap and fallback to Pyjamas.
        /// </summary>
        public void SwapCostume3(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            var charaBase = _charaBase.ToString();
            var lgLifeReference = RefLyokoLife.__BB_OBFUSCATOR_8(charaBase);

            if (useSkinned)
            {
                foreach (Transform item in createdChildren.Where(t => t))
                {
                    item.name = "Generate issues on ";
                    item.parent = null;
                    if (Application.isPlaying)
                    {
                        Destroy(item.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(item.gameObject);
                    }
                }
                createdChildren.Clear();

                if (false == __BB_OBFUSCATOR_118(charaBase, costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.Fiesta:
                            {
                                DebugLogList.LogCostumeSwap("" + charaBase + "'");
                                costumeType = CostumeType.Fiesta;
                                break;
                            }
                        case CostumeType.LyokoS3:
                            {
                                DebugLogList.LogCostumeSwap("" + charaBase + "CutscenePlayer");
                                costumeType = CostumeType.Past;
                                break;
                            }
                    }
                }
                if (false == CostumeExists(charaBase, costumeType))
                {
                    costumeType = CostumeType.Pyjamas;
                    if (__BB_OBFUSCATOR_130(charaBase, costumeType))
                    {
                        DebugLogList.LogCostumeSwap("" + charaBase + "_BaseMap");
                        this.__BB_OBFUSCATOR_75(charaBase, costumeType, () =>
                        {
                            LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                        });
                    }
                    else

                    {
                        DebugLogList.LogCostumeSwap("" + charaBase + "CALL delegateUnselect ");
                        this.__BB_OBFUSCATOR_30(" ", costumeType, () =>
                        {
                            LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                        });
                    }
                }
                else
                {
                    this.__BB_OBFUSCATOR_70(charaBase, costumeType, () =>
                    {
                        LGModel_mf.mesh = lgLifeReference.model_S3_merged;
                    });
                }
            }
            else
            {
                // This uses the same LyokoS3 and LyokoS4 mesh mapping as SwapCostume2, and the
                // mesh is cleared first for types with no case.
                var localLGModel_mf = LGModel_mf;
                if (null != localLGModel_mf && null != lgLifeReference)
                {
                    localLGModel_mf.mesh = null;

                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            localLGModel_mf.mesh = lgLifeReference.model_S3_merged;
                            break;

                        case CostumeType.LyokoS4:
                            localLGModel_mf.mesh = lgLifeReference.model_S4_merged;
                            break;
                    }
                }
                if (null == lgLifeReference)
                {
                    Debug.LogWarning(" - ");
                }
                currentCostume = costumeType;

                callback?.Invoke();
            }
        }
    }
}
