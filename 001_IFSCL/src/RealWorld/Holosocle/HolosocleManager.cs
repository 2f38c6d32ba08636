/*
 * Singleton, assigned in Awake, that owns the scan panel, locks it on Start and routes lock
 * attempts by gauge index to the canvas, holoManager and panel feedback.
 */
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

		/// <summary>
		/// Without a chip nothing is locked and the ready feedback goes off. A gauge already locked
		/// shows the already-done bubble and is only re-queried. Otherwise a successful lock
		/// notifies holoManager, and once all gauges are locked the completion call fires and the
		/// ready feedback shows. Highlights refresh in every case.
		/// </summary>
		public void LockCRD(int a)
		{
			if (panel.lecteurChip.HasCurrentItem())
			{
				if (panel.uiCanvas.gauges[a].locked)
				{
					if (panel.uiCanvas.gauges[a].locked)
					{
						BubbleThoughtManager.Call(BubbleT._122_lock_already_done);
					}

					panel.uiCanvas.LockCRD(a);
				}
				else
				{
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


		/// <summary>
		/// The panel follows the lab holomap: unlocked while it is activated, locked otherwise.
		/// </summary>
		public void UpdateLockState()
		{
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
