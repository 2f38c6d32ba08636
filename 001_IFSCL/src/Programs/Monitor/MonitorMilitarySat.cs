/*
 * Monitor screen that keeps its selection only when it is a RealSatellite, and returns that stored
 * field when read.
 */
using UnityEngine;

namespace IFSCL.Programs.Monitor
{
    public class MonitorMilitarySat : MonitorScreen
    {        
        public RealMapItem selectedItem;

        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            // Non-satellite items become null here, while the base call still receives the uncast
            // item.
            selectedItem = _itemToConvert as RealSatellite;
            base.SetSelectedItem(_itemToConvert);
        }
    }
}
