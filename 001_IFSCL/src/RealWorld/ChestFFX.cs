/*
 * Acts as a chest that can be opened once, then reports what it held. Opening disables its
 * colliders, hides children whose names contain "tps_", and after 0.6 seconds shows a gain overlay
 * for itemToSpawn unless callEventResult is set. It then removes this component. DoSpawnItem
 * creates the item object once at the container renderer's position, and later calls just show it
 * again. Closing, DoHideItem and KillObject hide or destroy that object.
 */
using System.Collections;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ChestFFX : InteractiveElement
    {
        public InventoryItem itemToSpawn;
        public bool itemAsDamaged;
        /// <summary>
        /// Set with itemGb after a spawn. It makes later DoSpawnItem calls reuse the object, and
        /// KillObject clears both.
        /// </summary>
        public bool itemSpawned;
        public Transform itemSpawnPosition;
        public Collider colliderContainer;
        public Renderer rendererContainer;
        public GameObject upChest, itemGb;
        /// <summary>
        /// When true, ShowGain skips the gain overlay.
        /// </summary>
        public bool callEventResult;

        #region OpenClose

        public override void Open(bool direct)
        {
            base.Open(direct);

            GetComponent<BoxCollider>().enabled = false;
            foreach (Transform child in GetComponentsInChildren<Transform>())
            {
                if (!child.name.Contains("tps_")) continue;
                child.gameObject.SetActive(false);
            }

            GetComponent<BoxCollider>().enabled = false;
            colliderContainer.enabled = false;

            StartCoroutine(ShowGain());
        }

        public IEnumerator ShowGain()
        {
            yield return new WaitForSeconds(0.6f);
            if (!callEventResult)
                RealWorldCanvas.instance.realGainOverlay.Show(itemToSpawn, null, false, null, null, false);
            // Removes only this script after the delay. The GameObject and its children stay in
            // the scene.
            Destroy(this);
        }

        #endregion

        #region ItemSpawn

        /// <summary>
        /// Spawn an item
        /// </summary>
        public async void DoSpawnItem()
        {
            colliderContainer.enabled = false;

            // Already spawned: the object is shown again with no new spawn.
            if (itemSpawned)
            {
                if (itemGb != null)
                    itemGb.SetActive(true);
                return;
            }

            if (itemToSpawn == null)
            {
                Debug.LogWarning("noItemToSpawn");
                return;
            }

            var itemSpawn = InventoryManager.SpawnItemAt(itemToSpawn, itemAsDamaged, itemSpawnPosition, true, 1f);
            // Polls about every millisecond until the spawn task finishes, so reading Result below
            // returns at once.
            while (itemSpawn.IsCompleted is false)
                await Task.Delay(1);

            itemGb = itemSpawn.Result;
            itemSpawned = true;
            itemGb.transform.localRotation = Quaternion.identity;
            itemGb.transform.position = rendererContainer.gameObject.transform.position;

            Vector3 colliderSize = colliderContainer.bounds.size;
            // Uses the item's own renderer if it has one, otherwise the first child renderer,
            // inactive ones included.
            Bounds itemRendererBounds = itemGb.transform.GetComponent<Renderer>() == null ?
            itemGb.transform.GetComponentInChildren<Renderer>(true).bounds :
            itemGb.transform.GetComponent<Renderer>().bounds;
            // Compares half-sizes against the collider's full size. For example, extents.x 0.6
            // (width 1.2) against a size.x of 1.0 resets the item's scale to one.
            if (itemRendererBounds.extents.x > colliderSize.x ||
            itemRendererBounds.extents.y > colliderSize.y ||
            itemRendererBounds.extents.z > colliderSize.z)
                itemGb.transform.localScale = Vector3.one;
            // Book items are shifted left by half their width and rotated -90° about X, after the
            // world position was set above.
            if (itemToSpawn.name.Contains("book"))
            {
                itemGb.transform.localPosition -= Vector3.right * (itemRendererBounds.size.x / 2f);
                itemGb.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
            }
        }

        /// <summary>
        /// Hide the item
        /// </summary>
        public void DoHideItem()
        {
            if (itemGb != null)
                itemGb.SetActive(false);
        }

        #endregion

        #region KillObjects

        /// <summary>
        /// Destroy the item
        /// </summary>
        public void KillObject()
        {
            // DestroyImmediate removes the object right away. Clearing the flags afterwards lets
            // the next DoSpawnItem spawn a fresh one.
            if (itemGb != null)
                DestroyImmediate(itemGb);
            itemGb = null;
            itemSpawned = false;
        }

        #endregion

        #region CloseUnlock

        /// <summary>
        /// Closed and hide
        /// </summary>
        public override void OnCloseCompleted()
        {
            base.OnCloseCompleted();
            DoHideItem();
        }

        #endregion


        public override void Start()
        {
            Close(true);

            upChest.SetActive(true);

            base.Start();

            // Runs after base.Start, so the container collider ends up disabled at startup.
            colliderContainer.enabled = false;
        }

        public override void InteractiveOverrideEffect()
        {
            // While open with an item present, the click is passed to the item, which must carry
            // an InteractiveElement.
            if (openCloseStatus == OpenCloseStatus.Open && itemGb != null)
            {
                itemGb.GetComponent<InteractiveElement>().OnClick();
                return;
            }

            // Open with no item enables the chest's box collider. In any other state it is
            // disabled.
            if (openCloseStatus == OpenCloseStatus.Open)
            {
                GetComponent<BoxCollider>().enabled = true;
                return;
            }

            GetComponent<BoxCollider>().enabled = false;
        }
    }
}
