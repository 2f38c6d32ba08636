/*
 * Shows a selected train's charge on a monitor screen, redrawing the text and gauge each frame
 * from the current selection and a story flag.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Monitor
{
    public class MonitorTrain : MonitorScreen
    {
        public RealTrain selectedItem;

        public TextMeshProUGUI chargeTXT;

        public Image chargeJauge;

        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            // A non-train item casts to null, which Update then shows as "--" with an empty gauge,
            // while the base class still gets the uncast item.
            selectedItem = _itemToConvert as RealTrain;
            base.SetSelectedItem(_itemToConvert);
        }

        public void Update()
        {
            // With a train selected but the flag off, neither branch writes anything, so the text
            // and gauge keep their last values.
            if (selectedItem == null)
            {
                chargeTXT.text = "--";
                chargeJauge.fillAmount = 0;
            }
            else if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn())
            {
                chargeTXT.text = MSG.GetSentence("calculationInProgress");
                chargeJauge.fillAmount = 1;
            }
        }
    }
}
