/*
 * Loads an inventory item's prefab through Addressables when the component starts, then places
 * copies at the spawner's position until the spawn limit is reached. Character items are built
 * through RealGuide instead of from the loaded prefab, while other items get an InteractiveElement
 * with the chosen rigid body setting. The load handle stays in a field so OnDestroy can release
 * it.
 */
using UnityEngine;

using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL.RealWorld.Inventory
{
    public class ItemSpawner : MonoBehaviour
    {
        public InventoryItem item;
       
        //total spawned
        int totalSpawned=0;

        public int totalSpawn = 100;

        public bool andDestroy;

        public bool enableRigidBody = true;

        void Start()
        {
            if (item == null)
                return;
            // Releases any earlier load before the handle field is replaced by the new one.
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetAsync<GameObject>(item.GetPrefabPath());
            handle.Completed += ctx;
        }
        public AsyncOperationHandle<GameObject> handle;
        private void ctx(AsyncOperationHandle<GameObject> operation)
        {
            if (operation.Status == AsyncOperationStatus.Succeeded)
            {
                ctw(operation.Result);
            }
            else
            { 
                MSG.AffCriticalInfo("Asset for " + item.GetPrefabPath() + "  failed to load.");
            }
        }
        private void ctw(GameObject _g)
        {
            while (totalSpawned<totalSpawn)
            {

                GameObject g;
                if (item.IsCHARACTER())
                {
                    CharacterBase cb;
                    // When the name doesn't parse, cb keeps the enum's default value.
                    System.Enum.TryParse<CharacterBase>(item.nom, out cb);

                    g = RealGuide.CreateNew(item.nom, VarG.otherData.averageEarthCostumeType, RealUnit.GetByCharacter(cb), null).gameObject;
                }
                else
                    g = Instantiate(_g);
                g.transform.position = transform.position;
                if (!item.IsCHARACTER())
                {
                    // Adds InteractiveElement only when the copy lacks one, so an existing
                    // component is reused.
                    if (g.GetComponent<InteractiveElement>() == null)
                    {
                        g.AddComponent<InteractiveElement>();
                    }
                    g.GetComponent<InteractiveElement>().useRigidBody = enableRigidBody;

                }
                 totalSpawned++;
            }

            // Destroying here runs OnDestroy, which keeps the asset loaded once anything was
            // spawned.
            if (andDestroy)
                Destroy(gameObject);

      
        }

        /// <summary>
        /// Frees the loaded asset, except after a self-destroying spawn whose copies still use it; spawned copies are not destroyed with it.
        /// </summary>
        public void OnDestroy()
        {
            if(handle.IsValid() && !(andDestroy && totalSpawned > 0))
                Addressables.Release(handle);
        }
    }
    }
