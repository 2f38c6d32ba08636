using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
#if UNITY_EDITOR
using UnityEditor;
using UnityEngine.AddressableAssets.Settings;
using UnityEditor.Build;
#endif

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        public void DefineCostume(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {

            RefLyokoLife refLyokoLife = RefLyokoLife.GetAppearPointGeneric(_charaBase.ToString());

            if(useSkinned)
            {

                foreach(Transform transform in createdChildren.Where(x => x != null))
                {
                    transform.name = "adnFrontiere";
                    transform.parent = null;

                    if(Application.isPlaying) {  Destroy(transform.gameObject); }
                    else { DestroyImmediate(transform.gameObject); }
                   
                }

                createdChildren.Clear();
                
                if(! DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.Sports: DebugLogList.LogCostumeSwap(_charaBase.ToString() + z.tbemsDKpZVtlsGp1()); costumeType = CostumeType.LyokoS3; break; 
                        case CostumeType.Future: DebugLogList.LogCostumeSwap(_charaBase.ToString() + "jeremie"); costumeType = CostumeType.Past; break;
                    }
                }
                
                if (! DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType))
                {
                    costumeType = CostumeType.Pyjamas;

                    if(DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType))
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "");
                        LoadSkinnedMeshPrefab(_charaBase.ToString(), costumeType, () => { currentCostume = costumeType; callback?.Invoke(); });
                        return;
                    }

                    DebugLogList.LogCostumeSwap(_charaBase.ToString() + "*");
                    LoadSkinnedMeshPrefab("[X]", costumeType, () => { currentCostume = costumeType; callback?.Invoke(); });
                    return;
                }

                LoadSkinnedMeshPrefab(_charaBase.ToString(), costumeType, () => { currentCostume = costumeType; callback?.Invoke(); });
                return;
            }



            MeshFilter LGmf = LGModel_mf;

            if (LGmf != null && refLyokoLife != null)
            {
                LGmf.mesh = null;

                switch (costumeType)
                {
                    case CostumeType.LyokoS4: LGmf.mesh = refLyokoLife.model_S4_merged; break;
                    case CostumeType.LyokoS3: LGmf.mesh = refLyokoLife.model_S3_merged; break;
                }
            }


            if(refLyokoLife == null) { Debug.LogWarning("<color=white>input confirmed</color>");  }

            currentCostume = costumeType;
            callback?.Invoke();
        }


        public void ClearLikeDomainReload()
        {
            if(handle.IsValid())
            {
                if(!handle.IsDone)
                {
                    skinnedMeshesBeingLoaded--;
                    costumeLoadedKey = "_ColorCurrentFresnel";

                    Debug.LogWarning("beforeSceneLoad - ClearLikeDomainReload");
                }

                Addressables.Release(handle);
            }
        }

        public static bool DoesSkinnedMeshPrefabExist(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string intuitiveKeyString = GetKeyString(LGname, costumeType);

            if (Application.isPlaying)
            {
                foreach (UnityEngine.AddressableAssets.ResourceLocators.IResourceLocator locator in Addressables.ResourceLocators)
                {
                    if (locator.Locate(intuitiveKeyString, null, out IList<UnityEngine.ResourceManagement.ResourceLocations.IResourceLocation> locs))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                if (Application.isEditor)
                {
                #if UNITY_EDITOR
                    if (AddressableAssetSettingsDefaultObject.Settings && AddressableAssetSettingsDefaultObject.Settings.profileSettings.GetProfileName(AddressableAssetSettingsDefaultObject.Settings.activeProfileId) == "Localhost")
                    {
                        if (EditorBuildSettings.TryGetConfigObject("com.unity.addressableassets", out AddressableAssetSettings settingsLocal))
                        {
                            if (!settingsLocal.groups.Exists((g) => g.ReadOnly && g.entries.Count > 0))
                            {
                                Debug.LogError("Editor playmode is using localhost asset creation and may not function without starting the Addressable AssetBundle Builder.");
                                return false;
                            }

                            return true;
                        }
                        return false;
                    }
                #endif
                }

                return false;
            }
        }


        public void ActivateAnimator(bool onOff)
        {
            foreach(Transform transform in createdChildren.Where(x => x != null))
            {
                transform.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        public SkinnedMeshRenderer[] GetSkinnedMeshRenderers()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public void SetShadowCastingMode(ShadowCastingMode ss)
        {
            SkinnedMeshRenderer[] skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < skinnedMeshRenderers.Length; i++)
            {
                skinnedMeshRenderers[i].shadowCastingMode = ss;
            }
        }


        public void LoadSkinnedMeshPrefab(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("costumeLoadedKey " + costumeLoadedKey +
                 " already loading. new loading discarded");
                return;
            }

            string _path = GetKeyString(LGname, costumeType);

            if(Application.isPlaying)
            {
                if(handle.IsValid())
                {
                    if(!handle.IsDone)
                    {
                        Debug.LogWarning("interrupting costume loading '" +
                            costumeLoadedKey
                            + "' by : " + LGname + costumeType.ToString());
                        handle.Completed -= OnCostumeAssetLoaded;
                        skinnedMeshesBeingLoaded--;
                    }

                    Addressables.Release(handle);
                }

                costumeLoadedKey = LGname + costumeType.ToString();

                DebugLogList.LogLoad("costume loading " +  costumeLoadedKey);
                skinnedMeshesBeingLoaded++;
                handle = Addressables.LoadAssetAsync<GameObject>(_path);
                handle.Completed += OnCostumeAssetLoaded;
            }
            else
            {
            #if UNITY_EDITOR
                GameObject asset = (GameObject)AssetDatabase.LoadAssetAtPath(_path, typeof(GameObject));
                if(asset) SpawnSkinnedMesh(asset, callback);
            #endif
            }
        }
    }
}
