using System;
using UnityEngine;
using UnityEngine.Rendering;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Save;
using IFSCL.Skid;

namespace IFSCL.VirtualWorld
{

/// <summary>
/// CamRTS derived class for VMap. basically used to override a few functions.
/// </summary>
public class VmapCam : Camera3D_Manager
{
    public static VmapCam instance;
    //Postprocess volume on the cam, is assigned and depends on the status of the sector, if being created/destroyed to a specific Volume Profile.
    public Volume ppVolume;
    public VolumeProfile pp_CreateDestroy;
    public VolumeProfile pp_Normal;
    public bool autoRotateCam;
    public override void Awake()
    {
        instance = this;
        base.Awake();
    }
    /// <summary>
    /// Starts at -99, which is outside the 0 to 3 range, so the first call to SetSensibility always
    /// applies the speeds.
    /// </summary>
    public int currentCamSensibility = -99;
    public void SetSensibility()
    {
        // The speeds are written only when the saved setting has changed and the mouse controller
        // is active. While the controller is disabled (as Init leaves it), the call does nothing,
        // and it retries on a later call.
        if(SavedSettingsOptions.camSensibility.currentValue != currentCamSensibility && rtsCamMouse != null && rtsCamMouse.isActiveAndEnabled)
        {
            // Zoom speed grows faster than the other speeds, for example 400 to 5000 for normal
            // against 250 to 2000 for very slow.
            switch(SavedSettingsOptions.camSensibility.currentValue)
            {
                //very slow
                case 0:
                rtsCamMouse.MoveSpeed = 250;
                rtsCamMouse.PanSpeed = 250;
                rtsCamMouse.RotateSpeed = 250;
                rtsCamMouse.TiltSpeed = 250;
                rtsCamMouse.ZoomSpeed = 2000;
                break;
                //normal
                case 1:
                rtsCamMouse.MoveSpeed = 400;
                rtsCamMouse.PanSpeed = 400;
                rtsCamMouse.RotateSpeed = 400;
                rtsCamMouse.TiltSpeed = 400;
                rtsCamMouse.ZoomSpeed = 5000;
                break;
                //fast
                case 2:
                rtsCamMouse.MoveSpeed = 1000;
                rtsCamMouse.PanSpeed = 1000;
                rtsCamMouse.RotateSpeed = 1000;
                rtsCamMouse.TiltSpeed = 1000;
                rtsCamMouse.ZoomSpeed = 10000;
                break;
                //very fast
                case 3:
                rtsCamMouse.MoveSpeed = 1400;
                rtsCamMouse.PanSpeed = 1400;
                rtsCamMouse.RotateSpeed = 1400;
                rtsCamMouse.TiltSpeed = 1400;
                rtsCamMouse.ZoomSpeed = 16000;
                break;
            }
            // This is recorded even for a value with no matching case, so an unknown value is not
            // checked again until the setting changes.
            currentCamSensibility = SavedSettingsOptions.camSensibility.currentValue;
        }
    }
    /// <summary>
    /// Follows the target while in VMAP.
    /// </summary>
    /// <param name="_followTarget"> The transform that will be followed in VMAP </param>
    /// <param name="_snap"></param>
    public static void DoFollow(Transform _followTarget, bool _snap)
    {
        // instance is only set in Awake, so calls made before then are ignored.
        if(instance)
        {
            instance.rtsCam.Follow(_followTarget, _snap);
        }
    }
    public void EndCenter(Transform followTransform)
    {
        // GetComponent returns null when the followed transform has no LyokoElement, and the call
        // then throws.
        followTransform.GetComponent<LyokoElement>().OnFollowEnd();
    }
    /// <summary>
    /// Restores the camera state from a savegame.
    /// </summary>
    /// <param name="data"> The saved camera data </param>
    public void LoadFromSavegame(GameCamData data)
    {
        rtsCam.LookAt = data.lookAt;
        rtsCam.lookHeight = data.lookHeight;
        rtsCam.LookAtHeightOffset = data.lookHeightOffset;
        rtsCam.Rotation = data.rotation;
        rtsCam.Distance = data.distance;
        rtsCam.Tilt = data.tilt;
        rtsCam.Smoothing = data.smoothing;
        rtCam.fieldOfView = data.fov;
    }
    /// <summary>
    /// Updates the far clip plane of the camera depending on the sector and the camera tilt
    /// </summary>
    /// <param name="_sectorIsNetwork"></param>
    /// <param name="behindLockCam"></param>
    public void UpdateBase(bool _sectorIsNetwork = false, bool _sectorIsCarthage = false, bool behindLockCam = false)
    {
        if (_sectorIsNetwork)
        {
            rtCam.farClipPlane = 3200f;
        }
        else if (_sectorIsCarthage)
        {
            if (rtsCam.transform.rotation.x > 40f || rtsCam.transform.rotation.x > -30f)
            {
                rtCam.farClipPlane = 3000f;
            }
            else
            {
                rtCam.farClipPlane = 4000f;
            }
        }
        else
        {
            if (rtsCam.transform.rotation.x > 40f || rtsCam.transform.rotation.x > -30f)
            {
                rtCam.farClipPlane = 1800f;
            }
            else
            {
                rtCam.farClipPlane = 2000f;
            }
        }
    }

     /// <summary>
    /// Updates whether the user can rotate the camera. behind lock cam always disable rotation
    /// </summary>
    /// <param name="_sectorIsNetwork"></param>
    /// <param name="behindLockCam"></param>
    public void UpdateBaseFast(bool _sectorIsNetwork, bool behindLockCam = false)
    {
        //first to make it a bit less dizzying, set the rtscam parent to the same rotation as the Skidbladnir Virtual Entity
        if(_sectorIsNetwork && SkidbladnirVmap.instance && behindLockCam)
        {
            // Only the yaw of the Skidbladnir parent is copied, so the camera's tilt and distance
            // stay as they are.
            instance.rtsCam.Rotation = SkidbladnirVmap.instance.transform.parent.rotation.eulerAngles.y;
        }
        // Rotation by the user is allowed only when the camera is neither locked behind the target
        // nor rotating by itself.
        instance.rtsCamMouse.AllowRotate = !behindLockCam && autoRotateCam == false;
    }
    /// <summary>
    /// Depending on the status of a sector:
    /// Do a drastic visual postprocessing change
    /// </summary>
    /// <param name="_status"> The status of the current Sector, checked to do the pp change</param>
    public void UpdateOnSectorState(VirtualBuildStatus _status)
    {
        if(_status == VirtualBuildStatus.inCreation || _status == VirtualBuildStatus.inDestruction)
        {
            // The profile is assigned only when it differs, so a repeated call with the same state
            // leaves the volume untouched.
            if(ppVolume.profile != pp_CreateDestroy)
            {
                ppVolume.profile = pp_CreateDestroy;
            }
        }
        else
        {
            if(ppVolume.profile != pp_Normal)
            {
                ppVolume.profile = pp_Normal;
            }
        }
    }
    /// <summary>
    /// Tween the field of view to a value
    /// </summary>
    /// <param name="_v"> The target value of the field of view </param>
    /// <param name="_duration"> The duration of the tween </param>
    public void SetFieldOfView(float _v, float _duration = 0f)
    {
        // Kills any running field of view tween first, so an old tween cannot override an instant
        // set or compete with the new tween.
        rtCam.DOKill();
        // A duration of zero applies the value at once instead of starting a tween.
        if (_duration == 0f)
        {
            rtCam.fieldOfView = _v;
            return;
        }
        rtCam.DOFieldOfView(_v, _duration);
    }
    
    /// <summary>
    /// Disables the mouse control, resets the postprocess profile and hooks the end of follow.
    /// </summary> 
    public void Init()
    {
        // This keeps mouse control off until another part of the game enables it, and
        // SetSensibility waits until then.
        rtsCamMouse.enabled = false;
        ppVolume.profile = pp_Normal;
        // When a follow ends, the followed element is notified through EndCenter.
        rtsCam.OnEndFollow = new Action<Transform>((Transform t) => { EndCenter(t); } );
    }
}

}
