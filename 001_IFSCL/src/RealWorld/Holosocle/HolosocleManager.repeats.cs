/*
 * Calibrates the chip in the panel's reader. An empty reader does nothing, and an already
 * calibrated chip only raises a thought bubble. Otherwise, when every lock is fine, the chip is
 * marked calibrated with the success sound; if not, it is marked uncalibrated with a bubble and
 * the failure sound.
 */
using UnityEngine;

namespace IFSCL.RealWorld.Holosocle
{
	public class HolosocleManager : MonoBehaviour
	{
		public void CalibrateChipData()
		{
			if (panel.lecteurChip.currentItem == null) return;

			if (panel.lecteurChip.currentItem.GetChipContent().calibrated)
			{
				BubbleThoughtManager.Call(BubbleT._123_chip_already_calibrated);
			}
			else
			{
				if (panel.uiCanvas.IsAllLockOk())
				{
					if (panel.lecteurChip.HasCurrentItem())
					{
						panel.lecteurChip.SetCalibration(true);
						panel.UpdateReadyToSendFeedback(false);
						instance.panel.PlaySound(instance.panel.sendDataSuccess);
					}
				}
				else
				{
					if (panel.lecteurChip.HasCurrentItem())
					{
						BubbleThoughtManager.Call(BubbleT._121_aelita_needs_4_locks);
						panel.lecteurChip.SetCalibration(false);
						instance.panel.PlaySound(instance.panel.sendDataFailed);
					}
				}
			}
		}
    }
}
