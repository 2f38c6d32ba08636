/*
 * Shows one inventory slot as a menu button. Its index id picks a possessed item under the current
 * item tag. InitFirst names the button from a static counter kept per menu origin, copies the
 * serialized button and text into the base fields, and then runs the base init. ActionB_I hands
 * either the item name or empty content to SetContent. The AfterSetContent override sets the
 * label, draws the sprite and colored hint through SetVisual, and switches the button on or off.
 * The item tag comes from the interaction overlay when it is visible, and from the pause menu's
 * inventory display otherwise.
 */
using UnityEngine;
using IFSCL.RealWorld.Inventory;

/**
 * -> ButtonItem
 * 
 * Bouton pour un Item d'un inventaire.
 * 
 */

namespace IFSCL.UI
{
	public class ButtonItem : MenuButton
	{
		#region Public Members
		public UnityEngine.UI.Image visual;
		public UnityEngine.UI.Button btt;
		public TMPro.TextMeshProUGUI TXT;

		public _2dxFX_AL_HSV visualColor;
		public UnityEngine.UI.Image colorHint;
		#endregion

		#region Static Members
		/// <summary>
		/// These counters are shared by every ButtonItem and keep rising until RAZ. For example,
		/// the third menuPause button gets the name "bloc2".
		/// </summary>
		private static int idb_menuPause = 0;
		private static int idb_interactivePanel = 0;
		#endregion

		#region Init
		public override void InitFirst()
		{
			// With no origin, this only logs an error. Init still goes on and the object name is
			// left unchanged.
			if (menuOrigin == MenuOrigin.none)
				UnityEngine.Debug.LogError("no inventory origin for displayed button items");
			else{
			switch (menuOrigin)
			{
				case MenuOrigin.menuPause:
			base.name = "bloc" + idb_menuPause;
			idb_menuPause += 1;
					break;
				
				case MenuOrigin.interactivePanel:
			base.name = "bloc" + idb_interactivePanel;
			idb_interactivePanel += 1;
					break;
				
				default:
					break;
				}
				   }

			// The base fields are filled from the serialized references before base.InitFirst
			// runs.
			bt = btt;
			texte = TXT;
			if (colorHint)
				colorHint.gameObject.SetActive(false);

			base.InitFirst();
		}

		/// <summary>
		/// Restarts the naming. Without this call, new buttons carry on from the old count, so
		/// after five earlier buttons the next one is "bloc5".
		/// </summary>
		public static void RAZ() { idb_menuPause = 0; idb_interactivePanel = 0; }
		#endregion

		#region Actions
		public void ActionB_I(BtnLineStatus blStatus, ItemTag _itemTag)
		{
			// A slot is filled only when id is below the possessed count. With 3 items, ids 0 to 2
			// show names and id 3 takes the empty branch.
			if (id < InventoryManager.GetItemPossessedCount(_itemTag) && InventoryManager.GetItemPossessedCount(_itemTag) > 0)
			{
				IFSCL.RealWorld.Inventory.InventoryItemInstance WantedItem = InventoryManager.GetPossessedFromInventoryIndex(id, _itemTag);
				if (blStatus == BtnLineStatus.LeftClick || blStatus == BtnLineStatus.Init)
				{
					// The item name goes in as the untranslated word (translateFirstWord false)
					// and as the description.
					SetContent(blStatus, "", WantedItem.GetNom(), false, true, WantedItem.GetNom(), null, false, null, false, true);
				}
			}
			else
			{
				if (blStatus == BtnLineStatus.LeftClick || blStatus == BtnLineStatus.Init)
				{
					// futureOnly is true here, so AfterSetContent turns the empty slot off.
					SetContent(blStatus, "", "", false, false, "", null, false, null, true, true);
				}
			}
		}

        protected override void AfterSetContent(
            BtnLineStatus blAction,
            string wordToTranslate = "",
            string translatedValue = "",
            bool translateFirstWord = true,
            bool hasDescription = false,
            string replaceDescription = "",
            LevelableOption original_Level = null,
            bool picVariation=false, 
            LevelableOption disableIfDisabled =null,
            bool futureOnly = false,
            bool hasGradation = true)         
        {
            // Initialization
            if (texte != null)
            {
                if (translateFirstWord) texte.text = MSG.GetWord(wordToTranslate).UppercaseFirst();
                else texte.text = wordToTranslate.UppercaseFirst();
            }

            SetVisual();

            // Interaction
            if (bt == null || bt.interactable == false || futureOnly)
            {
                SetToOff();
                return;
            }

            SetToOn();
        }
		#endregion

		#region Item
		private IFSCL.ItemTag GetCurrentItemTag()
		{
			// The visible interaction overlay takes priority over the pause menu's inventory tag.
			if (RealWorldCanvas.instance && RealWorldCanvas.IsInteractionOverlayVisible())
				return RealWorldCanvas.instance.GetInteractionOverlayTag();
			return MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag;
		}

		public IFSCL.RealWorld.Inventory.InventoryItemInstance GetItemReferenced()
		{
			return InventoryManager.GetPossessedFromInventoryIndex(id, GetCurrentItemTag());
		}

		private void SetVisual()
		{
            
			var Set_inventory = GetCurrentItemTag();

			// An empty slot hides the hint, and SetToOff disables the sprite.
			if (id >= InventoryManager.GetItemPossessedCount(Set_inventory) || InventoryManager.GetItemPossessedCount(Set_inventory) == 0)
			{
				if (colorHint)
					colorHint.gameObject.SetActive(false);

				SetToOff();
				return;
			}
			visual.enabled = true;
			var Set = InventoryManager.GetPossessedFromInventoryIndex(id, Set_inventory);
			visual.sprite = Set.item.itemSprite;
			if (colorHint)
			{
				// The hint starts hidden. Only a matching case below shows it, so a CD with any
				// other portability keeps it hidden.
				colorHint.gameObject.SetActive(false);
				if (Set.item.DoesFiltersContains(IFSCL.ItemTag.CD)) {
					switch (Set.item.programPortability) {
						case IFSCL.RealWorld.Inventory.ProgramPortability.installer:
							colorHint.gameObject.SetActive(true);
							colorHint.color = new Color32(0x73, 0xC8, 0x8C, 0xFF);
							break;
						case IFSCL.RealWorld.Inventory.ProgramPortability.standalone:
							colorHint.gameObject.SetActive(true);
							colorHint.color = new Color32(0x96, 0xC8, 0x73, 0xFF);
							break;

					}
				}
				// This check does not depend on the CD check, so an item that has both the CD and
				// BOOK filters can get its CD color replaced here.
				if (Set.item.DoesFiltersContains(IFSCL.ItemTag.BOOK))
				{
					
					if (Set.item.hasStudyFeature && Set.isStudied==false) {
						colorHint.gameObject.SetActive(true);
						colorHint.color = new Color32(0x50, 0xE6, 0xFF, 0xFF);
					}			
				}

				else if (Set.item.DoesFiltersContains(IFSCL.ItemTag.FD))
				{
					if (Set.item.programCodeType == CdContentType.securityBoot)
					{
						// securityBoot shows the hint without setting a color, so it keeps
						// whatever color it last had.
						colorHint.gameObject.SetActive(true);
					}
					else if (Set.item.programCodeType == CdContentType.READY_TO_WRITE)
					{
						colorHint.gameObject.SetActive(true);
						colorHint.color = Cartouche.GetReadyToStructureColors()[0];
					}
					else
					{
						// Coding statuses not listed below leave the hint hidden. readyToCompile
						// takes palette index 1, while the others take index 0.
						CodingStatus statusToShow = Set.GetSoftwareCode(false).codingStatus;
						switch (statusToShow)
						{
							case CodingStatus.readyToStructure:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetReadyToStructureColors()[0];
								break;
							case CodingStatus.readyToEdit:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetReadyToEditColors()[0];
								break;

							case CodingStatus.needsCodeSession:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetNeedCodeSessionCodeColors()[0];
								break;
							case CodingStatus.readyToCompile:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetReadyToCompileColors()[1];
								break;
							case CodingStatus.readyToSync:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetReadyToSyncColors()[0];
								break;							
							case CodingStatus.underRevision:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetUnderRevisionColors()[0];
								break;
							case CodingStatus.needsRevision:
								colorHint.gameObject.SetActive(true);
								colorHint.color = Cartouche.GetNeedRevisionColors()[0];
								break;
						}
                    }
				}
			}
		}
		#endregion

		#region Status
		public override void SetToOff(bool _isFuture = false)
		{
			// Always passes false to the base call, whatever _isFuture holds.
			base.SetToOff(false);
			// A null baseCouleur is logged as a sign that InitFirst has not run. Each use below is
			// guarded, so only the null fields are skipped.
			if (baseCouleur == null)
				UnityEngine.Debug.LogWarning("cannot find baseCouleur on buttonItem " + gameObject.name + " this is likely an issue (doesn't got 'initFirst')");
            if (visual!=null)
                visual.enabled = false;
            if (baseCouleur!=null)
                baseCouleur.color = ColorParameterList.instance.menuItemAlpha;
            if (texte!=null)
                texte.color = ColorParameterList.instance.menuBlocTextColorGrey;
			// Saturation 0 greys out the HSV effect. SetToOn sets it back to 1.
			if (visualColor != null)
				visualColor._Saturation = 0f;
		}

        public override void SetToOn()
		{			
            base.SetToOn();
            if (baseCouleur != null) baseCouleur.color = ColorParameterList.instance.menuBlocItemColorGreen;
			if (texte != null) texte.color = ColorParameterList.instance.menuBlocTextColorBlue;
			if (visualColor != null)
				visualColor._Saturation = 1f;
		}
		#endregion

	}
}
