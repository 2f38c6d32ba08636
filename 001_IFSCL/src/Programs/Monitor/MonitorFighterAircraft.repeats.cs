// Overrides of MonitorFighterAircraft under names that MonitorScreen does not declare and nothing calls; moved here unchanged from MonitorFighterAircraft.cs, out of the build.
using UnityEngine;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorFighterAircraft : MonitorScreen
    {
        /// <summary>
        /// The internal setter performs the same assignment and passes the original item to the
        /// base SetSelectedItem.
        /// </summary>
        public override void SetInternalSelectedItem(RealMapItem _itemToConvert)
        {
            selectedItem = _itemToConvert as RealFighterAircraft;
            base.SetSelectedItem(_itemToConvert);
        }
        public override RealMapItem GetInternallySelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }
        public override void OnPostShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.fighterAircraft, true);
            }
        }
    }
}
