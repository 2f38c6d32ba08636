/*
 * Swaps a character's displayed 3D model between costumes. With useSkinned off, it assigns a
 * merged static mesh from the character's RefLyokoLife entry to LGModel_mf. With it on, it
 * destroys the previously created skinned children and loads a skinned prefab asynchronously
 * through Addressables. The Swap-style entry points clear createdChildren, remap the requested
 * costume when the character is not yet loaded or its prefab is missing, then hand off to a
 * loader; each loader builds an asset key, drops the previous handle, records costumeLoadedKey and
 * starts LoadAssetAsync, whose completion goes to OnCharacterModelLoaded with the name, costume,
 * key and caller's callback. Each instance keeps a single handle, while skinnedMeshesBeingLoaded
 * is static and shared by all instances.
 */
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using System.Linq;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// Chooses the branch in Swap, SetSkinnedModel and SetCostumeModel: false assigns a static
        /// merged mesh synchronously, true goes through the Addressables loaders.
        /// </summary>
        public bool useSkinned = false;
        public MeshFilter LGModel_mf;
        public MeshRenderer LGModel_mr;
        public GameObject LGModel_skinnedContainer;

        public GameObject spawnedModel;
        /// <summary>
        /// Written by the static-mesh branches and SetMaterCodeModel with the costume value they
        /// were given, even when that costume had no matching mesh.
        /// </summary>
        public CostumeType currentCostume;

        /// <summary>
        /// The one Addressables load this instance tracks; every loader releases the previous one
        /// before replacing it, so at most one handle per instance is held.
        /// </summary>
        private AsyncOperationHandle<GameObject> handle;
        /// <summary>
        /// Kept so a later load can unsubscribe exactly the delegate it added to handle.Completed;
        /// a new lambda would not match.
        /// </summary>
        private System.Action<AsyncOperationHandle<GameObject>> handleCompletedAction;
        /// <summary>
        /// Static, so it counts loads in flight across every LG_3dSwap instance: raised when a
        /// loader starts a load, lowered when an unfinished load is abandoned.
        /// </summary>
        public static int skinnedMeshesBeingLoaded;

        public GameObject loadingMesh;

        /// <summary>
        /// Always reads the "aelita" entry whatever character owns this component. LyokoS3 picks
        /// the merged S3 mesh and every other value falls through to the merged S4 mesh. Unlike
        /// Swap, it ignores useSkinned.
        /// </summary>
        public void SetMaterCodeModel(CostumeType costumeType)
        {
            Debug.Log("SetMaterCodeModel - costume: " + costumeType);

            // Matériaux s3
            if (costumeType == CostumeType.LyokoS3)
            {
                LGModel_mf.mesh = RefLyokoLife.Get("aelita").model_S3_merged;
            }


            // Matériaux s4
            else
            {
                LGModel_mf.mesh = RefLyokoLife.Get("aelita").model_S4_merged;
            }

            // Stores the requested value, not the mesh used: EarthS3, for example, records EarthS3
            // while model_S4_merged is shown.
            currentCostume = costumeType;
        }
        /// <summary>
        /// With useSkinned off, this finishes synchronously and invokes callback before returning.
        /// With it on, callback is handed to the loader chain, and a loader that drops the request
        /// or runs outside play mode never invokes it.
        /// </summary>
        public void Swap(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            // The lookup uses the enum's name; its result is read only by the static-mesh branch,
            // which handles null.
            RefLyokoLife reflife = RefLyokoLife.Find(_charaBase.ToString());

            if (useSkinned)
            {
                // destroy les animator enfanté qui sont du skinnedmesh qu'on a créé. Faudrait plutôt le destroy le skinned en question directement
                // Le rootmotion se met aussi comme ça apparemment
                foreach (Transform child in createdChildren.Where(x => x != null))
                {
                    // Renaming and unparenting take effect at once, while Destroy only removes the
                    // object at the end of the frame, so a search by name or through this
                    // hierarchy later in the same frame misses the old model.
                    child.name = "stop";
                    child.parent = null; // dirty fix au cas où destroy pas à temps, au moins sera pas possible à get

                    // Destroy is only allowed in play mode; in edit mode DestroyImmediate is
                    // needed to remove the object right away.
                    if (Application.isPlaying)
                    {
                        Destroy(child.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(child.gameObject);
                    }
                }
                // Cleared after the loop, not inside it, because changing the list while Where
                // enumerates it would throw. The null filter skips entries already destroyed,
                // since Unity compares destroyed objects equal to null.
                createdChildren.Clear();


                // Cas swap de départ
                if (!IsCostumeLoaded(_charaBase.ToString(), costumeType))
                {
                    // Only for a character IsCostumeLoaded reports as not loaded: Pyjamas
                    // continues as EarthS4, Past as LyokoS4, and every other costume is kept.
                    switch (costumeType)
                    {
                        case CostumeType.Pyjamas:// on passe du lyoko au virtuel
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + ">>destruction territoire terminée ");
                            costumeType = CostumeType.EarthS4;
                            break;

                        case CostumeType.Past: //on passe du virtuel au lyoko 
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + "KneelingToOpenHatch");
                            costumeType = CostumeType.LyokoS4;
                            break;
                    }
                }

                // Check l'existence du nouveau prefab à load
                if (CheckPrefabExists(_charaBase.ToString(), costumeType) == false)
                {
                    // si swap s3, on passe en s4
                    costumeType = CostumeType.LyokoS4;

                    // si ReferenceManager:00 dans hierarchy, on load le squid
                    if (HasReferenceManagerInHierarchy(_charaBase.ToString(), costumeType))
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "bleu");
                        // The lambda makes a null callback harmless: the loader always gets a
                        // delegate, and it calls through only when one was supplied.
                        ReferenceManagerSwap(_charaBase.ToString(), costumeType, () =>
                        {
                            callback?.Invoke();
                        });
                    }
                    else // onload juste le costume de menu
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "load started: MenuScene");
                        // A single space is passed as the name, not the character's name, so the
                        // key built from it does not depend on the character.
                        LoadMenuCostume(" ", costumeType, () =>
                        {
                            callback?.Invoke();
                        });
                    }
                }
                else // sinon on va lancer le swap classique
                {
                    // Reached when the prefab exists; PrefabSwap gets the costume after any
                    // remapping done above.
                    PrefabSwap(_charaBase.ToString(), costumeType, () =>
                    {
                        callback?.Invoke();
                    });
                }
            }
            else
            {
                var meshFilter = LGModel_mf;
                // The mesh is cleared first, so any costume other than LyokoS3 or LyokoS4, e.g.
                // EarthS4, leaves the filter empty. A null LGModel_mf or null reflife skips the
                // block and keeps the previous mesh.
                if (meshFilter != null && reflife != null)
                {

                    meshFilter.mesh = null;
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            meshFilter.mesh = reflife.model_S3_merged;
                            break;

                        case CostumeType.LyokoS4:
                            meshFilter.mesh = reflife.model_S4_merged;
                            break;
                    }
                }
                // Only a warning: the costume is still recorded and the callback still invoked.
                if (reflife == null)
                {
                    Debug.LogWarning("nutcracker");

                }

                // In Swap, only this branch assigns currentCostume.
                currentCostume = costumeType;
                callback?.Invoke();
            }
        }

        /// <summary>
        /// Each call builds a new array of SkinnedMeshRenderers on this GameObject and its active
        /// descendants; inactive ones are left out. The four methods below return the same result.
        /// </summary>
        public SkinnedMeshRenderer[] ReturnSkinnedForVfx()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public SkinnedMeshRenderer[] GetSkinnedRenderers()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public SkinnedMeshRenderer[] GetSkinnedMeshRenderers()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public SkinnedMeshRenderer[] GetSkinnedMeshes()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public SkinnedMeshRenderer[] FindSkinnedMeshRenderers()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        // SQUID >>
        public void PrefabSwap(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            // The key is a plain concatenation, e.g. "aelita" and LyokoS4 give "aelitaLyokoS4". A
            // match with the last request returns at once without loading or invoking callback.
            if (costumeLoadedKey == LGname + costumeType)
            {
                Debug.LogWarning("COMMAND NOT FOUND " + costumeLoadedKey + "DisplayActionContainer");
                return;
            }

            // The key is computed in edit mode too, but outside play mode nothing else happens: no
            // load, no key update and no callback.
            var _path = SkinnedPrefabSwap(LGname, costumeType);

            // Start process to load appropriate model
            if (Application.isPlaying)// not edit mode
            {
                // If the previous load is unfinished, its handler is detached so the superseded
                // model never reaches OnCharacterModelLoaded, and the shared counter gives back
                // the increment made when that load started.
                if (handle.IsValid())
                {
                    if (!handle.IsDone)
                    {
                        Debug.LogWarning(costumeLoadedKey + "ON CLICK " + "spinebill" + LGname + costumeType);
                        handle.Completed -= handleCompletedAction;
                        skinnedMeshesBeingLoaded--;
                    }

                    // Released whether finished or not, before the new load replaces handle.
                    Addressables.Release(handle);//is this paradoxal with the next issue?

                }

                // Set when the load starts, not when it ends, so a repeat request during the load
                // is dropped by the check at the top.
                costumeLoadedKey = LGname + costumeType;

                DebugLogList.LogLoad( " sur un replika, passe en xanatifié car il n'y avait plus de skid" + costumeLoadedKey);

                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                // The lambda captures this request's name, costume, key and callback, so a late
                // completion still reports the values it was started with.
                handleCompletedAction = op => OnCharacterModelLoaded(op, LGname, costumeType, _path, callback);
                handle.Completed += handleCompletedAction;
            }
        }
        /// <summary>
        /// Same sequence as PrefabSwap; only the key differs, taken from SkinnedDataRefManager.
        /// Swap calls it when the prefab is missing and a reference manager is found.
        /// </summary>
        public void ReferenceManagerSwap(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType)
            {
                Debug.LogWarning("indispo" + costumeLoadedKey + "");
                return;
            }

            var _path = SkinnedDataRefManager(LGname, costumeType);

            // Start process to load appropriate model
            if (Application.isPlaying)
            {
                if (handle.IsValid())
                {
                    if (!handle.IsDone)
                    {
                        Debug.LogWarning(costumeLoadedKey + LGname + "_5_place" + costumeType);

                        handle.Completed -= handleCompletedAction;
                        skinnedMeshesBeingLoaded--;
                    }

                    Addressables.Release(handle);//is this paradoxal with the next issue?

                }

                costumeLoadedKey = LGname + costumeType;

                DebugLogList.LogLoad("ascenseur" + costumeLoadedKey);

                skinnedMeshesBeingLoaded++;
                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                handleCompletedAction = op => OnCharacterModelLoaded(op, LGname, costumeType, _path, callback);
                handle.Completed += handleCompletedAction;
            }
        }

        /// <summary>
        /// Same sequence again, with the key from SkinnedCharaMesh; SetCostumeModel calls it with
        /// Future when a reference manager is found.
        /// </summary>
        public void LoadCostume(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType)
            {
                Debug.LogWarning("logoTerritoireWait" + costumeLoadedKey + "meduse");
                return;
            }

            var _path = SkinnedCharaMesh(LGname, costumeType);

            // Start process to load appropriate model
            if (Application.isPlaying)
            {
                if (handle.IsValid())
                {
                    if (!handle.IsDone)
                    {
                        Debug.LogWarning(costumeType.ToString() + costumeLoadedKey + "tskidbladnir" + LGname);

                        handle.Completed -= handleCompletedAction;
                        skinnedMeshesBeingLoaded--;
                    }
                    Addressables.Release(handle);
                    
                }

                costumeLoadedKey = LGname + costumeType;

                DebugLogList.LogLoad("'" + costumeLoadedKey);

                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                handleCompletedAction = op => OnCharacterModelLoaded(op, LGname, costumeType, _path, callback);
                handle.Completed += handleCompletedAction;
            }
        } // << SQUID

        /// <summary>
        /// Same sequence, with the key built by GetKeyString below.
        /// </summary>
        public void RedPrefabSwap(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType)
            {
                Debug.LogWarning("unboost" + costumeLoadedKey + "looparound");
                return;
            }

            var _path = GetKeyString(LGname, costumeType);

            // Start process to load appropriate model
            if (Application.isPlaying)
            {
                if (handle.IsValid())
                {
                    if (!handle.IsDone)
                    {
                        Debug.LogWarning(costumeType.ToString() + LGname);

                        handle.Completed -= handleCompletedAction;
                        skinnedMeshesBeingLoaded--;
                    }

                    Addressables.Release(handle);//is this paradoxal with the next issue?

                }

                costumeLoadedKey = LGname + costumeType;

                DebugLogList.LogLoad("sector" + costumeLoadedKey);

                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                handleCompletedAction = op => OnCharacterModelLoaded(op, LGname, costumeType, _path, callback);
                handle.Completed += handleCompletedAction;
            }
        }

        /// <summary>
        /// Only the name is lowercased; the costume's enum name keeps its casing. "Aelita" with
        /// LyokoS4 gives ".../SkinnedMeshPrefabs/aelita_LyokoS4.prefab". Creature, or a name
        /// exactly "_template" (case-sensitive, checked before lowercasing), gives
        /// ".../aelita.prefab" with no suffix.
        /// </summary>
        private static string GetKeyString(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string _path = "Assets/AddressableAssets/SkinnedMeshPrefabs/" + LGname.ToLower() + ".prefab";

            if (costumeType != CostumeType.Creature && LGname != "_template")
            {
                _path = "Assets/AddressableAssets/SkinnedMeshPrefabs/" + LGname.ToLower() + "_" + costumeType + ".prefab";
            }

            return _path;
        }

        /// <summary>
        /// Wraps the lowercased name in fixed text. The form used unless the costume is Creature or
        /// the name is exactly "scInterface" leaves costumeType out, so all such costumes of one
        /// name give the same key.
        /// </summary>
        private static string GetPrefabKey(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string _path = "auk" + LGname.ToLower() + "meduse";

            if (costumeType != CostumeType.Creature && LGname != "scInterface")
            {
                _path = LGname.ToLower() + "MenuAudio DISPLAY" + "New Current Step: ";
            }

            return _path;
        }

        /// <summary>
        /// Same shape as GetPrefabKey, but the form used unless the costume is Creature or the name
        /// is exactly "adnFrontiere" places the costume's enum name right after the lowercased
        /// name.
        /// </summary>
        private static string GetGuidePrefabKey(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string _path = "LyokoGuidePrefab" + LGname.ToLower() + "list option scriptableObject not found";

            if (costumeType != CostumeType.Creature && LGname != "adnFrontiere")
            {
                _path = LGname.ToLower() + costumeType + "_splitBuildCode_part1" + "sbCharge_devirt";
            }

            return _path;
        }

        /// <summary>
        /// Same load sequence as PrefabSwap, with the key from SkinnedReferencePath.
        /// </summary>
        public void ReferenceManagerSwap2(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType)
            {
                Debug.LogWarning("-" + costumeLoadedKey + "factory");
                return;
            }

            var _path = SkinnedReferencePath(LGname, costumeType);

            // Start process to load appropriate model
            if (Application.isPlaying)
            {
                if (handle.IsValid())
                {
                    if (!handle.IsDone)
                    {
                        Debug.LogWarning(costumeLoadedKey + "allocate" + costumeType);
                        handle.Completed -= handleCompletedAction;
                        skinnedMeshesBeingLoaded--;
                    }

                    Addressables.Release(handle);//is this paradoxal with the next issue?

                }

                costumeLoadedKey = LGname + costumeType;

                DebugLogList.LogLoad("supersonar" + costumeLoadedKey);

                skinnedMeshesBeingLoaded++;

                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                handleCompletedAction = op => OnCharacterModelLoaded(op, LGname, costumeType, _path, callback);
                handle.Completed += handleCompletedAction;
            }
        }

        /// <summary>
        /// Releases the current handle. Only when the load had not finished does it lower the
        /// shared counter and overwrite costumeLoadedKey with fixed text, so a later request for
        /// the same name and costume is no longer dropped. After a finished load the key stays, and
        /// repeating that request is still skipped.
        /// </summary>
        public void ReleaseHandle()
        {
            if (handle.IsValid())
            {
                if (!handle.IsDone)
                {
                    skinnedMeshesBeingLoaded--;
                    costumeLoadedKey = "skid is in the right direction (";
                    Debug.LogWarning("é");
                }
                Addressables.Release(handle);
            }
        }

        // status
        public void SetShadowCastingMode(UnityEngine.Rendering.ShadowCastingMode ss)
        {
            // find only its child
            var smrs = GetComponentsInChildren<SkinnedMeshRenderer>();

            // Set shadow casting for all of them
            for (int i = 0; i < smrs.Length; i++)
            {
                // Only active renderers are found, so one enabled later keeps its own mode.
                // Renderers not created by a swap are included, and an empty array changes
                // nothing.
                smrs[i].shadowCastingMode = ss;
            }
        }

        /// <summary>
        /// Same effect as SetShadowCastingMode.
        /// </summary>
        public void SetSkinnedShadowCastingMode(UnityEngine.Rendering.ShadowCastingMode ss)
        {
            var smrs = GetComponentsInChildren<SkinnedMeshRenderer>();

            for (int i = 0; i < smrs.Length; i++)
            {
                smrs[i].shadowCastingMode = ss;
            }
        }

        /// <summary>
        /// Starts at index 1, skipping the first renderer GetComponentsInChildren returns (this
        /// GameObject's own one if it has one). With zero or one renderer nothing changes.
        /// </summary>
        public void SetShadowCastingModeSkipFirst(UnityEngine.Rendering.ShadowCastingMode ss)
        {
            var smrs = GetComponentsInChildren<SkinnedMeshRenderer>();

            for (int i = 1; i < smrs.Length; i++)
            {
                smrs[i].shadowCastingMode = ss;
            }
        }

        /// <summary>
        /// The return inside the loop means only the first non-null entry of createdChildren has
        /// applyRootMotion set; with none, nothing happens. That child needs an Animator. The five
        /// methods below do the same.
        /// </summary>
        public void SetRootMotion(bool onOff)
        {
            foreach (Transform child in createdChildren.Where(x => x != null))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        public void SetApplyRootMotion(bool onOff)
        {
            foreach (Transform child in createdChildren.Where(x => x != null))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        public void ApplyRootMotion(bool onOff)
        {
            foreach (Transform child in createdChildren.Where(x => x != null))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        public void EnableRootMotion(bool onOff)
        {
            foreach (Transform child in createdChildren.Where(x => x != null))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        public void ToggleRootMotion(bool onOff)
        {
            foreach (Transform child in createdChildren.Where(x => x != null))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        public void SetRootMotionActive(bool onOff)
        {
            foreach (Transform child in createdChildren.Where(x => x != null))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        /// <summary>
        /// Same structure as Swap with other helpers. It uses RefLyokoLife.Fetch, gates the remap
        /// on IsCharacterLoaded and checks PrefabExists. A missing prefab leads to
        /// SwapFromReference or LoadDefaultCostume; otherwise LoadMenuCostume gets the real
        /// character name.
        /// </summary>
        public void SetSkinnedModel(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            RefLyokoLife reflife = RefLyokoLife.Fetch(_charaBase.ToString());

            if (useSkinned)
            {
                // destroy les animator enfanté qui sont du skinnedmesh qu'on a créé. Faudrait plutôt le destroy le skinned en question directement
                // Le rootmotion se met aussi comme ça apparemment
                foreach (Transform child in createdChildren.Where(x => x != null))
                {
                    child.name = "SetupFirstAttack DayFragments ";
                    child.parent = null; // dirty fix au cas où destroy pas à temps, au moins sera pas possible à get

                    if (Application.isPlaying)
                    {
                        Destroy(child.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(child.gameObject);
                    }
                }
                createdChildren.Clear();


                // Cas swap de départ
                if (!IsCharacterLoaded(_charaBase.ToString(), costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.Pyjamas:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + "thanksName");
                            // Pyjamas is reassigned to itself, so for Pyjamas only the log line
                            // differs from leaving it alone; Future becomes LyokoS4.
                            costumeType = CostumeType.Pyjamas;
                            break;

                        case CostumeType.Future: //on passe du virtuel au lyoko
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + " ");
                            costumeType = CostumeType.LyokoS4;
                            break;
                    }
                }

                // Check l'existence du nouveau prefab à load
                if (PrefabExists(_charaBase.ToString(), costumeType) == false)
                {
                    // Forced to Sports before HasReferenceManager, so that check and both loaders
                    // see Sports.
                    costumeType = CostumeType.Sports;

                    if (HasReferenceManager(_charaBase.ToString(), costumeType))
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "mastercode");
                        SwapFromReference(_charaBase.ToString(), costumeType, () =>
                        {
                            callback?.Invoke();
                        });
                    }
                    else // onload juste le costume de menu
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "sheet '");
                        LoadDefaultCostume("none", costumeType, () =>
                        {
                            callback?.Invoke();
                        });
                    }
                }
                else // sinon on va lancer le swap classique
                {
                    LoadMenuCostume(_charaBase.ToString(), costumeType, () =>
                    {
                        callback?.Invoke();
                    });
                }
            }
            else
            {
                var meshFilter = LGModel_mf;
                // Same static-mesh rule as in Swap: only LyokoS3 and LyokoS4 leave a mesh, and the
                // costume is never remapped here.
                if (meshFilter != null && reflife != null)
                {

                    meshFilter.mesh = null;
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            meshFilter.mesh = reflife.model_S3_merged;
                            break;

                        case CostumeType.LyokoS4:
                            meshFilter.mesh = reflife.model_S4_merged;
                            break;
                    }
                }
                if (reflife == null)
                {
                    Debug.LogWarning("shrike-thrush");

                }

                currentCostume = costumeType;
                callback?.Invoke();
            }
        }

        /// <summary>
        /// Same structure again, with RefLyokoLife.Lookup. When HasLoadedCharacter is false, it
        /// sends LyokoS4 and EarthS3 to EarthS4; a missing prefab forces Future, then uses
        /// LoadCostume or LoadFallbackCostume; otherwise LoadCharacterCostume.
        /// </summary>
        public void SetCostumeModel(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            RefLyokoLife reflife = RefLyokoLife.Lookup(_charaBase.ToString());

            if (useSkinned)
            {
                foreach (Transform child in createdChildren.Where(x => x != null))
                {
                    // Renamed and unparented before destruction for the same reason as in Swap.
                    child.name = " | pupitre = ";
                    child.parent = null;

                    if (Application.isPlaying)
                    {
                        Destroy(child.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(child.gameObject);
                    }
                }
                createdChildren.Clear();

                if (!HasLoadedCharacter(_charaBase.ToString(), costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS4:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + "ReplikaFactorySwapDown");
                            costumeType = CostumeType.EarthS4;
                            break;

                        case CostumeType.EarthS3:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + "Execution cdtype ");
                            costumeType = CostumeType.EarthS4;
                            break;
                    }
                }

                if (DoesPrefabExist(_charaBase.ToString(), costumeType) == false)
                {
                    // Forced before ReferenceManagerInHierarchy, so the check and both loaders use
                    // Future.
                    costumeType = CostumeType.Future;

                    if (ReferenceManagerInHierarchy(_charaBase.ToString(), costumeType))
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "try to start on skid but skid not created");
                        // LoadCostume drops the request without invoking callback if this name
                        // with Future was the last one requested, and does nothing outside play
                        // mode.
                        LoadCostume(_charaBase.ToString(), costumeType, () =>
                        {
                            callback?.Invoke();
                        });
                    }
                    else
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "territoire");
                        LoadFallbackCostume("kill", costumeType, () =>
                        {
                            callback?.Invoke();
                        });
                    }
                }
                else
                {
                    LoadCharacterCostume(_charaBase.ToString(), costumeType, () =>
                    {
                        callback?.Invoke();
                    });
                }
            }
            else
            {
                var meshFilter = LGModel_mf;
                // The remapping above runs only when useSkinned is set, so here LyokoS4 still
                // selects model_S4_merged.
                if (meshFilter != null && reflife != null)
                {
                    meshFilter.mesh = null;
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            meshFilter.mesh = reflife.model_S3_merged;
                            break;

                        case CostumeType.LyokoS4:
                            meshFilter.mesh = reflife.model_S4_merged;
                            break;
                    }
                }
                if (reflife == null)
                {
                    Debug.LogWarning("Turn to HideFpsPointer locked");
                }

                // Recorded and the callback invoked even when reflife was null and the mesh was
                // left unchanged.
                currentCostume = costumeType;
                callback?.Invoke();
            }
        }
    }
}
