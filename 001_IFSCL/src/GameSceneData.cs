/*
 * A ScriptableObject asset of prefabs, materials, sprites, meshes and text assets, reached through
 * the static instance field. Task_LOAD fills instance from the Addressables key "GameSceneData_DB"
 * and only then runs its callback, so the static lookups, which read instance, belong after that
 * callback. Most lookups scan an array or list for the first asset whose name matches the given
 * string. GetReplika, the recast getters and the ResourcesLoadReplacement variants log an error on
 * a miss and return null; the sprite lookups return null silently. GetHS_ReposPerCharaData alone
 * still answers, with zero vectors, before loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;
using UnityEngine.Events;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Timeline;
using UnityEngine.U2D;

namespace IFSCL
{
    [CreateAssetMenu(fileName = "GameSceneData", menuName = "Evdevo/GameSceneData")]
    public class GameSceneData : ScriptableObject
    {
        /// <summary>
        /// Set only by Task_LOAD after a successful load; until then it is null, and every static
        /// getter except GetHS_ReposPerCharaData dereferences it directly.
        /// </summary>
        public static GameSceneData instance;

        public CarteGraph cgPrefabLoad;
        //Replica Elements
        public Material replika_LockedDoorMat , replika_UnlockedDoorMat , replika_lockedTerminalMat , replika_unlockedTerminalMat;
        public Sprite iconRedAnomaly , iconGreenPlus;
        public Material PdefaultSpriteMaterial , PadditiveSpriteMaterial ;
        public GameObject ObjectiveLinePrefab;
        // The option slider that ButtonSlider.CreateNew instantiates (field written from its caller, helper ui2).
        public IFSCL.UI.ButtonSlider sliderPrefab;
        public Sprite kankrelatBody ;
        public Mesh tour3D_noRoots;
        public Mesh tour3D_noRoots_DOUBLED;
        public Mesh tour3D_withRoots;
        public Mesh tour3D_withRoots_DOUBLED;
        public Material sectorDissolveMat;
        // The overlay material and colour RealPlayer.ReceiveBite fades on the player's model (helper realworld3).
        public Material playerBiteMaterial;
        public Color playerBiteColor;

        public List<Sprite> LgBodyList = new List<Sprite>();
        public List<Sprite> LgFaceList = new List<Sprite>();

        public List<Sprite> rkSpritesIcons = new List<Sprite>();
        public List<Sprite> rkSpritesMap = new List<Sprite>();
        public List<Sprite> rkSpritesPlan = new List<Sprite>();
        public GameObject hopperSpherePrefab;
        public GameObject guardianSpherePrefab;
        // Spawned by LightSyncFeedback.Spawn over a scan program's window (helper progA, from its caller).
        public GameObject lightSyncFeedbackPrefab;
        public Sprite comCardIcon_audio;
        public Sprite comCardIcon_alert;
        public Sprite comCardIcon_overwing;
        public Sprite comCardIcon_overbike;
        public Sprite comCardIcon_overboard;
        public Material allBookscoverMaterial;
        /// <summary>The icons of the books, named after the book they stand for (SetIconInBook picks one by name).</summary>
        public List<Sprite> bookIcons = new List<Sprite>();
        public SpriteAtlas menuIcons_atlas;
        public Mesh spawnMesh_sitting;
        public Mesh spawnMesh_still;
        public Mesh spawnMesh_kiwi;
        public Mesh spawnMesh_dalrenor;

        public TimelineAsset lightCutsceneTimeline;
        public Material greyMaterial;
        public RuntimeAnimatorController realGuideControllerHuman;
        public RuntimeAnimatorController realGuideControllerMonster;
        public Sprite[] blocMenuBase_sp = new Sprite[0];
        public GameObject elevatorLifeFormPrefab;
        public GameObject carteGraphCombat;
        public AssetReference dnaPortrait_sp;
        public Transform[] replikasElements;
        public Transform[] earthFactoriesElements;
        public TextAsset[] replikasRecasts;
        public TextAsset[] earthFactoryRecasts;
        public GameObject vmapSkidbladnir;
        public GameObject vmapNavskid;
        public GameObject vmapReconZone;
        public GameObject vmapDigitalTrap;
        public GameObject replikaGuidePrefab;
        public GameObject jeremification3D;
        public GameObject billancourtHub3D;
        public GameObject crypto3D;
        public GameObject realGuidePrefab;
        public GameObject realGuidePrefab_MV;
        public GameObject virtualShell_UpperBar;
        public GameObject lyokoGuidePrefab;
        public GameObject FX_BlipCarthageKey_Prefab;
        public GameObject FX_BlipCarthageEnemy_Prefab;
        public GameObject mazeTargetPrefab;
        /// <summary>The cocoon placed on the virtual map (VmapCocoon.Create; helper virt).</summary>
        public GameObject vmapCocoonPrefab;
        public RuntimeAnimatorController sittingDogAnimator;
        public GameObject combatScenePrefab;
        public GameObject battleZonePrefab;
        public GameObject battleZonePrefabSea;
        public GameObject battleZonePrefabTranslated;
        public GameObject PIVOT_CamCombatPrefab;
        public GameObject workingSequencePrefab;
        public GameObject watchingMatchSequencePrefab;
        public GameObject wakingHUDPrefab;
        public GameObject wakeUpSequencePrefab;
        public GameObject phoneCallSequencePrefab;
        public GameObject itemResearchSequencePrefab;
        public GameObject knockOutSequencePrefab;
        public GameObject diaryWritingSequencePrefab;
        public GameObject dynamicTalkSequencePrefab;
        // Prefabs and controllers the real-world files read, written from their callers (helper real):
        // sneaking checkpoint marker and agent POI, the dog animator for barking, rat swarms, and
        // the sequence prefabs GetSequenceAsset finds by their class name.
        public GameObject snkDummyCheckpoint;
        public GameObject snkPOI;
        public RuntimeAnimatorController canineAnimController;
        public GameObject ratGroupContentPrefab;
        public GameObject ratPrefab;
        public GameObject[] sequenceAssets = new GameObject[0];

        /// <summary>
        /// The sequence prefab named after a sequence class (e.g. nameof(EchoesSequence)); a miss
        /// logs an error and returns null (helper real).
        /// </summary>
        public GameObject GetSequenceAsset(string _sequenceName)
        {
            // Null slots are skipped, and with duplicate names the earliest entry in
            // sequenceAssets wins.
            foreach (GameObject asset in sequenceAssets)
            {
                if (asset != null && asset.name == _sequenceName)
                {
                    return asset;
                }
            }
            Debug.LogError("GetSequenceAsset couldn't find " + _sequenceName);
            return null;
        }

        public Sprite[] uiMeterLogos = new Sprite[0];

        public Sprite loadingBG;

        public UnityEngine.Object[] outResourcesPool;

        public UnityEngine.Object[] outResourcesPool_FX;

        public UnityEngine.Object[] outResourcesPool_DB;

        public Sprite emptyListerSelection;

        /// <summary>
        /// Exact, case-sensitive match on the Transform's name, first hit in array order; a miss
        /// logs and returns null, so callers must handle null.
        /// </summary>
        public static Transform GetReplika(string a)
        {
            foreach (var item in instance.replikasElements)
            {
                if (item.name == a)
                {
                    return item;
                }
            }

            Debug.LogError("couldn't find replika transform " + a);
            return null;
        }
        /// <summary>
        /// Same first-exact-name scan as GetReplika, over earthFactoriesElements.
        /// </summary>
        public static Transform GetEarthFactory(string a)
        {
            foreach (var item in instance.earthFactoriesElements)
            {
                if (item.name == a)
                {
                    return item;
                }
            }

            Debug.LogError("couldn't find earthFactory transform " + a);
            return null;
        }

        /// <summary>
        /// Same first-exact-name scan, over the replikasRecasts text assets.
        /// </summary>
        public static TextAsset GetRecastReplika(string a)
        {
            foreach (var item in instance.replikasRecasts)
            {
                if (item.name == a)
                {
                    return item;
                }
            }
            Debug.LogError("couldn't find recastreplika text asset " + a);
            return null;
        }

        /// <summary>
        /// Same first-exact-name scan, over the earthFactoryRecasts text assets.
        /// </summary>
        public static TextAsset GetRecastEarthFactory(string a)
        {
            foreach (var item in instance.earthFactoryRecasts)
            {
                if (item.name == a)
                {
                    return item;
                }
            }

            Debug.LogError("couldn't find earthFactoryRecasts text asset " + a);
            return null;
        }

        /// <summary>
        /// Kept between calls so a repeat Task_LOAD, made while instance is still null (for example
        /// after a failed load), can release the previous load before starting another.
        /// </summary>
        static AsyncOperationHandle<GameSceneData> handle;

        /// <summary>
        /// When instance is null this starts the load and returns at once, so awaiting the Task
        /// does not mean the asset has arrived; the callback is the completion signal. When
        /// instance is already set, the callback runs synchronously and the Task then yields once.
        /// </summary>
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log($"Task_LOAD - GameSceneData START");

            if (instance == null)
            {
                if (handle.IsValid())
                {
                    Addressables.Release(handle);
                }
                handle = Addressables.LoadAssetAsync<GameSceneData>("GameSceneData_DB");
                // The handler runs when Addressables finishes the load, after Task_LOAD has
                // already returned.
                handle.Completed += async operation =>
                {
                    if (operation.Status == AsyncOperationStatus.Succeeded)
                    {
                        // Assigned before the callback so the callback can already use the static
                        // getters.
                        GameSceneData.instance = operation.Result;
                        callback?.Invoke();
                        DirectEditorLoading.Log($"Task_LOAD - GameSceneData COMPLETE");
                        await Task.Yield();
                    }
                    else
                    {
                        // The callback still runs on failure, so code waiting on it proceeds;
                        // instance stays null and later getters that dereference it will throw.
                        callback?.Invoke();
                        Debug.LogError("Asset for GameSceneData_DB failed to load.");
                        await Task.Yield();
                    }
                };
                // Skips the synchronous callback below, so the callback runs exactly once per
                // call, from the Completed handler.
                return;
            }

            callback?.Invoke();

            await Task.Yield();
        }

        /// <summary>
        /// spriteType selects the list: 0 icons, 1 plan, 2 map, anything else falls back to icons.
        /// For example GetRKsprite(3, 2) returns rkSpritesMap[3]. i indexes the list directly, so
        /// an index past its end throws ArgumentOutOfRangeException.
        /// </summary>
        public static Sprite GetRKsprite(int i, int spriteType)
        {
            // PRE_LOAD_NonPlaying has an empty body, so this call leaves instance unchanged.
            if (instance == null && !Application.isPlaying) PRE_LOAD_NonPlaying();

            switch (spriteType)
            {
                case 0:
                    return instance.rkSpritesIcons[i];

                case 1:
                    return instance.rkSpritesPlan[i];

                case 2:
                    return instance.rkSpritesMap[i];
                default:
                    return instance.rkSpritesIcons[i];
            }
        }
        /// <summary>
        /// Called at the start of GetRKsprite and of the ResourcesLoadReplacement variants; with
        /// its empty body those calls have no effect.
        /// </summary>
        public static void PRE_LOAD_NonPlaying()
        {
        }

        /// <summary>
        /// The wanted name is the enum member's name lower-cased plus "Icon", so a member named Foo
        /// matches a sprite named "fooIcon". Comparison is exact and no error is logged on a miss.
        /// </summary>
        public static Sprite GetUiMeterLogo(UiMeterType uiMeterType)
        {
            foreach (var i in instance.uiMeterLogos)
            {
                if (i.name == uiMeterType.ToString().ToLower() + "Icon")
                {
                    return i;
                }
            }
            return null;
        }
        public static Sprite GetLwSkidFaceMiniature(string _LGnom)
        {
            foreach (var item in instance.LgFaceList)
            {
                // Substring match, not equality: the first face sprite in list order whose name
                // contains _LGnom is returned, so a short string can match an earlier, unintended
                // sprite.
                if (item.name.Contains(_LGnom))
                {
                    return item;
                }
            }
            return null;
        }
        public static Sprite GetLwBodyMiniature(LyokoGuerrier _LG)
        {
            foreach (var item in instance.LgBodyList)
            {
                // Exact match on "sps_superscan_" followed by the warrior's costume name, so the
                // body sprite follows the costume rather than the warrior.
                if (item.name == "sps_superscan_" + _LG.GetLyokoCostumeName())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null entry of outResourcesPool whose name equals _searchName
        /// exactly; a miss logs and returns null.
        /// </summary>
        public static UnityEngine.Object ResourcesLoadReplacement(string _searchName)
        {
            PRE_LOAD_NonPlaying();
            // Only outResourcesPool is searched; FX and DB assets have their own pools and methods
            // below.
            for (int i = 0; i < instance.outResourcesPool.Length; i++)
            {
                if (instance.outResourcesPool[i] != null)
                if (instance.outResourcesPool[i].name == _searchName)
                {
                    return instance.outResourcesPool[i];
                }
            }
            Debug.LogError("ResourcesLoadReplacement couldn't find " + _searchName);
            return null;
        }

        /// <summary>
        /// Same first-exact-name scan as ResourcesLoadReplacement, over outResourcesPool_FX.
        /// </summary>
        public static UnityEngine.Object ResourcesLoadReplacement_FX(string _searchName)
        {
            PRE_LOAD_NonPlaying();
            for (int i = 0; i < instance.outResourcesPool_FX.Length; i++)
            {
                if (instance.outResourcesPool_FX[i] != null)
                    if (instance.outResourcesPool_FX[i].name == _searchName)
                    {
                        return instance.outResourcesPool_FX[i];
                    }
            }
            Debug.LogError("ResourcesLoadReplacement_FX couldn't find " + _searchName);
            return null;
        }

        /// <summary>
        /// Same first-exact-name scan as ResourcesLoadReplacement, over outResourcesPool_DB.
        /// </summary>
        public static UnityEngine.Object ResourcesLoadReplacement_DB(string _searchName)
        {
            PRE_LOAD_NonPlaying();
            for (int i = 0; i < instance.outResourcesPool_DB.Length; i++)
            {
                if (instance.outResourcesPool_DB[i] != null)
                    if (instance.outResourcesPool_DB[i].name == _searchName)
                    {
                        return instance.outResourcesPool_DB[i];
                    }
            }
            Debug.LogError("ResourcesLoadReplacement_DB couldn't find " + _searchName);
            return null;
        }

        /// <summary>Where a held object sits in one character's hand: local position and Euler angles.</summary>
        [Serializable]
        public class HS_ReposPerCharaEntry
        {
            /// <summary>
            /// Compared by reference in GetHS_ReposPerCharaData, so the entry must hold the same
            /// CharacterBase object the caller passes.
            /// </summary>
            public CharacterBase character;
            public Vector3 localPosition;
            public Vector3 localEulerAngles;
        }

        /// <summary>
        /// Read only through GetHS_ReposPerCharaData; if one character appears twice, the earlier
        /// entry wins.
        /// </summary>
        public List<HS_ReposPerCharaEntry> hsReposPerChara = new List<HS_ReposPerCharaEntry>();

        /// <summary>
        /// The pose of a held object for the character (HS_ReposPerChara): index 0 the local
        /// position, index 1 the Euler angles; both zero for a character with no entry or before the
        /// scene data is loaded.
        /// </summary>
        public static Vector3[] GetHS_ReposPerCharaData(CharacterBase _character)
        {
            // A fresh empty list stands in when instance is null, so the loop does not run and the
            // zero pose is returned instead of throwing.
            foreach (HS_ReposPerCharaEntry entry in instance != null ? instance.hsReposPerChara : new List<HS_ReposPerCharaEntry>())
            {
                if (entry.character == _character)
                {
                    // A new array is built on each call, so a caller writing into it does not
                    // alter the stored entry.
                    return new Vector3[] { entry.localPosition, entry.localEulerAngles };
                }
            }
            // Zero position and zero rotation, so a character without an entry holds the object at
            // the hand's own origin and orientation.
            return new Vector3[] { Vector3.zero, Vector3.zero };
        }

    }
}
