/*
 * Physical scan panel: an openable, lockable element holding a chip reader, a screen, per-gauge
 * highlight objects and sounds. Lock and Unlock toggle hasLock, the switch's action and the
 * animator's Lock flag, and clicks open the panel only while it is unlocked. Chip insertion and
 * removal pass to the canvas. Screen lighting, the looping sound and the highlights are derived
 * from the chip and the gauges' lock state.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld.Holosocle
{
	public class HolosocleScanPanel : InteractiveElementLink
	{
		/// <summary>
		/// Read by PreOpen_OnClick; set only through Lock and Unlock.
		/// </summary>
		public bool hasLock;

		public InteractiveElement switchInteractor;

		public GameObject[] covers;

		public HolosocleCanvas uiCanvas;

		public LecteurChip lecteurChip;

		public GameObject feedbackReadyToSend;

		public GameObject[] calibrationLockHighlights;

		public GameObject screenOn;

		public GameObject screenOff;

		public AudioClip holopanelScreenOn;

		public AudioClip holopanelScreenOff;

		public AudioClip sendDataSuccess;

		public AudioClip sendDataFailed;

		public AudioClip lockSuccess;

		public AudioClip lockFailed;

		public AudioSource audioSource;

		public AudioSource audioSourceLoop;

		/// <summary>
		/// A calibrated chip is handled like a removal: the gauges unload instead of starting a new
		/// calibration.
		/// </summary>
		public void OnAddingChip(ChipCode chipCode)
		{
			if (chipCode.calibrated)
			{
				uiCanvas.OnRemovingChip();
			}
			else
			{
				uiCanvas.OnAddingChip();
			}
		}

		/// <summary>
		/// Highlights 0 to 2 mirror gauges 0 to 2; with no chip, all are off.
		/// </summary>
		public void UpdateCalibrationHighlights()
		{
			if (lecteurChip.HasCurrentItem())
			{
				calibrationLockHighlights[0].SetActive(uiCanvas.IsLockOk(0));
				calibrationLockHighlights[1].SetActive(uiCanvas.IsLockOk(1));
				calibrationLockHighlights[2].SetActive(uiCanvas.IsLockOk(2));
			}
			else
			{
				calibrationLockHighlights[0].SetActive(false);
				calibrationLockHighlights[1].SetActive(false);
				calibrationLockHighlights[2].SetActive(false);
			}
		}

		public void OnRemovingChip()
		{
			uiCanvas.OnRemovingChip();

			UpdateCalibrationHighlights();
		}


		/// <summary>
		/// Starts covered, with no loop sound, a dark screen and no ready feedback.
		/// SetScreenLighting(false) acts only if screenOn is currently active.
		/// </summary>
		public void Awake()
		{
			foreach (GameObject t in covers)
			{
				t.SetActive(true);
			}

			audioSourceLoop.enabled = false;
			SetScreenLighting(false);
			feedbackReadyToSend.SetActive(false);
		}

		public void AnmOnOpenCompleted()
		{
			Debug.Log("AnmOnOpenCompleted " + gameObject.name);
			switchInteractor.AnmOnOpenCompleted();
		}

		public void AnmOnCloseCompleted()
		{
			Debug.Log("AnmOnCloseCompleted " + gameObject.name);
			switchInteractor.AnmOnCloseCompleted();
		}


		/// <summary>
		/// A locked panel is closed if it was open, and its switch stops responding.
		/// </summary>
		public void Lock()
		{
			hasLock = true;

			Debug.Log("LockHoloscanPanel");
			if (switchInteractor.openCloseStatus == OpenCloseStatus.Open)
			{
				switchInteractor.Close();
			}

			switchInteractor.hasSwitchAction = false;
			switchInteractor.overrideAnimator.SetBool("Lock", true);
		}

		public void UpdateReadyToSendFeedback(bool onOff)
		{
			feedbackReadyToSend.SetActive(onOff);
		}

		public void Unlock()
		{
			hasLock = false;

			Debug.Log("UnlockHoloscanPanel");
			switchInteractor.hasSwitchAction = true;
			switchInteractor.overrideAnimator.SetBool("Lock", false);
		}

		public override void PreOpen_OnClick()
		{
			if (hasLock)
			{
				BubbleThoughtManager.Call(BubbleT.mecanismLocked);
			}
			else
			{
				interactiveElement.Open();
			}
		}

		/// <summary>
		/// Restores saved state: reopens the panel if it was saved open, then applies the lock. If
		/// it was saved both open and locked, Lock closes it again.
		/// </summary>
		public void LoadFromSave(OpenCloseStatus _ocs, bool _hasLock)
		{
			if (_ocs == OpenCloseStatus.Open)
			{
				interactiveElement.Open(true);
			}

			if (_hasLock)
			{
				Lock();
			}
			else
			{
				Unlock();
			}
		}

		/// <summary>
		/// The early return means a sound plays only on a real change. Clips come from the
		/// singleton's panel. CheckAudioLoop runs after the screen objects switch because it reads
		/// screenOn.
		/// </summary>
		public void SetScreenLighting(bool onOff)
		{
			if (screenOn.activeSelf == onOff) return;
			Debug.Log("SetScreenLighting " + onOff);
			if (onOff)
			{
				PlaySound(HolosocleManager.instance.panel.holopanelScreenOn);
			}
			else
			{
				PlaySound(HolosocleManager.instance.panel.holopanelScreenOff);
			}

			screenOn.SetActive(onOff);
			screenOff.SetActive(!onOff);

			CheckAudioLoop();
		}

		/// <summary>
		/// The loop sound plays only while the screen is on and at least one gauge is not locked.
		/// </summary>
		public void CheckAudioLoop()
		{
			if (screenOn.activeSelf && !uiCanvas.IsAllLockOk())
			{
				audioSourceLoop.enabled = true;
			}
			else
			{
				audioSourceLoop.enabled = false;
			}
		}

		public void PlaySound(AudioClip _clip)
		{
			audioSource.PlayOneShot(_clip);
		}
	}
}
