// Overrides of MonitorAutobus under names that MonitorScreen does not declare and nothing calls; moved here unchanged from MonitorAutobus.cs, out of the build.
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.UI;
using static IFSCL.GlobalMap3D;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorAutobus : MonitorScreen
    {
        public override RealMapItem GetInternallySelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }
        public override void SetInternalSelectedItem(RealMapItem _itemToConvert)
        {
            selectedItem = _itemToConvert as RealAutobus;
            base.SetSelectedItem(_itemToConvert);
        }
        public override void OnPostShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.fighterAircraft, true);
                UpdateItem3D();
            }
        }
    }
}
