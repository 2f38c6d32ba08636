/*
 * Monitor screen that stores its selection as a RealGravityCenter and reads it back from that
 * field.
 */
using UnityEngine;

namespace IFSCL.Programs.Monitor
{
    public class MonitorGravityCenter : MonitorScreen
    {
        public RealGravityCenter selectedItem;

        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            // Any other item type casts to null here, but the base call still gets the uncast
            // item.
            selectedItem = _itemToConvert as RealGravityCenter;
            base.SetSelectedItem(_itemToConvert);
        }

        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }
    }
}
