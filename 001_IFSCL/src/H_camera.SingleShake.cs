/*
 * Drives a Unity camera rig in which the camera sits under a pivot GameObject created in Start:
 * Start wraps the camera in that pivot, seeds the pan and rotation state from it, and keeps the
 * first initial camera as the static CurCamera while disabling the others. Every LateUpdate then
 * runs in a fixed order: hand-held drift, shake offsets, pan input, pan limits and smoothing,
 * pivot rotation input, rotation limits and smoothing, and zoom along the camera's local z. Pan
 * and rotation are written to the pivot, not the camera. Static Shake calls add to CurCamera's
 * shake store, which LateUpdate spends and decays, so Start must have run on an initial camera
 * before they are used.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class H_camera : MonoBehaviour
{
    /// <summary>
    /// When true, Start names the pivot "gameplay" and lets the camera compete to become CurCamera;
    /// when false, Start disables the camera after building its pivot.
    /// </summary>
    [HideInInspector]
    public bool InitialCamera = false;
    [HideInInspector]
    public bool LockCameraControl;
    [HideInInspector]
    public static H_camera CurCamera;

    [Header("First - Create your own CamHolder")]
    [Space(20)]
    [HideInInspector]
    public GameObject CamHolder;

    [HideInInspector]
    public bool Smooth_Camera_Paning;
    [HideInInspector]
    public bool Smooth_Camera_Rotation;

    [HideInInspector]
    public bool InHand_Mode = false;
    [HideInInspector]
    public bool Pan_2D = false;
    [HideInInspector]
    public Transform Pan_As_Align_To_Object;

    [HideInInspector]
    public bool Pan_By_LMB_or_Finger;
    [HideInInspector]
    public bool Pan_By_RMB_or_TwoFingers;

    [HideInInspector]
    public bool Pan_By_Gamepad_Arrows;
    [HideInInspector]
    public bool Pan_By_Gamepad_LStick;
    [HideInInspector]
    public bool Pan_By_Gamepad_RStick;
    [HideInInspector]
    public bool Pan_By_Keyboard = true;

    [HideInInspector]
    public KeyCode Pan_key_Up = KeyCode.W;
    [HideInInspector]
    public KeyCode Pan_key_Down = KeyCode.S;
    [HideInInspector]
    public KeyCode Pan_key_Left = KeyCode.A;
    [HideInInspector]
    public KeyCode Pan_key_Right = KeyCode.D;

    [HideInInspector]
    public bool Pan_Limit = true;
    [HideInInspector]
    public Vector2 Pan_Limit_X_min_max = new Vector2(-50, 50);
    [HideInInspector]
    public Vector2 Pan_Limit_Y_min_max = new Vector2(-50, 50);
    [HideInInspector]
    public Vector2 Pan_Limit_Z_min_max = new Vector2(-50, 50);




    [HideInInspector]
    public Transform Rot_As_Fallow_object;

    [HideInInspector]
    public bool Rot_Limited_X;
    /// <summary>
    /// Centre of the allowed pitch range in degrees; with value 45 the range is 0 to 90.
    /// </summary>
    [HideInInspector]
    public float Rot_Limit_X_direction = 45;
    [HideInInspector]
    public float Rot_Limit_X_value = 45;

    [HideInInspector]
    public bool Rot_Limited_Z;
    [HideInInspector]
    public float Rot_Limit_Z_direction = 0;
    [HideInInspector]
    public float Rot_Limit_Z_value = 135;

    [HideInInspector]
    public bool Rot_By_MouseMove;
    [HideInInspector]
    public bool Rot_By_MouseMove_lock_cursor;
    [HideInInspector]
    public bool Rot_By_LMB_or_Finger;
    [HideInInspector]
    public bool Rot_By_RMB_or_TwoFingers;
    [HideInInspector]
    public bool Rot_By_Gamepad_Arrows;
    [HideInInspector]
    public bool Rot_By_Gamepad_LStick;
    [HideInInspector]
    public bool Rot_By_Gamepad_RStick;
    [HideInInspector]
    public bool Rot_By_Keyboard = true;

    [HideInInspector]
    public KeyCode Rot_key_Up = KeyCode.UpArrow;
    [HideInInspector]
    public KeyCode Rot_key_Down = KeyCode.DownArrow;
    [HideInInspector]
    public KeyCode Rot_key_Left = KeyCode.LeftArrow;
    [HideInInspector]
    public KeyCode Rot_key_Right = KeyCode.RightArrow;

    [HideInInspector]
    public bool Zoom_By_Keyboard = true;
    [HideInInspector]
    public bool Zoom_By_Doubletap_or_Click;
    [HideInInspector]
    public KeyCode ZoomIn_key = KeyCode.E;
    [HideInInspector]
    public KeyCode ZoomOut_key = KeyCode.Q;

    [HideInInspector]
    public bool Zoom_Gamepad_Arrows;
    [HideInInspector]
    public bool Zoom_Gamepad_Left_Stick;
    [HideInInspector]
    public bool Zoom_Gamepad_Right_Stick;

    /// <summary>
    /// Distance from the pivot to the camera; kept between Zoom_min and Zoom_max and smoothed into
    /// Zoom_targ before it is used.
    /// </summary>
    [HideInInspector]
    public float Zoom = 31;
    [HideInInspector]
    public float Zoom_min = 2f;
    /// <summary>
    /// Lowest shake power used each frame, whatever CamShk holds; it does not add to CamShk or get
    /// decayed.
    /// </summary>
    [HideInInspector]
    public float RegularCameraShakingPower;


    /// <summary>
    /// Smoothed zoom that is actually written to the camera's local z.
    /// </summary>
    private float Zoom_targ;

    [HideInInspector]
    public float PaningX = 0;
    [HideInInspector]
    public float PaningY = 10;
    [HideInInspector]
    public float PaningZ = 0;
    /// <summary>
    /// Smoothed pan values written to the pivot; they equal PaningX/Y/Z when Smooth_Camera_Paning
    /// is off.
    /// </summary>
    private float PaningX_targ = 0;
    private float PaningY_targ = 0;
    private float PaningZ_targ = 0;

    /// <summary>
    /// Pitch of the pivot in degrees, used as Euler x.
    /// </summary>
    [HideInInspector]
    public float Rot_X = 60;
    /// <summary>
    /// Yaw of the pivot in degrees, used as Euler y even though it is named Z.
    /// </summary>
    [HideInInspector]
    public float Rot_Z = 0;
    private float Targ_Rot_X;
    private float Targ_Rot_Z;
    /// <summary>
    /// Roll, used as Euler z; only Start sets it here.
    /// </summary>
    [HideInInspector]
    public float Rot_Y = 0;

    /// <summary>
    /// Seconds left before the hand-held drift picks new random target offsets.
    /// </summary>
    private float CalcValue;
    private float TARGposOfsX;
    private float TARGposOfsY;
    private float TARGposOfsZ;
    private float posOfsX;
    private float posOfsY;
    private float posOfsZ;
    /// <summary>
    /// Stored shake power, added to by Shake and SingleShake and spent over time in LateUpdate.
    /// </summary>
    private float CamShk;
    /// <summary>
    /// Countdown before new random shake velocities are drawn.
    /// </summary>
    private float CamShkCnt;
    /// <summary>
    /// Current per-axis shake velocities, redrawn when CamShkCnt runs out.
    /// </summary>
    private float randYkeep;
    private float randXkeep;
    private float randZkeep;
    /// <summary>
    /// Accumulated shake offsets; each frame only their change is applied to the camera.
    /// </summary>
    private float YrotOfs;
    private float XrotOfs;
    private float ZrotOfs;

    /// <summary>
    /// Added to the strength arguments of every pan and zoom smoothing call; SmoothPowerRotMin0
    /// does the same for rotation smoothing.
    /// </summary>
    [HideInInspector]
    public int SmoothPowerPanMin0 = 0;
    [HideInInspector]
    public int SmoothPowerRotMin0 = 0;
    [HideInInspector]
    public float InHand_Amplituda = 0.02f;
    [HideInInspector]
    public float Pan_Speed = 0.2f;
    [HideInInspector]
    public bool Pan_As_Align_Active = false;

    [HideInInspector]
    public float Rot_Speed = 0.3f;
    [HideInInspector]
    public bool Rot_As_Fallow_Active = false;

    [HideInInspector]
    public float Zoom_speed = 0.4f;
    [HideInInspector]
    public float Zoom_max = 45;

    /// <summary>
    /// Cap on CamShk; a Shake(30) acts as 9 with the default value.
    /// </summary>
    [HideInInspector]
    public float MaximalShakingAccumulation = 9;
    [HideInInspector]
    public float ShakingFalloffSpeed = 8.0f;
    [HideInInspector]
    public float ShakingAmplitude = 0.030f;
    [HideInInspector]
    public float ShakingFrequencyMin = 0.01f;
    [HideInInspector]
    public float ShakingFrequencyMax = 0.05f;


    /// <summary>
    /// Runs after all Update calls, so input and targets read here are the ones set this frame. It
    /// needs transform.parent, the pivot from Start, to exist.
    /// </summary>
    private void LateUpdate()
    {


        if (InHand_Mode)
        {
            // Counted down in real seconds, so new drift targets come every 0.1 to 9.3 seconds.
            CalcValue -= Time.deltaTime;
            if (CalcValue < 0)
            {
                // Each axis drifts toward a random target within plus or minus InHand_Amplituda,
                // 0.02 by default.
                CalcValue = UnityEngine.Random.Range(0.1f, 9.3f);
                TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
            }


            // The old offsets are kept so that only this frame's change is applied below.
            float x, y, z2;
            x = posOfsX;
            y = posOfsY;
            z2 = posOfsZ;

            H_math.Flow(ref posOfsX, TARGposOfsX, 25, 1);
            H_math.Flow(ref posOfsY, TARGposOfsY, 15, 2);
            H_math.Flow(ref posOfsZ, TARGposOfsZ, 18, 4);

            // x now holds old minus new; adding these differences every frame sums to the starting
            // offset minus the current one, so the camera's drift never builds up beyond one
            // offset.
            x -= posOfsX;
            y -= posOfsY;
            z2 -= posOfsZ;

            // z gets the same delta, but the zoom step at the end rewrites local z from Zoom_targ
            // plus posOfsZ.
            transform.localPosition += new Vector3(x, y, z2);

        }

        //--------- ShakingRegular

        float tYrotOfs;
        float tXrotOfs;
        float tZrotOfs;
        // ShkPower starts as the stored shake and is raised to RegularCameraShakingPower if that
        // is larger.
        float ShkPower = CamShk;

        // The previous offsets are stored crossed between X and Y; the differences below keep that
        // pairing.
        tYrotOfs = XrotOfs;
        tXrotOfs = YrotOfs;
        tZrotOfs = ZrotOfs;


        if (RegularCameraShakingPower > ShkPower)
        {
            ShkPower = RegularCameraShakingPower;
        }



        // Below 0.2 no new shake motion is added, though the offsets below still move back toward
        // 0.
        if (ShkPower > 0.2f)
        {
            // The cap is applied here, only while shaking is active, so any overflow from several
            // Shake calls is dropped.
            if (CamShk > MaximalShakingAccumulation)
            {
                CamShk = MaximalShakingAccumulation;
            }


            if (CamShk > 0)
            {

                // At the default falloff of 8 per second, a full store of 9 runs out in about 1.1
                // seconds.
                CamShk -= ShakingFalloffSpeed * Time.deltaTime;

                // Small leftovers are snapped to 0 so the shake ends instead of fading out for a
                // long time.
                if (CamShk < 0.2f)
                {
                    CamShk = 0;
                }

            }


            // At 60 fps this removes about 0.15 per frame, more than the largest reset value of
            // 0.05, so new random velocities are drawn nearly every frame.
            CamShkCnt -= 8.9f * Time.deltaTime;

            if (CamShkCnt < 0)
            {
                CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
                // Velocity scales with power; with amplitude 0.03 and power 9 the Y value is at
                // most 0.03 * 9 * 42, about 11.3, per second.
                randYkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * ShkPower * 42;
                randXkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * ShkPower * 36;
                randZkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * ShkPower * 26;
            }

            // The velocities are scaled by frame time so the shake speed does not depend on frame
            // rate.
            XrotOfs += randXkeep * Time.deltaTime;
            YrotOfs += randYkeep * Time.deltaTime;
            ZrotOfs += randZkeep * Time.deltaTime;
        }

        // Runs every frame, even without shaking, so the offsets move back toward 0.
        H_math.Flow(ref XrotOfs, 0);
        H_math.Flow(ref YrotOfs, 0);
        H_math.Flow(ref ZrotOfs, 0);

        // Each temporary now holds the previous offset minus the current one, the change to apply
        // this frame.
        tYrotOfs -= XrotOfs;
        tXrotOfs -= YrotOfs;
        tZrotOfs -= ZrotOfs;




        // The same shake changes move the camera's local position as well as its rotation, with a
        // separate scale on each axis.
        transform.localPosition += new Vector3(tXrotOfs * 12.3f, tYrotOfs * 5.6f, tZrotOfs * 7.8f);

        Vector3 MyCamRot = transform.localRotation.eulerAngles;

        // The rotation changes are added to the current local Euler angles, so like the position
        // they build on the previous frame.
        transform.localRotation = Quaternion.Euler(MyCamRot.x + tYrotOfs, MyCamRot.y + tXrotOfs, MyCamRot.z + tZrotOfs);





        //---------CameraControl

        if (!LockCameraControl)
        {
            // MyCam Panning pos



            float dir0Y = -H_math.GRADsin(Rot_Z);
            // Pan directions that follow the current yaw. For a yaw where dir0Y is 0 and dir1Y is
            // -1, W gives PaningZ += Pan_Speed, and D gives PaningX += Pan_Speed.
            float dir1Y = -H_math.GRADcos(Rot_Z);

            // Runs before input, so input adds to the target's position this frame, and next frame
            // the copy from the target replaces it again.
            if (Pan_As_Align_To_Object != null && Pan_As_Align_Active)
            {
                PaningX = Pan_As_Align_To_Object.position.x; PaningY = Pan_As_Align_To_Object.position.y; PaningZ = Pan_As_Align_To_Object.position.z;
            }

            // Single-pointer panning is used only while pointer 0 moves and pointer 1 does not,
            // which keeps it apart from the two-pointer case below.
            if (Pan_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
            {

                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
                }
                else
                {
                    // In 3D mode the screen delta is turned by the yaw directions so dragging
                    // moves across the ground plane, changing X and Z and leaving Y alone.
                    PaningX += H_input.Frame_delta[1].y * Pan_Speed * dir0Y + H_input.Frame_delta[0].x * Pan_Speed * dir1Y;
                    PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * dir0Y - H_input.Frame_delta[0].y * Pan_Speed * dir1Y;
                }


            }

            // Fires whenever pointer 0 moves, so with both this and the single-pointer flag set,
            // one drag can pan twice.
            if (Pan_By_RMB_or_TwoFingers && H_input.Moving[0])
            {
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[0].y * Pan_Speed * dir0Y + H_input.Frame_delta[0].x * Pan_Speed * dir1Y;
                    PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * dir0Y - H_input.Frame_delta[0].y * Pan_Speed * dir1Y;
                }

            }


            // Keyboard pan moves by a fixed step each frame, not scaled by frame time; Down wins
            // over Up and Right over Left when both keys of a pair are held.
            if (Pan_By_Keyboard)
            {
                float PanX = 0;
                float PanY = 0;

                if (Input.GetKey(Pan_key_Up)) { PanY = 1; }
                if (Input.GetKey(Pan_key_Down)) { PanY = -1; }
                if (Input.GetKey(Pan_key_Left)) { PanX = -1; }
                if (Input.GetKey(Pan_key_Right)) { PanX = 1; }

                // Diagonals are scaled by 0.707 so W plus D moves about 1 unit, not 1.41.
                if (PanX != 0 && PanY != 0)
                {
                    PanY = 0.707f * PanY;
                    PanX = 0.707f * PanX;
                }

                if (Pan_2D)
                {
                    PaningX += PanX * Pan_Speed;
                    PaningY += PanY * Pan_Speed;
                }
                else
                {
                    // Same yaw-relative mapping as the pointer input, using the key axes.
                    PaningX -= PanY * Pan_Speed * dir0Y + PanX * Pan_Speed * dir1Y;
                    PaningZ += PanX * Pan_Speed * dir0Y - PanY * Pan_Speed * dir1Y;
                }

            }

            // Gamepad input is gathered here and applied below once, even when no gamepad flag is
            // set, in which case both values stay 0.
            float PanGamepadX = 0;
            float PanGamepadY = 0;


            if (Pan_By_Gamepad_LStick)
            {
                PanGamepadX = H_Gamepad.Input_LStick_X;
                PanGamepadY = -H_Gamepad.Input_LStick_Y;
            }

            // The right stick is used only when the left stick gave nothing, so the left stick
            // wins when both are enabled.
            if (Pan_By_Gamepad_RStick && PanGamepadX == 0 && PanGamepadY == 0)
            {
                PanGamepadX = H_Gamepad.Input_RStick_X;
                PanGamepadY = -H_Gamepad.Input_RStick_Y;
            }


            // D-pad presses replace any stick value on their axis and get the same 0.707 diagonal
            // scaling.
            if (Pan_By_Gamepad_Arrows)
            { if (H_Gamepad.L_Up_KeyDowned) { PanGamepadY = 1; } if (H_Gamepad.L_Down_KeyDowned) { PanGamepadY = -1; } if (H_Gamepad.L_Left_KeyDowned) { PanGamepadX = -1; } if (H_Gamepad.L_Right_KeyDowned) { PanGamepadX = 1; } if (PanGamepadX != 0 && PanGamepadY != 0) { PanGamepadY = 0.707f * PanGamepadY; PanGamepadX = 0.707f * PanGamepadX; } }



            // The stick Y is negated above, so it pans in the same direction as the keyboard Up
            // key.
            if (Pan_2D)
            {
                PaningX += PanGamepadX * Pan_Speed;
                PaningY += PanGamepadY * Pan_Speed;
            }
            else
            {
                PaningX -= PanGamepadY * Pan_Speed * dir0Y + PanGamepadX * Pan_Speed * dir1Y;
                PaningZ += PanGamepadX * Pan_Speed * dir0Y - PanGamepadY * Pan_Speed * dir1Y;
            }



        }


        // Limits are applied after all input and after the align target copy, so even a followed
        // object's position is held in range.
        if (Pan_Limit)
        {

            H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
            H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
            H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
        }


        // Each axis is smoothed in two passes per frame whose last argument differs by one, offset
        // by SmoothPowerPanMin0.
        if (Smooth_Camera_Paning)
        {
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 1);

            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 0);
        }
        else
        {
            PaningX_targ = PaningX; PaningY_targ = PaningY; PaningZ_targ = PaningZ;
        }

        // When the pivot has no parent its world position is written; otherwise its local
        // position, so the pan values are in the pivot's parent's space.
        if (transform.parent.parent == null)
        {
            Vector3 MyCamPos = transform.parent.position;
            MyCamPos.x = PaningX_targ;
            MyCamPos.y = PaningY_targ;
            MyCamPos.z = PaningZ_targ;
            transform.parent.position = MyCamPos;
        }
        else
        {
            Vector3 MyCamPos = transform.parent.localPosition;
            MyCamPos.x = PaningX_targ;
            MyCamPos.y = PaningY_targ;
            MyCamPos.z = PaningZ_targ;
            transform.parent.localPosition = MyCamPos;
        }





        //MyCam ROT

        if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
        {
            // The look direction gives pitch in Euler x and yaw in Euler y, stored in Rot_X and
            // Rot_Z.
            Quaternion MyQuat = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);

            Rot_X = MyQuat.eulerAngles.x;
            Rot_Z = MyQuat.eulerAngles.y;

        }


        // Input is added after the follow target, so a followed camera can still be nudged for one
        // frame.
        if (!LockCameraControl)
        {
            if (Rot_By_MouseMove)
            {

                // The lock is reapplied each frame in case something else unlocked the cursor.
                if (Rot_By_MouseMove_lock_cursor)
                {
                    if (Cursor.lockState != CursorLockMode.Locked)
                    {
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                }

                // Mouse deltas are scaled by H_input.DivMultiplayer and 10 before Rot_Speed.
                float RotX = Input.GetAxis("flowlevel") * H_input.DivMultiplayer * 10;
                float RotY = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 10;

                if (H_input.Invert_Y_axis)
                {
                    Rot_X += RotY * Rot_Speed;
                }
                else
                {
                    Rot_X -= RotY * Rot_Speed;
                }


                if (H_input.Invert_X_axis)
                {
                    Rot_Z -= RotX * Rot_Speed;
                }
                else
                {
                    Rot_Z += RotX * Rot_Speed;
                }
            }

            // Single-pointer rotation, used only when pointer 1 moves and pointer 0 does not.
            if (Rot_By_LMB_or_Finger && H_input.Moving[1] && !H_input.Moving[0])
            {

                if (H_input.Invert_Y_axis)
                {
                    Rot_X += H_input.Frame_delta[1].y * Rot_Speed;
                }
                else
                {
                    Rot_X -= H_input.Frame_delta[0].y * Rot_Speed;
                }


                if (H_input.Invert_X_axis)
                {
                    Rot_Z -= H_input.Frame_delta[1].x * Rot_Speed;
                }
                else
                {
                    Rot_Z += H_input.Frame_delta[0].x * Rot_Speed;
                }
            }

            if (Rot_By_RMB_or_TwoFingers && H_input.Moving[1])
            {

                if (H_input.Invert_Y_axis)
                {
                    Rot_X += H_input.Frame_delta[0].y * Rot_Speed;
                }
                else
                {
                    Rot_X -= H_input.Frame_delta[1].y * Rot_Speed;
                }


                if (H_input.Invert_X_axis)
                {
                    Rot_Z -= H_input.Frame_delta[0].x * Rot_Speed;
                }
                else
                {
                    Rot_Z += H_input.Frame_delta[0].x * Rot_Speed;
                }
            }



            // Keyboard, stick and D-pad rotation are collected into these two values and applied
            // together below.
            float tRot_Z = 0;
            float tRot_X = 0;

            if (Rot_By_Keyboard)
            {
                if (Input.GetKey(Rot_key_Up))
                {
                    tRot_X = 1;
                }
                if (Input.GetKey(Rot_key_Down))
                {
                    tRot_X = -1;
                }
                if (Input.GetKey(Rot_key_Left))
                {
                    tRot_Z = -1;
                }
                if (Input.GetKey(Rot_key_Right))
                {
                    tRot_Z = 1;
                }

                // Diagonal rotation keys are scaled by 0.707 like diagonal pan keys.
                if (tRot_Z != 0 && tRot_X != 0)
                {
                    tRot_X = 0.707f * tRot_X;
                    tRot_Z = 0.707f * tRot_Z;
                }
            }

            //gamepad Stick

            if (Rot_By_Gamepad_LStick)
            {
                // When enabled, the left stick replaces any keyboard rotation, even with a zero
                // stick value.
                tRot_Z = -H_Gamepad.Input_LStick_X;
                tRot_X = H_Gamepad.Input_LStick_Y;
            }

            //gamepad Stick2

            if (Rot_By_Gamepad_RStick && tRot_Z == 0 && tRot_X == 0)
            {
                // Used only when nothing else set a rotation; D-pad presses below override both
                // sticks.
                tRot_Z = -H_Gamepad.Input_RStick_X;
                tRot_X = H_Gamepad.Input_RStick_Y;
            }


            //gamepad arrows

            if (Rot_By_Gamepad_Arrows)
            { if (H_Gamepad.L_Up_KeyDowned) { tRot_X = 1; } if (H_Gamepad.L_Down_KeyDowned) { tRot_X = -1; } if (H_Gamepad.L_Left_KeyDowned) { tRot_Z = -1; } if (H_Gamepad.L_Right_KeyDowned) { tRot_Z = 1; } if (tRot_Z != 0 && tRot_X != 0) { tRot_X = 0.707f * tRot_X; tRot_Z = 0.707f * tRot_Z; } }



            // Y inversion flips the sign for pitch and X inversion flips it for yaw.
            if (H_input.Invert_Y_axis)
            {
                Rot_X += tRot_X * Rot_Speed;
            }
            else
            {
                Rot_X -= tRot_X * Rot_Speed;
            }


            if (H_input.Invert_X_axis)
            {
                Rot_Z -= tRot_Z * Rot_Speed;
            }
            else
            {
                Rot_Z += tRot_Z * Rot_Speed;
            }

        }



        // The wrapping below moves Rot_X onto the same 360-degree turn as the limit centre before
        // the bounds are applied.
        if (Rot_Limited_X)
        {
            float RotX_dir = Rot_Limit_X_direction;

            // Example: direction 45 and value 45 give bounds 0 and 90; a pitch of 350 is wrapped
            // to -10, which lies below 0.
            while (RotX_dir < 0) { RotX_dir += 360; }
            while (Rot_X > 180) { Rot_X -= 360; }
            while (RotX_dir - Rot_X > 180) { Rot_X += 360; }

            H_math.Limit(ref Rot_X, RotX_dir - Rot_Limit_X_value, RotX_dir + Rot_Limit_X_value);
            // The smoothed value gets the same bounds, so smoothing cannot carry it past a limit.
            H_math.Limit(ref Targ_Rot_X, RotX_dir - Rot_Limit_X_value, RotX_dir + Rot_Limit_X_value);

        }

        // Example for yaw: direction 0 and value 135 give bounds -135 and 135; a yaw of 200 is
        // wrapped to -160, outside them.
        if (Rot_Limited_Z)
        {
            float RotZ_dir = Rot_Limit_Z_direction;

            while (RotZ_dir < 0) { RotZ_dir += 360; }
            while (Rot_Z > 180) { Rot_Z -= 360; }
            while (RotZ_dir - Rot_Z > 180) { Rot_Z += 360; }

            H_math.Limit(ref Rot_Z, RotZ_dir - Rot_Limit_Z_value, RotZ_dir + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, RotZ_dir - Rot_Limit_Z_value, RotZ_dir + Rot_Limit_Z_value);
        }
        else
        {
            // Without a yaw limit one wrap per frame keeps Rot_Z near -180 to 180; for example 190
            // becomes -170.
            if (Rot_Z > 180)
            {
                Rot_Z -= 360;
            }
            else
            if (Rot_Z < -180)
            {
                Rot_Z += 360;
            }
        }


        // Unlimited yaw uses the angular smoothing call, since it can wrap across 180, while
        // limited yaw stays in one range and uses the plain call.
        if (Smooth_Camera_Rotation)
        {
            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0 + 1);
            }
            else
            {
                H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0 + 0);
            }

            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0 + 1);

            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0 + 0);
            }
            else
            {
                H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0 + 1);
            }

            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0 + 0);

        }
        else
        {

            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }



        // Rotation is written the same way as position: world rotation for an unparented pivot,
        // local otherwise.
        if (transform.parent.parent == null)
        {
            transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
        }
        else
        {
            transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
        }

        //ZOOM ----------

        if (!LockCameraControl)
        {
            // Zoom input moves by a fixed amount each frame, not scaled by frame time, with
            // different rates for each direction.
            if (Zoom_By_Keyboard)
            {
                if (H_input.Invert_Zoom)
                {
                    if (Input.GetKey(ZoomIn_key))
                    {
                        Zoom += 1f * Zoom_speed;
                    }
                    if (Input.GetKey(ZoomOut_key))
                    {
                        Zoom -= 2.8f * Zoom_speed;
                    }



                }
                else
                {
                    // With Zoom_speed 0.4, holding ZoomIn_key lowers Zoom by 1.6 per frame and
                    // ZoomOut_key raises it by 1.4.
                    if (Input.GetKey(ZoomIn_key))
                    {
                        Zoom -= 4f * Zoom_speed;
                    }
                    if (Input.GetKey(ZoomOut_key))
                    {
                        Zoom += 3.5f * Zoom_speed;
                    }

                }
            }

            if (Zoom_Gamepad_Arrows)
            {
                if (H_input.Invert_Zoom)
                {
                    if (H_Gamepad.L_Up_KeyDowned)
                    { Zoom += 1.5f * Zoom_speed; }
                    if (H_Gamepad.L_Down_KeyDowned)
                    { Zoom -= 2.6f * Zoom_speed; }



                }
                else
                {
                    if (H_Gamepad.L_Up_KeyDowned)
                    { Zoom -= 0.8f * Zoom_speed; }
                    if (H_Gamepad.L_Down_KeyDowned)
                    { Zoom += 0.9f * Zoom_speed; }

                }
            }


            // Stick zoom adds the stick Y value each frame, with the sign flipped when Invert_Zoom
            // is set.
            if (Zoom_Gamepad_Left_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_LStick_Y * 2.6f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_LStick_Y * 1.9f * Zoom_speed;
                }
            }

            if (Zoom_Gamepad_Right_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_RStick_Y * 2.7f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_RStick_Y * 3.4f * Zoom_speed;
                }
            }

            //doubleClickZoom

            if (Zoom_By_Doubletap_or_Click)
            {
            // A double click or tap jumps to the zoom end further from the current value.
            if (H_input.DoubleClickTap)
            {
                    float difMax = Mathf.Abs(Zoom - Zoom_max);
                    float difMin = Mathf.Abs(Zoom - Zoom_min);

                    // Example: Zoom 10 with limits 2 and 45 gives difMax 35 and difMin 8, so Zoom
                    // jumps to 45.
                    if (difMax > difMin)
                    {

                        Zoom = Zoom_max;
                    }
                    else
                    {

                        Zoom = Zoom_min;
                    }



                }
            }
        }



        // Applied every frame, even when control is locked, so any value set from outside is
        // brought back into range.
        H_math.Limit(ref Zoom, Zoom_min, Zoom_max);


        // Zoom is always smoothed, using the pan smoothing offset, whether or not
        // Smooth_Camera_Paning is set.
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 0);
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0 + 0, SmoothPowerPanMin0 + 1);

        // Only local z is set; the camera sits Zoom_targ behind the pivot along the pivot's
        // forward axis.
        Vector3 MyPos = transform.localPosition;
        MyPos.z = -Zoom_targ + posOfsZ;
        transform.localPosition = MyPos;


    }

    /// <summary>
    /// Adds to CurCamera's stored shake; it needs CurCamera to have been set in Start.
    /// </summary>
    public static void SingleShake(float powerDefault30)
    {
        CurCamera.CamShk += powerDefault30;

    }

    /// <summary>
    /// Does the same as SingleShake.
    /// </summary>
    public static void Shake(float powerDefault30)
    {

        CurCamera.CamShk += powerDefault30;
    }


    /// <summary>
    /// Creates and places the pivot before the enabled check, so disabled cameras are still
    /// reparented under a pivot of their own.
    /// </summary>
    void Start()
    {



        if (InitialCamera)
        {
            // The pivot's name depends only on InitialCamera.
            CamHolder = new GameObject("gameplay");
        }
        else
        {
            CamHolder = new GameObject("display Inventory: ");
        }

        // The pivot is placed Zoom units ahead of the camera; for example, with Zoom 31 the camera
        // later sits at local z -31, back at its starting spot.
        CamHolder.transform.position = transform.position + transform.forward * Zoom;
        CamHolder.transform.rotation = transform.rotation;

        if (transform.parent != null)
        {
            CamHolder.transform.parent = transform.parent;
        }

        // The pivot takes the camera's old parent, then the camera goes under the pivot with zero
        // local position and rotation.
        transform.parent = CamHolder.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;




        // Pan and rotation state, smoothed copies included, are seeded from the pivot in the same
        // space LateUpdate writes to, so the first frame starts without a jump.
        if (CamHolder.transform.parent == null)
        {
            Targ_Rot_X = Rot_X = CamHolder.transform.rotation.eulerAngles.x;
            Targ_Rot_Z = Rot_Z = CamHolder.transform.rotation.eulerAngles.y;
            Rot_Y = CamHolder.transform.rotation.eulerAngles.z;

            PaningY_targ = PaningY = CamHolder.transform.position.y;
            PaningX_targ = PaningX = CamHolder.transform.position.x;
            PaningZ_targ = PaningZ = CamHolder.transform.position.z;
        }
        else
        {
            Targ_Rot_X = Rot_X = CamHolder.transform.localRotation.eulerAngles.x;
            Targ_Rot_Z = Rot_Z = CamHolder.transform.localRotation.eulerAngles.y;
            Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;

            PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
            PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
            PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
        }

        // The smoothed zoom starts at the target, so the first frame starts at Zoom.
        Zoom_targ = Zoom;




        // Non-initial cameras turn off this script, any AudioListener and the Camera.
        if (!InitialCamera)
        {
            this.enabled = false;
            if (GetComponent<AudioListener>() != null)
            {
                GetComponent<AudioListener>().enabled = false;
            }
            GetComponent<Camera>().enabled = false;
            return;
        }

        // Only the first initial camera to run Start becomes current; later ones fall through and
        // are disabled below.
        if (CurCamera == null)
        {
            CurCamera = this;





            // Sets transparencySortMode to Orthographic on the current camera.
            GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;


            // The cursor is locked or unlocked once here; LateUpdate locks it again each frame
            // while mouse-move rotation is on.
            if (CurCamera.Rot_By_MouseMove_lock_cursor)
            {
                H_input.Lock_cursor();
            }
            else
            {
                H_input.Unlock_cursor();
            }
            // Makes this camera Unity's current camera.
            Camera.SetupCurrent(GetComponent<Camera>());

            return;
        }
        // Reached only by an initial camera when CurCamera is already set; it is disabled the same
        // way as a non-initial one.
        this.enabled = false;
        if (GetComponent<AudioListener>() != null)
        {
            GetComponent<AudioListener>().enabled = false;
        }
        GetComponent<Camera>().enabled = false;

    }





}
