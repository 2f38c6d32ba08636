/*
 * Shows the selected autobus's travel progress and switches the global 3D map's autobus monitor
 * mode on when the screen is shown and off when it is hidden. OnShow also calls UpdateItem3D,
 * which shows the 3D autobus container only while the selection is the attack target. Update fills
 * the text and gauge, or shows a placeholder when nothing is selected.
 */
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.UI;
using static IFSCL.GlobalMap3D;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorAutobus : MonitorScreen
    {
        public RealAutobus selectedItem;

        public TextMeshProUGUI chargeTXT;
        public Image chargeJauge;

        #region Get
        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }
        #endregion

        #region Set
        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            // The as-cast leaves selectedItem null for any item that is not a RealAutobus, so
            // Update then shows the placeholder, while the base still receives the original item.
            selectedItem = _itemToConvert as RealAutobus;
            base.SetSelectedItem(_itemToConvert);
        }

        #endregion

        #region Display
        public override void OnHide()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.autobus, false);
            }
        }

        public override void OnShow()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.autobus, true);
                UpdateItem3D();
            }
        }

        public void UpdateItem3D()
        {
            // This compares the selection with the shared attack target by reference; a null
            // selection always hides the container.
            if (selectedItem != null && selectedItem == RealMapItem.attackTarget)
            {
                GlobalMap3D.instance.autobusContainer.SetActive(true);
            }
            else
            {
                GlobalMap3D.instance.autobusContainer.SetActive(false);
            }
        }
        #endregion
        #region Update
        public void Update()
        {
            if (selectedItem != null)
            {
                // While this story constant is on, the real progress is replaced by the
                // calculation message and a full gauge.
                if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn())
                {
                    chargeTXT.text = MSG.GetSentence("calculationInProgress");
                    chargeJauge.fillAmount = 1f;
                }
                else
                {
                    // The 000 pattern pads to three digits, so 7 prints as 007%.
                    chargeTXT.text = string.Format("{0:000}%", selectedItem.totalPercentTraveled);
                    chargeJauge.fillAmount = selectedItem.totalPercentTraveled / 100;
                }
            }
            else
            {
                chargeTXT.text = "--";
                chargeJauge.fillAmount = 0;
            }
        }
        #endregion
    }
}
