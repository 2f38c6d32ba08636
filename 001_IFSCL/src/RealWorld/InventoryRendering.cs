/*
 * Drives a separate preview camera that renders item models for the inventory menu, the quick
 * inventory and the item-gain overlay. Opening a view enables the camera and content, then calls
 * LoadInventoryPreviews. That gathers the possessed items plus an optional gained item, and
 * LoadInventoryPreviewPart2 instantiates each missing model once and caches it in
 * previewItemLoaded. UpdateItems or the gain overlay then shows only the matching model.
 * UpdateCamBook switches between an orbiting perspective view and a fixed orthographic view for
 * opened books. Closing hides everything, and the inventory path stores the camera angles so the
 * next opening restores them.
 */
namespace IFSCL.RealWorld
{
    using IFSCL;
    using IFSCL.RealWorld.Inventory;
    using IFSCL.UI;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Rendering;

    public class InventoryRendering : MonoBehaviour
    {
        /// <summary>
        /// Cache of every preview model created so far. This class reuses and hides entries but
        /// never removes them.
        /// </summary>
        public List<InteractiveElement> previewItemLoaded = new List<InteractiveElement>();
        /// <summary>
        /// Set in Awake; if several instances wake, the last one wins.
        /// </summary>
        public static InventoryRendering instance;
        public GameObject camObject;
        public GameObject content;
        public Camera cam;
        public UHD_CamControl camControl;
        /// <summary>
        /// Rotations applied to the orbit controller when each view opens. The inventory pair is
        /// written back on close, while the gain pair is only read in this class.
        /// </summary>
        public Quaternion lastGain_transformTargetRotation;
        public Quaternion lastInventory_transformTargetRotation;
        public Quaternion lastGain_CamAngle;
        public Quaternion lastInventory_CamAngle;
        public GameObject previewItemContainer;
        /// <summary>
        /// One reusable wrapper for a gained item that is not yet possessed, so repeated gain
        /// previews do not allocate a new instance each time.
        /// </summary>
        public InventoryItemInstance inventoryRenderingTemp_additional;
        /// <summary>
        /// The preview most recently created or shown. UpdateCamBook and NotShowingOpenedBook read
        /// it to choose the camera mode.
        /// </summary>
        public InteractiveElement itemInstanceREF;
        public Color bgColorPopup;
        public Color bgColorPauseMenu;
        /// <summary>
        /// True while the pointer is over the inventory circle. Orbit control is re-enabled only
        /// while this is set.
        /// </summary>
        public bool insideInventoryCircle;

        /// <summary>
        /// Registers the singleton and keeps the camera and content hidden until a view opens.
        /// </summary>
        private void Awake()
        {
            instance = this;
            this.cam.enabled = false;
            this.camObject.SetActive(false);
            this.content.SetActive(false);
        }

        /// <summary>
        /// Both modes set orthographicSize to 1. Perspective mode also fixes the vertical field of
        /// view at 23 degrees.
        /// </summary>
        public void SwapToOrthographic(bool onOff)
        {
            if (onOff)
            {
                this.cam.orthographic = true;
                this.cam.orthographicSize = 1f;
            }
            else
            {
                this.cam.orthographic = false;
                this.cam.orthographicSize = 1f;
                this.cam.fieldOfView = 23f;
            }
        }

        public void OnItemSelected()
        {
            if (this.camControl != null)
            {
                this.camControl.enabled = false;
            }
        }

        /// <summary>
        /// Returns early when there is no orbit controller or while RAZ.restarting is set. For
        /// anything but an open book, it uses perspective and turns orbit control on only when the
        /// pointer is inside the circle. For an open book, it uses orthographic view and turns
        /// orbit control off.
        /// </summary>
        public void UpdateCamBook(bool insideCircle)
        {
            if (this.camControl == null)
            {
                return;
            }
            if (RAZ.restarting)
            {
                return;
            }
            if (this.NotShowingOpenedBook())
            {
                this.SwapToOrthographic(false);
                if (!this.camControl.enabled && insideCircle)
                {
                    if (this.itemInstanceREF != null)
                    {
                        // Reads itemRef.name directly, so this log line requires itemRef to be set
                        // on the current preview.
                        Debug.Log("itemInstanceREF.itemRef.name = " + this.itemInstanceREF.itemRef.name);
                    }
                    this.camControl.enabled = true;
                }
            }
            else
            {
                this.SwapToOrthographic(true);
                // The container rotation is zeroed only on the call that turns control off, so
                // repeated calls in book mode leave it untouched.
                if (this.camControl.enabled)
                {
                    Debug.Log("setCamControl to false");
                    this.camControl.enabled = false;
                    this.previewItemContainer.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// True when there is no current preview, when it is not a book, or when it is a book whose
        /// status is Closed. So only an open book gives false.
        /// </summary>
        public bool NotShowingOpenedBook()
        {
            return ((this.itemInstanceREF == null) || !this.itemInstanceREF.itemRef.IsBOOK() || (this.itemInstanceREF.itemRef.IsBOOK() && (this.itemInstanceREF.openCloseStatus == OpenCloseStatus.Closed)));
        }

        public void OnPointerEnterCircle()
        {
            this.insideInventoryCircle = true;
            this.UpdateCamBook(true);
        }

        /// <summary>
        /// Unlike entering, leaving turns orbit control off whatever the camera mode.
        /// </summary>
        public void OnPointerExitCircle()
        {
            this.camControl.enabled = false;
            this.insideInventoryCircle = false;
        }

        /// <summary>
        /// Loads the possessed items plus this item, activates the camera object, then reapplies
        /// the camera mode for the current pointer state.
        /// </summary>
        public void TryLoadPreview(ScriptableItem item)
        {
            this.LoadInventoryPreviews(item);
            this.cam.gameObject.SetActive(true);
            this.UpdateCamBook(this.insideInventoryCircle);
        }

        /// <summary>
        /// Picks the background for the context and builds previews for possessed items only. It
        /// then restores the saved inventory angles and leaves orbit control off until the pointer
        /// enters the circle.
        /// </summary>
        public void OnOpenInventoryMenu_OrQuickInventory(bool isInventoryMenu)
        {
            if (isInventoryMenu)
            {
                this.cam.backgroundColor = this.bgColorPauseMenu;
            }
            else
            {
                this.cam.backgroundColor = this.bgColorPopup;
            }
            this.cam.enabled = true;
            this.camObject.SetActive(true);
            this.content.SetActive(true);
            this.LoadInventoryPreviews(null);
            this.camControl.rotationSpeed = 120f;
            this.camControl.targetRotation = this.lastInventory_CamAngle;
            this.camControl.transformTarget.rotation = this.lastInventory_transformTargetRotation;
            this.camControl.ResetSpeed();
            this.camControl.enabled = false;
        }

        public void OnOpenGainOverlay(ScriptableItem item)
        {
            this.cam.backgroundColor = this.bgColorPopup;
            this.cam.enabled = true;
            this.camObject.SetActive(true);
            this.content.SetActive(true);
            this.TryLoadPreview(item);
            // TryLoadPreview may have turned orbit control on through UpdateCamBook while the
            // pointer was inside the circle, and the gain overlay keeps it off.
            this.camControl.enabled = false;
            // Shows only cached previews whose item reference equals the gained item and hides all
            // the others. The damaged flag is not compared here.
            using (List<InteractiveElement>.Enumerator enumerator = this.previewItemLoaded.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    InteractiveElement current = enumerator.Current;
                    current.gameObject.SetActive(current.itemRef == item);
                }
            }
            this.camControl.rotationSpeed = 120f;
            this.camControl.transformTarget.rotation = this.lastGain_transformTargetRotation;
            this.camControl.targetRotation = this.lastGain_CamAngle;
            this.camControl.ResetSpeed();
        }

        /// <summary>
        /// Entries are null-checked because destroyed Unity objects compare equal to null. Unlike
        /// the inventory close, this path saves no angles.
        /// </summary>
        public void OnCloseGainOverlay()
        {
            this.cam.enabled = false;
            this.camObject.SetActive(false);
            this.content.SetActive(false);
            using (List<InteractiveElement>.Enumerator enumerator = this.previewItemLoaded.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    InteractiveElement current = enumerator.Current;
                    if (current != null)
                    {
                        current.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current orbit angles for the next inventory opening before hiding anything.
        /// The camera component is left enabled while its object is deactivated.
        /// </summary>
        public void OnCloseInventoryMenu_OrQuickDisplay()
        {
            this.insideInventoryCircle = false;
            this.lastInventory_CamAngle = this.camControl.targetRotation;
            this.lastInventory_transformTargetRotation = this.camControl.transformTarget.rotation;
            this.cam.enabled = true;
            this.camObject.SetActive(false);
            this.content.SetActive(false);
            using (List<InteractiveElement>.Enumerator enumerator = this.previewItemLoaded.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    InteractiveElement current = enumerator.Current;
                    if (current != null)
                    {
                        current.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Example: possessing A and B and gaining C, which is not possessed, gives the list [A, B,
        /// wrapper(C)]. Gaining A instead, or passing null, gives [A, B]. Part2 then builds only
        /// the previews that are missing.
        /// </summary>
        public void LoadInventoryPreviews(ScriptableItem additionalGainItem = null)
        {
            if (additionalGainItem == null)
            {
                Debug.Log("LoadInventoryPreviews - no additionalGainItem ");
            }
            else
            {
                Debug.Log("LoadInventoryPreviews - additionalGainItem " + additionalGainItem.nom);
            }
            List<InventoryItemInstance> itemsToLoad = new List<InventoryItemInstance>();
            foreach (InventoryItemInstance instance in InventoryManager.GetPossessedItemList(InventoryManager.currentSwap))
            {
                itemsToLoad.Add(instance);
            }
            if ((additionalGainItem != null) && !InventoryManager.IsItemInstancePossessed(additionalGainItem, InventoryManager.currentSwap))
            {
                // The same wrapper object is retargeted on later calls instead of being recreated.
                if (this.inventoryRenderingTemp_additional == null)
                {
                    InventoryItemInstance instance2 = new InventoryItemInstance {
                        item = additionalGainItem
                    };
                    this.inventoryRenderingTemp_additional = instance2;
                }
                else
                {
                    this.inventoryRenderingTemp_additional.item = additionalGainItem;
                }
                itemsToLoad.Add(this.inventoryRenderingTemp_additional);
            }
            this.LoadInventoryPreviewPart2(itemsToLoad);
        }

        public void ResetCamAngleToScriptable()
        {
            foreach (InteractiveElement element in this.previewItemLoaded)
            {
                if (element.itemRef)
                {
                    element.gameObject.transform.parent.transform.localPosition = element.itemRef.replacePos;
                    element.gameObject.transform.parent.transform.localRotation = Quaternion.Euler(element.itemRef.replaceRot);
                    element.gameObject.transform.parent.transform.localScale = element.itemRef.replaceScale;
                }
            }
        }

        /// <summary>
        /// For each instance, reuses a cached preview with the same item, matched by item reference
        /// only, and copies in its damaged flag. For example, possessing A undamaged then A damaged
        /// gives one preview whose flag ends up true. A missing item gets a new model under a fresh
        /// container.
        /// </summary>
        private void LoadInventoryPreviewPart2(List<InventoryItemInstance> itemsToLoad)
        {
            foreach (InventoryItemInstance instance in itemsToLoad)
            {
                bool flag = true;
                // Scans from the end and stops at the first preview with the same item.
                for (int i = this.previewItemLoaded.Count - 1; i >= 0; i--)
                {
                    if (this.previewItemLoaded[i].itemRef == instance.item)
                    {
                        this.previewItemLoaded[i].instanceIsDamaged = instance.isDamaged;
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    GameObject obj3 = null;
                    InteractiveElement item = null;
                    GameObject obj4 = null;
                    // The placement offsets go on this container while the model itself sits at
                    // zero local position and rotation. ResetCamAngleToScriptable relies on this
                    // layout by writing to the model's parent.
                    obj3 = new GameObject(instance.item.nom + "_Container");
                    obj3.transform.SetParent(this.previewItemContainer.transform);
                    obj3.transform.localPosition = Vector3.zero;
                    obj3.transform.localRotation = Quaternion.identity;
                    obj3.transform.localScale = Vector3.one;
                    obj4 = UnityEngine.Object.Instantiate(instance.item.prefab, obj3.transform) as GameObject;
                    // A missing prefab or InteractiveElement returns from the whole method, so
                    // later items in the list get no preview on this call. The loop below only
                    // logs.
                    if (obj4 == null)
                    {
                        MSG.AffCriticalInfo("Missing prefab for inventory item " + instance.item.nom, null, true);
                        foreach (ScriptableItem item2 in ScriptableItem.liste)
                        {
                            if (instance.item == item2)
                            {
                                Debug.Log("whereas object is found and has prefab ? => " + item2.prefab);
                            }
                        }
                        return;
                    }
                    item = obj4.GetComponent<InteractiveElement>();
                    if (item == null)
                    {
                        MSG.AffCriticalInfo("Missing interactiveElement for inventory item " + instance.item.nom, null, true);
                        return;
                    }
                    item.itemRef = instance.item;
                    item.instanceIsDamaged = instance.isDamaged;
                    // Destroy takes effect at the end of the frame, so the Rigidbody check further
                    // down can still find this body and make it kinematic.
                    if (item.TryGetComponent<Rigidbody>(out Rigidbody component))
                    {
                        UnityEngine.Object.Destroy(component);
                    }
                    foreach (Animator animator in item.GetComponentsInChildren<Animator>(true))
                    {
                        // Unscaled time keeps preview animations running while the game time scale
                        // is 0, as in a pause menu.
                        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                    }
                    if (item.itemRef)
                    {
                        obj3.transform.localPosition = item.itemRef.replacePos;
                        obj3.transform.localRotation = Quaternion.Euler(item.itemRef.replaceRot);
                        obj3.transform.localScale = item.itemRef.replaceScale;
                    }
                    if (instance.isDamaged)
                    {
                        // The name records whether the instance is damaged, with a DMG or a plain
                        // _Instance suffix.
                        item.name = instance.GetNom() + "DMG_Instance";
                    }
                    else
                    {
                        item.name = instance.GetNom() + "_Instance";
                    }
                    if (item.TryGetComponent<Collider>(out Collider collider))
                    {
                        collider.enabled = false;
                    }
                    this.previewItemLoaded.Add(item);
                    // Only the root and every child holding a MeshFilter, inactive ones included,
                    // move to the container's layer.
                    item.gameObject.layer = this.previewItemContainer.layer;
                    foreach (MeshFilter filter in item.GetComponentsInChildren<MeshFilter>(true))
                    {
                        filter.gameObject.layer = this.previewItemContainer.layer;
                    }
                    if (item.TryGetComponent<Rigidbody>(out Rigidbody rigidbody))
                    {
                        rigidbody.useGravity = false;
                        rigidbody.isKinematic = true;
                    }
                    // Only a renderer on the root object is adjusted. Renderers on children keep
                    // their settings.
                    if (item.TryGetComponent<MeshRenderer>(out MeshRenderer renderer))
                    {
                        renderer.receiveShadows = false;
                        renderer.lightProbeUsage = LightProbeUsage.Off;
                        renderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
                        renderer.shadowCastingMode = ShadowCastingMode.Off;
                        renderer.allowOcclusionWhenDynamic = false;
                    }
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localRotation = Quaternion.identity;
                    // New previews start hidden, and callers activate the one they need. The
                    // current reference ends up on the last model created.
                    item.gameObject.SetActive(false);
                    this.itemInstanceREF = item;
                }
            }
        }

        /// <summary>
        /// Index -1 hides every preview. Otherwise it fetches the possessed instance at that index
        /// in the current tag group and shows only the preview whose item and damaged flag both
        /// match, making it the current reference. UpdateCamBook then applies the camera mode for
        /// it.
        /// </summary>
        public void UpdateItems(int selectedInventoryItem)
        {
            if (selectedInventoryItem == -1)
            {
                foreach (InteractiveElement element in this.previewItemLoaded)
                {
                    element.gameObject.SetActive(false);
                }
            }
            else
            {
                foreach (InteractiveElement element2 in this.previewItemLoaded)
                {
                    InventoryItemInstance instance = InventoryManager.GetPossessedFromInventoryIndex(selectedInventoryItem, MenuBasePause.pauseInstance.inventoryDisplay.currentItemTagGroup);
                    // If no instance exists at that index, every preview is hidden.
                    if (instance == null)
                    {
                        element2.gameObject.SetActive(false);
                        continue;
                    }
                    element2.gameObject.SetActive((element2.itemRef == instance.item) && (element2.instanceIsDamaged == instance.isDamaged));
                    if (element2.gameObject.activeSelf)
                    {
                        this.itemInstanceREF = element2;
                    }
                }
                this.UpdateCamBook(this.insideInventoryCircle);
            }
        }

        /// <summary>
        /// Uses the hit's texture coordinate as a viewport point of the preview camera. For
        /// example, UV (0.5, 0.5) gives the ray through the centre of the view.
        /// </summary>
        public Ray GetViewportPointToRay(RaycastHit hit)
        {
            return this.cam.ViewportPointToRay(hit.textureCoord);
        }

        public Ray GetViewportPointToRay(Vector2 hit)
        {
            return this.cam.ViewportPointToRay(hit);
        }

        /// <summary>
        /// Takes pixel coordinates in the preview camera's screen space, not 0 to 1 viewport
        /// values.
        /// </summary>
        public Ray GetScreenPointToRay(Vector2 hit)
        {
            return this.cam.ScreenPointToRay(hit);
        }
    }
}
