/*
 * Loads an inventory item prefab through Addressables, using a path built from inv, and
 * instantiates it as a child of this object. This happens when the component is enabled with
 * autoSpawn on, or when a caller invokes Spawn. If the location under the spawner is not yet in
 * the loaded list, OnEnable parks the spawner in the static waitLoadedLocToSpawn map. The two
 * SpawnWaitingOnes methods later spawn and remove the matching entries as a location comes up. The
 * static itemsBeingSpawned counter rises once per started load and falls when a load completes or
 * when a pending handle is released, and OnSpawned fires after each successful instantiate.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Collections.Generic;
using System.Linq;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Spawns a cutscene inventory item model.
    /// </summary>
    [ExecuteInEditMode]
    public class CutsceneItemSpawner : MonoBehaviour
    {
        /// <summary>
        /// Maps each waiting spawner to the location found under it at OnEnable. Entries whose
        /// value is 0 are matched later by recomputing the location from the spawner's current
        /// position. Entries leave the map when OnEnable or a SpawnWaitingOnes pass spawns them, or
        /// when Raz_FromRestart clears it.
        /// </summary>
        static public Dictionary<CutsceneItemSpawner, LocationProperty> waitLoadedLocToSpawn = new Dictionary<CutsceneItemSpawner, LocationProperty>();

        /// <summary>
        /// The inventory item to spawn.
        /// </summary>
        public Inv inv;
        public MeshFilter meshFilter;
        public MeshRenderer meshRenderer;
        /// <summary>
        /// The spawned object.
        /// </summary>
        public GameObject spawned;
        /// <summary>
        /// Whether inv should be spawned or not
        /// </summary>
        public bool autoSpawn = false;
        /// <summary>
        /// An action that fires every time the item has been spawned.
        /// </summary>
        public event System.Action OnSpawned;

        public bool useRigidBodyAndCollider = true;

        /// <summary>
        /// Returns the inverse of useRigidBodyAndCollider, so it is true only when the rigid body
        /// and collider option is off.
        /// </summary>
        [JetBrains.Annotations.UsedImplicitlyAttribute]
        bool IsRigidBodyOk()
        {
            if (!useRigidBodyAndCollider)
                return true;
            else
                return false;
        }

        [JetBrains.Annotations.UsedImplicitlyAttribute]
        void RespawnOnValueChange()
        {
        }

        /// <summary>
        /// Counts Addressables loads started by any spawner and not yet finished or released. Every
        /// decrement outside the completion callback first checks that the handle is not done, so a
        /// finished load is not subtracted twice.
        /// </summary>
        public static int itemsBeingSpawned = 0;
        
        /// <summary>
        /// Handle of this spawner's current prefab load. It is released before a new load replaces
        /// it, so each spawner holds at most one.
        /// </summary>
        UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<Object> handle;

        public void OnEnable()
        {
            if (autoSpawn)
            {
                // The component also runs in edit mode, but it spawns only in play mode and not
                // while the application is quitting.
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    // Converts the world position into the location it lies in. That location
                    // decides whether the item spawns now or waits.
                    var scanPos = RealWorld.LocationBoundingBox.GetInsidePos(transform.position);
                    if (RealWorld.LocManager.GetInLoadedList(scanPos, true) != null)
                    {
                        // A spawner parked earlier whose location is now loaded leaves the waiting
                        // map before it spawns.
                        waitLoadedLocToSpawn.Remove( this );
                        Spawn();
                    }
                    else
                    {
                        Debug.Log("found spawner to add (waitLoadedLocToSpawn).. " + inv.ToString());
                        // The pair check matches key and value together. Dictionary.Add throws on
                        // an existing key, so this relies on the spawner not already waiting under
                        // a different location.
                        if(!waitLoadedLocToSpawn.Contains(
                            new KeyValuePair<CutsceneItemSpawner, LocationProperty>(this, scanPos))
                            )
                            waitLoadedLocToSpawn.Add(this, scanPos);
                    }
                }
            }
        }

        /// <summary>
        /// Collects spawners that either recorded exactly _loc, or recorded 0 and now lie inside
        /// _loc. It then spawns each one and drops it from the map.
        /// </summary>
        public static void SpawnWaitingOnes_OnLocManagerAwake(LocationProperty _loc)
        {
            // ToList materialises the matches before the loop, because removing dictionary entries
            // while a Where over it is still enumerating would break the enumeration.
            var listSpwan = waitLoadedLocToSpawn.Where( (KeyValuePair<CutsceneItemSpawner, LocationProperty> z) => z.Key != null && z.Value == _loc ).Select(z => z.Key).ToList();
            // A spawner stored with 0 is matched by where it is now, not where it was at OnEnable.
            listSpwan.AddRange(waitLoadedLocToSpawn.Where( (KeyValuePair<CutsceneItemSpawner, LocationProperty> z) => z.Key != null && z.Value == 0 && RealWorld.LocationBoundingBox.GetInsidePos(z.Key.transform.position) == _loc).Select(z => z.Key).ToList());
            foreach (CutsceneItemSpawner spawner in listSpwan)
            {
                Debug.Log("found waitingToLoad spawner.. " + spawner.name);
                spawner.Spawn();
                waitLoadedLocToSpawn.Remove(spawner);
            }
        }

        /// <summary>
        /// Handles only entries stored as 0, matched by current position, and does nothing outside
        /// play mode. Entries with a concrete location are left for
        /// SpawnWaitingOnes_OnLocManagerAwake.
        /// </summary>
        public static void SpawnWaitingOnes_OnBBoxAwake(LocationProperty _loc)
        {
            if (Application.isPlaying)
            {
                List<CutsceneItemSpawner> listSpwan = new List<CutsceneItemSpawner>();
                listSpwan.AddRange(waitLoadedLocToSpawn
                    .Where((KeyValuePair<CutsceneItemSpawner, LocationProperty> z) =>
                        z.Key != null && z.Value == 0 &&
                        RealWorld.LocationBoundingBox.GetInsidePos(z.Key.transform.position) == _loc).Select(z => z.Key)
                    .ToList());
                foreach (CutsceneItemSpawner spawner in listSpwan)
                {
                    Debug.Log("found waitingToLoad spawner.. " + spawner.name);
                    spawner.Spawn();
                    waitLoadedLocToSpawn.Remove(spawner);
                }
            }
        }

        /// <summary>
        /// Calls Spawn with forced false, so it returns at once if an item is already spawned.
        /// </summary>
        public void SpawnNoForce()
        {
            Spawn();
        }

        /// <summary>
        /// Spawns the item directly, without any transitional effect.
        /// </summary>
        public void Spawn(bool forced = false)
        {
            // Without forced, an existing spawned object ends the call here. With forced, Unspawn
            // first tears down the old children and handle.
            if (spawned != null && !forced)
                return;

            Unspawn();
            
            DebugLogList.LogCutscene("SPAWN item: "+inv.ToString());
            
            // The address is the inv text plus "Prefab". For example, an inv whose ToString is Key
            // gives .../Prefabs/KeyPrefab.prefab.
            string path = "Assets/AddressableAssets/Inventory/Prefabs/" + inv.ToString() + "Prefab.prefab";
            // Outside play mode nothing is loaded, so in edit mode Spawn only clears existing
            // children.
            if (Application.isPlaying)
            {
                try
                {
                    // A valid but unfinished handle was counted in itemsBeingSpawned, so the
                    // counter drops before that handle is released.
                    if (handle.IsValid())
                    {
                        if(!handle.IsDone)
                        {
                            itemsBeingSpawned--;
                            Debug.Log("decrease charactersBeingSpawned ("+inv.ToString()+") : "+itemsBeingSpawned.ToString());
                        }
                        Debug.Log("release CutsceneCharacter Handle");
                        UnityEngine.AddressableAssets.Addressables.Release(handle);
                    }
                    Debug.Log("Load CutsceneCharacter Handle");
                    handle = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<Object>(path);
                    // Even if this callback runs before the increment below, each load still pairs
                    // exactly one increment with one decrement.
                    handle.Completed += (AsyncOperationHandle<Object> operation) =>
                    {
                        if (operation.Status == AsyncOperationStatus.Succeeded)
                        {
                            try
                            {
                                // The instance is parented to this transform, so Unspawn, which
                                // destroys children, removes it.
                                spawned = (UnityEngine.Object.Instantiate(operation.Result, transform)) as GameObject;
                                OnCompleteSpawnLoad();
                            }
                            finally
                            {
                                // The finally block keeps the counter balanced even if Instantiate
                                // or an OnSpawned handler throws.
                                itemsBeingSpawned--;
                                Debug.Log("decrease itemsBeingSpawned ("+inv.ToString()+") : "+itemsBeingSpawned.ToString());
                            }
                        }
                        else
                        {
                            // A failed load also lowers the counter, but it leaves spawned null
                            // and raises no OnSpawned.
                            itemsBeingSpawned--;
                            Debug.LogError($"Asset for {path} failed to load.");
                        }
                    };
                    itemsBeingSpawned++;
                }
                catch 
                {
                    // If starting the load throws, spawned is reset. The counter was not raised,
                    // because the increment is the last statement in the try.
                    spawned = null;
                    Debug.LogError("cannot spawn "+path);
                }
                
            }
        }

        void OnCompleteSpawnLoad()
        {
            // When no GameSceneData instance exists, a non-playing preload runs before OnSpawned
            // listeners are invoked.
            if (GameSceneData.instance == null)
            {
                GameSceneData.PRE_LOAD_NonPlaying();
            }
            OnSpawned?.Invoke();
        }
        
        

        /// <summary>
        /// Destroys any object among this transform's children.
        /// </summary>
        public void Unspawn()
        {
            // GetComponentInChildren returns this object's own Transform, and iterating a
            // Transform yields its direct children. So every immediate child is destroyed, not
            // only the spawned one.
            foreach (Transform t in GetComponentInChildren<Transform>(true))
            {
                if (t == transform)
                {
                    continue;
                }
                // Destroy is deferred to the end of the frame in play mode. Edit mode uses
                // DestroyImmediate, because deferred Destroy is not allowed there.
                if (Application.isPlaying)
                {
                    Destroy(t.gameObject);
                }
                else
                {
                    DestroyImmediate(t.gameObject);
                }
            }

            // Uses the same accounting as Spawn: an unfinished handle still counts, so it is
            // subtracted before release.
            if (handle.IsValid())
            {
                if (!handle.IsDone)
                    itemsBeingSpawned--;
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            
            // Re-enables the placeholder renderer. meshRenderer must be assigned, or this line
            // throws.
            meshRenderer.enabled = true;
            spawned = null;
        }

        /// <summary>
        /// Releases a load still held when the component is destroyed, lowering the counter first
        /// if the load had not finished.
        /// </summary>
        public void OnDestroy()
        {
            if (!handle.IsValid())
                return;
            if(!handle.IsDone)
            {
                itemsBeingSpawned--;
                Debug.Log("decrease itemsBeingSpawned onDestroy");
            }
            UnityEngine.AddressableAssets.Addressables.Release(handle);
        }
        
        /// <summary>
        /// Empties the waiting map on restart so spawners from the previous run are not spawned
        /// later.
        /// </summary>
        public static void Raz_FromRestart()
        {
            waitLoadedLocToSpawn.Clear();
        }
    }
}
