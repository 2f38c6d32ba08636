/*
 * Stores the selected fighter aircraft and, in play mode, turns the global 3D map's
 * fighter-aircraft monitor mode on when the screen is shown and off when it is hidden.
 */
using UnityEngine;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorFighterAircraft : MonitorScreen
    {
        public RealMapItem selectedItem;

        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            // Items that are not RealFighterAircraft become null here, while the base receives the
            // item unchanged.
            selectedItem = _itemToConvert as RealFighterAircraft;
            base.SetSelectedItem(_itemToConvert);
        }
        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }


        public override void OnHide()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.fighterAircraft, false);
            }
        }

        public override void OnShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.fighterAircraft, true);
            }
        }
    }
}
