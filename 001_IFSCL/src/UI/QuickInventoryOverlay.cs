/*
 * Shows and hides an overlay, bracketing its visible time with open and close calls on the shared
 * InventoryRendering instance, and passes paging and pointer events to static InventoryDisplayBase
 * handlers.
 */
using System.Runtime.CompilerServices;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.UI;

public class QuickInventoryOverlay : UIOverlay
{
	public GameObject arrowNextPage;

	public GameObject arrowPrevPage;

	public override void Show()
	{
		base.Show();
		InventoryRendering.instance.OnOpenInventoryMenu_OrQuickInventory();
		foreach (InteractiveElement previewItem in InventoryRendering.instance.previewItemLoaded)
		{
			// Keeps active only the loaded preview whose item matches the item last observed by
			// the pause menu's inventory display, and hides every other preview.
			previewItem.gameObject.SetActive(previewItem.itemRef == MenuBasePause.pauseInstance.inventoryDisplay.latestItemObserved.item);
		}
	}

	public void OnPointerExitCircle()
	{
		InventoryDisplayBase.OnPointerExitCircle();
	}

	public override void Update()
	{
		base.Update();
	}

	public void OnPointerEnterCircle()
	{
		InventoryDisplayBase.OnPointerEnterCircle();
	}

	public override void Hide(bool direct = false)
	{
		base.Hide(direct);
		// Pairs with the open call made in Show.
		InventoryRendering.instance.OnCloseInventoryMenu_OrQuickDisplay();
	}

	public void OnClickNextPage()
	{
		InventoryDisplayBase.OnClickNextPage();
	}

	public void OnClickPrevPage()
	{
		InventoryDisplayBase.OnClickPrevPage();
	}
}
