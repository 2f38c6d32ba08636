/*
 * Monitor screen that stores its selection as a RealSismicCenter and reads it back from that
 * field.
 */
using UnityEngine;

namespace IFSCL.Programs.Monitor
{
    public class MonitorSismicCenter : MonitorScreen
    {
        public RealSismicCenter selectedItem;

        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            // canBeNull is not checked, so this returns null whenever the last item set was some
            // other type.
            return selectedItem;
        }

        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            selectedItem = _itemToConvert as RealSismicCenter;
            base.SetSelectedItem(_itemToConvert);
        }
    }
}
