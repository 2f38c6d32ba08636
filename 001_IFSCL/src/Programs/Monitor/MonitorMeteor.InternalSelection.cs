/*
 * Keeps the meteor selection and drives its 3D preview through prefabLink. The external and
 * internal setters both store the item as RealMeteore and pass it to base SetSelectedItem, so both
 * getters read one field. Show, post-show and hide each set the map's monitor mode to none in play
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorMeteor : MonitorScreen
    {
        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            Debug.Log("e" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;
            base.SetSelectedItem(_itemToConvert);
        }
        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        /// <summary>
        /// The internal selection is not kept apart: it overwrites the same field the external
        /// setter uses.
        /// </summary>
        public override void SetInternalSelectedItem(RealMapItem _itemToConvert)
        {
            Debug.Log(" - " + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;
            base.SetSelectedItem(_itemToConvert);
        }

        public override RealMapItem GetInternallySelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        public override void OnHide()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.none, true);
            }
            // These prefabLink calls sit outside the play-mode guard, so they also run in edit
            // mode.
            prefabLink.DisplayAutobus3D(false);
            prefabLink.DisplayMeteor3D(false);
        }

        public override void OnShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.none, true);
            }
            prefabLink.DisplayMeteor3D(true);
            prefabLink.DisplayWhiteBorder(true);
        }
        public override void OnPostShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.none, true);
            }
            // Post-show hides the map grid and turns the meteor model on again.
            prefabLink.DisplayMapGrid(false);
            prefabLink.DisplayMeteor3D(true);
        }
    }
}
