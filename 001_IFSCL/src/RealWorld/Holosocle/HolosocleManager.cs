using UnityEngine;

namespace IFSCL.RealWorld.Holosocle
{
	public class HolosocleManager : MonoBehaviour
	{
		public HolosocleScanPanel panel;

		public static HolosocleManager instance;

		public HoloManager holoManager;

		public void Awake()
		{
			instance = this;
		}

		public void Start()
		{
			LockPanel();
		}

		public void LockPanel()
		{
			panel.Lock();
		}

		public void UnlockPanel()
		{
			panel.Unlock();
		}

		public void LockCRD(int a)
		{
			if (panel.lecteurChip.HasCurrentItem())
			{
				if (panel.uiCanvas.IsLockOk(a))
				{
					// Relocking an already locked gauge shows a bubble but still calls LockCRD,
					// which returns early because the gauge is frozen.
					if (panel.uiCanvas.gauges[a].locked)
					{
						BubbleThoughtManager.Call(BubbleT._122_lock_already_done);
					}

					panel.uiCanvas.LockCRD(a);
				}
				else
				{
					// LockCRD is true only when the gauge stopped on its target. A miss starts the
					// blink-and-restart coroutine.
					if (panel.uiCanvas.LockCRD(a))
					{
						holoManager.OnLockScan(a);
					}

					if (panel.uiCanvas.IsAllLockOk())
					{
						holoManager.OnLockScanAllCompleted();
						panel.UpdateReadyToSendFeedback(true);
					}
					else
					{
						panel.UpdateReadyToSendFeedback(false);
					}
				}
			}
			else
			{
				panel.UpdateReadyToSendFeedback(false);
			}

			panel.UpdateCalibrationHighlights();
		}

		public void CalibrateChipData()
		{
			// Needs a chip in the reader; otherwise it does nothing.
			if (panel.lecteurChip.currentItem == null) return;

			if (panel.lecteurChip.currentItem.GetChipContent().calibrated)
			{
				BubbleThoughtManager.Call(BubbleT._123_chip_already_calibrated);
			}
			else
			{
				// Calibration succeeds only when every gauge is frozen on its target. Otherwise
				// the chip is marked uncalibrated and the failure sound plays.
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

		public void UpdateLockState()
		{
			// Panel availability follows the holomap activation state.
			if (LabLocManager.instance.holoManager.holomapActivated)
			{
				UnlockPanel();
			}
			else
			{
				LockPanel();
			}
		}
	}
}
