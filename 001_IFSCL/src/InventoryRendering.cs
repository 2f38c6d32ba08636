/*
 * Shows a 3D preview of inventory items through a dedicated camera, for the inventory menu and for
 * an item-gain overlay. The item list comes from InventoryManager, plus an optional extra item
 * that is not possessed. Each item is turned once into a prefab instance and kept in
 * previewItemLoaded, then shown or hidden to match the current selection. Camera rotation control
 * is on only while the pointer is inside the inventory circle and no opened book is shown.
 * Separate saved rotations let the inventory and gain views reopen at their last angles.
 */
using UnityEngine;
using System.Collections.Generic;
using IFSCL.RealWorld.Inventory;

namespace IFSCL
{
    public class InventoryRendering : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it refers to whichever instance woke last.
        /// </summary>
        public static InventoryRendering instance;

        #region UI
        public GameObject camObject;
        public GameObject content;

		public Camera cam;
		public UHD_CamControl camControl;
		/// <summary>
		/// The inventory pair is written in OnCloseInventoryMenu_OrQuickDisplay and read back in
		/// OnOpenInventoryMenu_OrQuickInventory; the gain pair is only read here, in
		/// OnOpenGainOverlay.
		/// </summary>
		public Quaternion lastGain_transformTargetRotation;
		public Quaternion lastInventory_transformTargetRotation;
		public Quaternion lastGain_CamAngle;
		public Quaternion lastInventory_CamAngle;
		#endregion

		public GameObject previewItemContainer;
		/// <summary>
		/// Instances are matched by item reference and reused across openings; entries are added in
		/// LoadInventoryPreviewPart2 and never removed here.
		/// </summary>
		public List<IFSCL.RealWorld.InteractiveElement> previewItemLoaded = new List<IFSCL.RealWorld.InteractiveElement>();
		/// <summary>
		/// Created lazily once and reused; only its item field is overwritten on each call.
		/// </summary>
		public InventoryItemInstance inventoryRenderingTemp_additional; // used for a fictional item possessed
		/// <summary>
		/// Last instance created or made visible; NotShowingOpenedBook, UpdateCamBook and
		/// OnHideRecap read it to tell whether a book is shown.
		/// </summary>
		public RealWorld.InteractiveElement itemInstanceREF; // rendered inventory item prefab
		public bool insideInventoryCircle;

		#region Unity functions
		/// <summary>
		/// Camera and content start hidden until one of the open handlers activates them.
		/// </summary>
		private void Awake()
		{
            instance = this;
            camObject.SetActive(false);
            content.SetActive(false);
        }
		#endregion

		/// <summary>
		/// For each item, an existing cached instance with the same item only has its damaged and
		/// studied flags refreshed; otherwise a container and a prefab instance are built,
		/// configured for display and cached hidden.
		/// </summary>
		void LoadInventoryPreviewPart2(List<InventoryItemInstance> itemsToLoad)
		{
			foreach (InventoryItemInstance inventoryItemInstance in itemsToLoad)
			{
				bool noItemAlreadyLoaded = true;
				// Scans from the end and stops at the first match, so at most one cached instance
				// is updated per item.
				for (int i = (previewItemLoaded.Count - 1); i >= 0; i--)
				{
					// update condition
					if (previewItemLoaded[i].itemRef == inventoryItemInstance.item)
					{
						previewItemLoaded[i].instanceIsDamaged = inventoryItemInstance.isDamaged;
						previewItemLoaded[i].instanceIsStudied = inventoryItemInstance.isStudied;
						noItemAlreadyLoaded = false;
						break;
					}
				}
				
				if (noItemAlreadyLoaded)
				{
					GameObject go = null;
					IFSCL.RealWorld.InteractiveElement instantiatedInteractiveElement = null;
					GameObject interactiveElementGameObject = null;

					// instantiate new item prefab
					go = new GameObject(inventoryItemInstance.item.nom + "_Container");
					go.transform.SetParent(previewItemContainer.transform);
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
					go.transform.localScale = Vector3.one;


					interactiveElementGameObject = (GameObject.Instantiate(inventoryItemInstance.item.prefab, go.transform) as GameObject);
					// Returning here ends the whole method, so items later in the list are not
					// loaded on this call.
					if (interactiveElementGameObject == null)
					{
						MSG.AffCriticalInfo("Missing prefab for inventory item " + inventoryItemInstance.item.nom);
						// This loop only logs diagnostics; it changes nothing.
						foreach (var item in InventoryItem.liste)
						{
							if (inventoryItemInstance.item == item)
                            {
								Debug.Log("whereas object is found and has prefab ? => " + item.prefab);
                            }
						}
						return;
					}
					instantiatedInteractiveElement = interactiveElementGameObject.GetComponent<IFSCL.RealWorld.InteractiveElement>();
					if (instantiatedInteractiveElement == null)
					{
						MSG.AffCriticalInfo("Missing interactiveElement for inventory item " + inventoryItemInstance.item.nom);
						return;
					}

					instantiatedInteractiveElement.useRigidBody = false;

					// then we delete rigibody
					instantiatedInteractiveElement.itemRef = inventoryItemInstance.item;
					instantiatedInteractiveElement.instanceIsDamaged = inventoryItemInstance.isDamaged;
					instantiatedInteractiveElement.instanceIsStudied = inventoryItemInstance.isStudied;
					// Destroy takes effect at the end of the frame, so later
					// GetComponent<Rigidbody>() calls in this method can still find the component.
					if (instantiatedInteractiveElement.GetComponent<Rigidbody>())
					{
						Destroy(instantiatedInteractiveElement.GetComponent<Rigidbody>());
					}

					// animators must keep playing while the game is paused
					Animator[] animators = instantiatedInteractiveElement.GetComponentsInChildren<Animator>(true);
					foreach (var item in animators)
					{
						// Unscaled time keeps animations running even when Time.timeScale is 0.
						item.updateMode = AnimatorUpdateMode.UnscaledTime;
					}

					if (instantiatedInteractiveElement.itemRef)
					{
						go.transform.localPosition = instantiatedInteractiveElement.itemRef.replacePos;
						go.transform.localRotation = Quaternion.Euler(instantiatedInteractiveElement.itemRef.replaceRot);
						go.transform.localScale = instantiatedInteractiveElement.itemRef.replaceScale;
					}
					if (inventoryItemInstance.isDamaged)
					{
						// The suffix lets damaged and undamaged instances of the same item be told
						// apart by name.
						instantiatedInteractiveElement.name = inventoryItemInstance.GetNom() + "DMG_Instance";
					}
					else
					{
						instantiatedInteractiveElement.name = inventoryItemInstance.GetNom() + "_Instance";
					}

					if (instantiatedInteractiveElement.GetComponent<Collider>())
					{
						instantiatedInteractiveElement.GetComponent<Collider>().enabled = false;
					}

					// finalize
					previewItemLoaded.Add(instantiatedInteractiveElement);
					// Only the root and objects holding a MeshFilter take the container's layer;
					// other children keep their own.
					instantiatedInteractiveElement.gameObject.layer = previewItemContainer.layer;
					MeshFilter[] meshFilters = instantiatedInteractiveElement.GetComponentsInChildren<MeshFilter>(true);
					foreach (MeshFilter meshFilter in meshFilters)
					{
						meshFilter.gameObject.layer = previewItemContainer.layer;
					}

					if (instantiatedInteractiveElement.GetComponent<Rigidbody>())
					{
						instantiatedInteractiveElement.GetComponent<Rigidbody>().useGravity = false;
						instantiatedInteractiveElement.GetComponent<Rigidbody>().isKinematic = true;
					}

					// Only the root's MeshRenderer is changed; renderers on children keep their
					// settings.
					if (instantiatedInteractiveElement.GetComponent<MeshRenderer>())
					{
						instantiatedInteractiveElement.GetComponent<MeshRenderer>().receiveShadows = false;
						instantiatedInteractiveElement.GetComponent<MeshRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
						instantiatedInteractiveElement.GetComponent<MeshRenderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
						instantiatedInteractiveElement.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						instantiatedInteractiveElement.GetComponent<MeshRenderer>().allowOcclusionWhenDynamic = false;
					}

					instantiatedInteractiveElement.transform.localPosition = Vector3.zero;
					instantiatedInteractiveElement.transform.localRotation = Quaternion.identity;
					// New instances stay hidden until UpdateItems or OnOpenGainOverlay activates
					// them; after a load, itemInstanceREF points to the last one created.
					instantiatedInteractiveElement.gameObject.SetActive(false);
                    itemInstanceREF = instantiatedInteractiveElement;
                }
			}
		}


		#region Configuration
		/// <summary>
		/// -1 means nothing is selected and hides every instance. Otherwise each instance is shown
		/// only if both its item and its damaged flag match the possessed entry at that index.
		/// Example: if the selection resolves to a damaged X, a cached undamaged X stays hidden.
		/// </summary>
		public void UpdateItems(int selectedInventoryItem)
		{
			if (selectedInventoryItem == -1)
			{
				foreach (IFSCL.RealWorld.InteractiveElement interactInstance in previewItemLoaded)
				{
					interactInstance.gameObject.SetActive(false);
				}
			}
			else
			{
				foreach (IFSCL.RealWorld.InteractiveElement interactInstance in previewItemLoaded)
				{
					// The same lookup, with the same arguments, is repeated for each cached
					// instance.
					InventoryItemInstance inventoryItemInstance = InventoryManager.GetPossessedFromInventoryIndex(selectedInventoryItem, IFSCL.UI.MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag);
					if (inventoryItemInstance == null)
					{
						interactInstance.gameObject.SetActive(false);
					}
					else
					{
						interactInstance.gameObject.SetActive(interactInstance.itemRef == inventoryItemInstance.item && interactInstance.instanceIsDamaged == inventoryItemInstance.isDamaged);
						if (interactInstance.gameObject.activeSelf)
						{
							// If no instance matches, itemInstanceREF keeps its previous value.
							itemInstanceREF = interactInstance; // BOOK USE
						}
					}
				}

				// The shown item may now be an opened book, so camera control is re-evaluated.
				UpdateCamBook(insideInventoryCircle);
			}
		}

		/// <summary>
		/// Only the containers' local transforms are changed, back to each item's replace values as
		/// set at creation; the camera is not touched.
		/// </summary>
		public void ResetCamAngleToScriptable()
		{
			foreach (IFSCL.RealWorld.InteractiveElement interactInstance in previewItemLoaded)
			{
				if (interactInstance.itemRef)
				{
					interactInstance.gameObject.transform.parent.transform.localPosition = interactInstance.itemRef.replacePos;
					interactInstance.gameObject.transform.parent.transform.localRotation = Quaternion.Euler(interactInstance.itemRef.replaceRot);
					interactInstance.gameObject.transform.parent.transform.localScale = interactInstance.itemRef.replaceScale;
				}
			}
		}

		#endregion

		#region Specific inventory states function call checks

		/// <summary>
		/// True when no instance is referenced, when it is not a book, or when the book is closed.
		/// </summary>
		public bool NotShowingOpenedBook()
		{
			return itemInstanceREF == null
				|| !itemInstanceREF.itemRef.IsBOOK()
				|| (itemInstanceREF.itemRef.IsBOOK() && itemInstanceREF.openCloseStatus == OpenCloseStatus.Closed);
		}

		/// <summary>
		/// Control is enabled only if it is currently off and the pointer is inside the circle.
		/// Showing an opened book turns it off and zeroes the container rotation. Leaving the
		/// circle is handled by OnPointerExitCircle, not here.
		/// </summary>
		public void UpdateCamBook(bool insideCircle)
		{
			if (camControl == null)
				return;

			if (NotShowingOpenedBook())
			{
				if (!camControl.enabled && insideCircle)
				{
					if (itemInstanceREF != null)
						Debug.Log("itemInstanceREF.itemRef.name = " + itemInstanceREF.itemRef.name);
					camControl.enabled = true;
				}
			}
			else if (camControl.enabled)
			{
				Debug.Log("setCamControl to false");
				camControl.enabled = false;
				previewItemContainer.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			}
		}

		/// <summary>
		/// Collects the possessed items of the current swap. The extra item is added only when it
		/// is not already possessed, wrapped in the reused temporary instance.
		/// </summary>
		public void LoadInventoryPreviews(InventoryItem additionalGainItem = null)
		{
			if (additionalGainItem == null)
				Debug.Log("LoadInventoryPreviews - no additionalGainItem ");
			else
				Debug.Log("LoadInventoryPreviews - additionalGainItem " + additionalGainItem.nom);


			// objects to add in the 3d preview
			List<InventoryItemInstance> itemsToLoad = new List<InventoryItemInstance>();
			foreach (InventoryItemInstance inventoryItemInstance in InventoryManager.GetPossessedItemList(InventoryManager.currentSwap))
			{
				itemsToLoad.Add(inventoryItemInstance); // [i] = current Inventory Manager instance item
			}

			// we include the additionalGainItem without adding it to the inventory through this instancie
			if (additionalGainItem != null)
			{
				if (!InventoryManager.IsItemInstancePossessed(additionalGainItem, InventoryManager.currentSwap))
				{
					if (inventoryRenderingTemp_additional == null)
					{
						inventoryRenderingTemp_additional = ScriptableObject.CreateInstance<InventoryItemInstance>();
					}
					inventoryRenderingTemp_additional.item = additionalGainItem;
					itemsToLoad.Add(inventoryRenderingTemp_additional);
				}
			}
			
			LoadInventoryPreviewPart2(itemsToLoad);
		}

		#endregion


		#region UI Events Functions
		public void OnCloseInventoryMenu_OrQuickDisplay()
		{
			insideInventoryCircle = false;
			// Rotations are saved before hiding so the next inventory opening restores this angle.
			lastInventory_CamAngle = camControl.targetRotation;
			lastInventory_transformTargetRotation = camControl.transformTarget.rotation;

			camObject.SetActive(false);
			content.SetActive(false);
			foreach (IFSCL.RealWorld.InteractiveElement interactiveElement in previewItemLoaded)
			{
				if (interactiveElement != null)
				{
					interactiveElement.gameObject.SetActive(false);
				}
			}
		}

		public void OnItemSelected()
		{
			// Rotation is turned off on selection; UpdateItems or entering the circle can turn it
			// back on.
			if (camControl != null)
				camControl.enabled = false;
		}

		public void OnPointerEnterCircle()
		{
			insideInventoryCircle = true;
			UpdateCamBook(true);
		}

		public void OnPointerExitCircle()
		{
			camControl.enabled = false;
			insideInventoryCircle = false;
		}

		public void OnHideRecap()
		{
			if (itemInstanceREF != null && itemInstanceREF.itemRef.IsBOOK())
			{
				itemInstanceREF.GetComponent<SimpleBook>().Close_Book(false, false);
			}
		}

		/// <summary>
		/// Unlike the inventory close, this saves no rotations, so the gain view always reopens at
		/// lastGain values.
		/// </summary>
		public void OnCloseGainOverlay()
		{
			camObject.SetActive(false);
			content.SetActive(false);

			foreach (IFSCL.RealWorld.InteractiveElement interactiveElement in previewItemLoaded)
			{
				if (interactiveElement != null)
				{
					interactiveElement.gameObject.SetActive(false);
				}
			}
		}

		public void TryLoadPreview(InventoryItem item)
		{
			LoadInventoryPreviews(item);
			// The camera GameObject is activated directly, in addition to camObject.
			cam.gameObject.SetActive(true);

			UpdateCamBook(insideInventoryCircle);
		}

        /// <summary>
        /// Order matters: objects are activated and instances loaded before rotations are restored.
        /// Control stays off until the pointer enters the circle.
        /// </summary>
        public void OnOpenInventoryMenu_OrQuickInventory()
		{
			camObject.SetActive(true);
			content.SetActive(true);
			LoadInventoryPreviews();
			camControl.rotationSpeed = 120f;
			camControl.targetRotation = lastInventory_CamAngle;
			camControl.transformTarget.rotation = lastInventory_transformTargetRotation;
			camControl.ResetSpeed();
			camControl.enabled = false;
		}

        public void OnOpenGainOverlay(InventoryItem item)
		{
			camObject.SetActive(true);
			content.SetActive(true);
			TryLoadPreview(item);
			// Turned off after TryLoadPreview, whose UpdateCamBook call may have enabled it.
			camControl.enabled = false;

			foreach (IFSCL.RealWorld.InteractiveElement interactiveElement in previewItemLoaded)
			{
				// Matching here ignores the damaged flag, so every cached instance of the gained
				// item is shown.
				interactiveElement.gameObject.SetActive(interactiveElement.itemRef == item);
			}
			camControl.rotationSpeed = 120f;
			camControl.transformTarget.rotation = lastGain_transformTargetRotation;
			camControl.targetRotation = lastGain_CamAngle;
			camControl.ResetSpeed();
		}
		#endregion

		#region Mouse/Finger rayCasting
		/// <summary>
		/// Rays are cast from the preview camera, so they hit objects in the preview scene.
		/// </summary>
		public Ray GetScreenPointToRay(Vector2 hit)
		{
			return cam.ScreenPointToRay(hit);
		}
		public Ray GetViewportPointToRay(Vector2 hit)
		{
			return cam.ViewportPointToRay(hit);
		}
		public Ray GetViewportPointToRay(RaycastHit hit)
		{
			// textureCoord is the hit's UV in 0..1, read here as a viewport point of the preview
			// camera.
			return cam.ViewportPointToRay(hit.textureCoord);
		}
		#endregion

	}
}
