/*
 * Seats the real-world player on a Chair and takes them off again, coordinating camera mode,
 * player controllers, chair animation, location state and a per-chair quit callback. GetOnto
 * stores the chair in current and the callback on the RealPlayer. Leave undoes the seating, clears
 * current and then fires that callback. Init must supply the RealPlayer before either runs, and
 * PosByPupitre re-places the player on whichever chair is current.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Programs;
using IFSCL.UI;

namespace IFSCL.RealWorld {
public class ChairUsageProfile : MonoBehaviour
{
	public RealPlayer realPlayer;
	/// <summary>
	/// Set to true the first time Leave moves the player beside a chair; nothing here sets it back
	/// to false.
	/// </summary>
	public bool firstTimeOut;
	public Chair current;

	// Moving
	public void Leave(bool direct = false, bool andTeleportCloseChair = true) {
		// Leaving while not seated does nothing, so a second Leave call returns at once.
		if (current == null) { return; }

		CameraBrain.instance.cineBrain.m_UpdateMethod = Cinemachine.CinemachineBrain.UpdateMethod.LateUpdate;

		if (Pupitre.IsUsingInterfaceCam())
		{
			CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, andTeleportCloseChair);
			DebugLogList.LogRealPlayer("SWITCH PUPITRE CAM NONE");
		}

		DebugLogList.LogRealPlayer("LeaveChair | direct:" + direct.ToString() + " | andTeleportCloseChair:" + andTeleportCloseChair.ToString());
		current.RotateOut(direct);
		realPlayer.StopSitting();
		Generic_PrgVideo.OnLeaveChair_All();

		// A location of 0 or none only raises a critical message, and the leave carries on.
		if (realPlayer.GetLocationCached() == 0 || realPlayer.GetLocationCached() == LocationProperty.none) { MSG.AffCriticalInfo("realPlayer locationProperty is " + realPlayer.GetLocationCached().ToString()); }


		// Commons tasks for Leaving chair
		if (andTeleportCloseChair)
		{
			DebugLogList.LogRealPlayer("teleport close chair");
			// Only with andTeleportCloseChair is the player moved to the chair's leave position
			// and this object turned to its leave rotation. GetOnto passes false when switching
			// chairs, so the player is not first moved beside the old chair.
			realPlayer.SetTransformPosition(current.GetLeavePos());
			if (!firstTimeOut) { firstTimeOut = true; }
			transform.rotation = current.GetLeaveRot();
		}

		if (CameraBrain.instance.realCameraType == RealCameraType.tps)
		{
			// In third-person view, a location whose base camera is also third-person gets its
			// clear-shot camera raised to priority 100 and tps re-applied; otherwise only the
			// character controller is switched back on.
			if (LocConfig.Get(realPlayer.GetLocationCached()).camTypeBase == RealCameraType.tps)
			{
				LocManager.GetInLoadedList(realPlayer.GetLocationCached()).clearShot.m_Priority = 100;

				Debug.Log("CAM priority of " + LocManager.GetInLoadedList(realPlayer.GetLocationCached()).name + 
				          "set to " + LocManager.GetInLoadedList(realPlayer.GetLocationCached()).clearShot.m_Priority);

				CameraBrain.instance.fpsCamPresetType = FpsCamPresetType.fpsDefault;
				CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.NONE);
			}
			else
			{
				realPlayer.SetCharacterController(true);
			}
		}

		CameraBrain.instance.cam.transform.localRotation = Quaternion.Euler(0, 0, 0);
		
		

		// current is cleared before onQuitChairDelegate runs, so the callback sees the player as
		// no longer seated.
		current = null;
		realPlayer.playerFpsController.enabled = true;
		realPlayer.onQuitChairDelegate?.Invoke();
	}
	public void GetOnto(bool directToScreen, Chair _chair, System.Action delegateOnQuit = null)
	{
		MSG.AffDebugInfo("GetOntoChair");
		if (_chair == null) { MSG.AffCriticalInfo("trying to get onto NULL chair"); }
		realPlayer.tpsCollider.SetTpsHoveredObject(_chair, _chair.GetComponentInChildren<Collider>());
		
		// Outside third-person, and unless going straight to a console screen, the view drops to
		// first-person.
		if (CameraBrain.instance.realCameraType != RealCameraType.tps && directToScreen == false) { CameraBrain.instance.SetCameraType(RealCameraType.fps); }
		if (current != _chair)
		{
			// Switching from another chair leaves it directly and without teleport, which also
			// runs that chair's quit callback before the new one is stored at the end.
			if (current != null) { Leave(true, false); DebugLogList.LogRealPlayer("LeavechairProfile.current before getting onto chair " + _chair.gameObject.name); }
		}

		// The character controller is turned off before the transform is snapped to the seat.
		realPlayer.SetCharacterController(false);
		_chair.RotateIn(directToScreen);
		// Chairs tied to a pupitre face its screen; plain chairs copy fpsPos position and
		// rotation.
		if (_chair.pupitreType != PupitreType.NONE) { realPlayer.FaceInterfaceScreen(_chair.pupitreType); }
		else
		{
			transform.position = _chair.fpsPos.position;
			transform.rotation = _chair.fpsPos.rotation;
		}

		CameraBrain.instance.SetFpsCamPresetByPupitre(_chair.pupitreType);

		if (directToScreen)
		{
			CameraBrain.instance.SetCameraType(RealCameraType.pupitre, _chair.pupitreType);
			CameraBrain.instance.SwitchPupitreCam(_chair.pupitreType);
		}

		realPlayer.playerFpsController.enabled = false;
		current = _chair;
		
		// The first-person follower update and chair sync run after current is assigned, and only
		// when not going straight to the screen.
		if (!directToScreen)
		{
			CameraBrain.instance.fpsVCam.GetComponent<StickToRealPlayer>().DoUpdate();
			CameraBrain.instance.SyncChair();
		}
		realPlayer.PlaySitting();
		
		// If the seat lies in a different bounding-box location than the cached one, the location
		// is updated with camera-type changes blocked, so the move does not override the camera
		// mode set above.
		if (realPlayer.GetLocationCached() != LocationBoundingBox.GetInsidePos(transform.position))
		{
			CameraBrain.instance.disableCamTypeChange = true;
			realPlayer.SetLocationProperties(LocationBoundingBox.GetInsidePos(transform.position));
			CameraBrain.instance.disableCamTypeChange = false;
		}

		realPlayer.onQuitChairDelegate = delegateOnQuit;

	}
	/// <summary>
	/// Must run before Leave or GetOnto, both of which use realPlayer.
	/// </summary>
	public void Init(RealPlayer _rp)
	{
		realPlayer = _rp;
	}

	/// <summary>
	/// Expects a current chair; pupitre chairs set position only and keep the present rotation.
	/// </summary>
	public void PosByPupitre()
	{
		if(current.pupitreType == PupitreType.NONE)
		{
			transform.position = current.fpsPos.position;
			transform.rotation = current.fpsPos.rotation;
		}
		else
		{
			transform.position = Pupitre.GetByPupitreType(current.pupitreType).GetFpsPos();
		}
	}
}
}
