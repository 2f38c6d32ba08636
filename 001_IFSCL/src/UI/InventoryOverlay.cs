/*
 * Keeps one static reference to the inventory overlay and a current item filter chosen from five
 * categories. Start runs FilterItems once, which switches on that filter and then calls
 * UpdateButtonsHighlights.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class InventoryOverlay : UIOverlay 
    {
        /// <summary>
        /// Set in Awake, so if several overlays wake, the last one holds it.
        /// </summary>
        public static InventoryOverlay instance;
        public enum ItemOverlayFilter
        {
            all,
            others,
            storages,
            books,
            scCircuits       
        }

        public ItemOverlayFilter currentFilter;
        public Button[] filterButtons;
        public GameObject itemsContainer;

        public override void Awake()
        {
            // Assigned before base.Awake, so the static reference already points here while the
            // base class's Awake runs.
            instance = this;
            base.Awake();
        }
        
        public void FilterItems()
        {

            switch (currentFilter)
            {
                case ItemOverlayFilter.all:
                    break;
                case ItemOverlayFilter.others:
                    break;
                case ItemOverlayFilter.storages:
                    break;
                case ItemOverlayFilter.books:
                    break;
                case ItemOverlayFilter.scCircuits:
                    break;
            }
            UpdateButtonsHighlights();
        }
        
        public void UpdateButtonsHighlights()
        {

        }
        
        public void Start()
        {
            FilterItems();
        }

        public void SetFilter(ItemOverlayFilter _newFilter)
        {
            // Choosing the current filter again returns early; otherwise the value is only stored,
            // and FilterItems is not called here.
            if (_newFilter == currentFilter) 
            { 
                return;
            }
            currentFilter = _newFilter;
        }

        public InventoryOverlay()
        {

        }
    }
}
