using UnityEngine;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.UI
{
    /// <summary>
    /// This class represent an In-World Inventory for Book Items.
    /// </summary>
    public class InventoryDisplayBase : MonoBehaviour
    {
        /// <summary>
        /// This event will triggered when the pointer enter the box which zoom the item.
        /// </summary>
        public static void OnPointerEnterCircle()
        {
            // Static so UI events can reach it without a reference; requires
            // InventoryRendering.instance to be set first.
            InventoryRendering.instance.OnPointerEnterCircle();
        }

        /// <summary>
        /// This event will triggered when the pointer exit the box which zoom the item.
        /// </summary>
        public static void OnPointerExitCircle()
        {
            InventoryRendering.instance.OnPointerExitCircle();
        }

        /// <summary>
        /// This event will triggered when clicking on the circle on the right, next button.
        /// </summary> 
        public static void OnClickNextPage()
        {
            // Page turns only apply when an item is being viewed and it is a book; otherwise the
            // click does nothing.
            if (InventoryRendering.instance.itemInstanceREF != null && InventoryRendering.instance.itemInstanceREF.itemRef.IsBOOK())
            {
                // Assumes the viewed book item has a SimpleBook somewhere in its children; without
                // one this call fails.
                InventoryRendering.instance.itemInstanceREF.GetComponentInChildren<SimpleBook>().NextPage();
            }
        }

        /// <summary>
        /// This event will triggered when clicking on the circle on the left, previous page button
        /// </summary>
        public static void OnClickPrevPage()
        {
            // Same guard as the next-page click, so both buttons behave alike on non-book items.
            if (InventoryRendering.instance.itemInstanceREF != null && InventoryRendering.instance.itemInstanceREF.itemRef.IsBOOK())
            {
                InventoryRendering.instance.itemInstanceREF.GetComponentInChildren<SimpleBook>().PrevPage();
            }

        }
    }
}
