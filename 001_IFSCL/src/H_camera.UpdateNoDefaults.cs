/*
 * Drives a camera rig from one per-frame Update: the camera object itself gets in-hand sway, shake
 * and a zoom distance on its local z, while its parent carries pan position and rotation. Each
 * frame runs in a fixed order: sway and shake, then pan input, pan limits and smoothing written to
 * the parent, then rotation input, rotation limits and smoothing written to the parent, then zoom
 * input, clamp and smoothing. Input comes from the static H_input and H_Gamepad classes and from
 * Unity's Input; easing and clamping are delegated to H_math.Flow and H_math.Limit. The transform
 * must have a parent, because pan and rotation are always written to transform.parent.
 */
using System;
using UnityEngine;

public class H_camera : MonoBehaviour
{
    /// <summary>
    /// When true, only the pan, rotation and zoom input blocks are skipped; sway, shake, follow and
    /// align targets, limits, smoothing and writing to the transforms still run every frame.
    /// </summary>
    public bool LockCameraControl;

    //MAIN
    //smooth
    public bool Smooth_Camera_Paning;
    public bool Smooth_Camera_Rotation;

    //INHAND
    public bool InHand_Mode;

    //PAN
    public bool Pan_2D;
    /// <summary>
    /// Pan target whose world position is copied into PaningX/Y/Z each frame, but only while
    /// Pan_As_Align_Active is also true and control is not locked.
    /// </summary>
    public Transform Pan_As_Align_To_Object;
    public bool Pan_By_LMB_or_Finger;
    public bool Pan_By_RMB_or_TwoFingers;
    public bool Pan_By_Gamepad_Arrows;
    public bool Pan_By_Gamepad_LStick;
    public bool Pan_By_Gamepad_RStick;
    public bool Pan_By_Keyboard;
    public KeyCode Pan_key_Up;
    public KeyCode Pan_key_Down;
    public KeyCode Pan_key_Left;
    public KeyCode Pan_key_Right;
    public bool Pan_Limit;
    /// <summary>
    /// For each pan limit vector, x is the lower bound and y the upper bound handed to
    /// H_math.Limit.
    /// </summary>
    public Vector2 Pan_Limit_X_min_max;
    public Vector2 Pan_Limit_Y_min_max;
    public Vector2 Pan_Limit_Z_min_max;

    //ROT
    public Transform Rot_As_Fallow_object;

    public bool Rot_Limited_X;
    /// <summary>
    /// Centre angle of the pitch range in degrees; Rot_Limit_X_value is the half-width on each side
    /// of it.
    /// </summary>
    public float Rot_Limit_X_direction;
    public float Rot_Limit_X_value;

    public bool Rot_Limited_Z;
    /// <summary>
    /// Centre angle of the yaw range; Rot_Z drives the Euler y (yaw) of the parent, not its z.
    /// </summary>
    public float Rot_Limit_Z_direction;
    public float Rot_Limit_Z_value;

    public bool Rot_By_MouseMove;
    public bool Rot_By_MouseMove_lock_cursor;
    public bool Rot_By_LMB_or_Finger;
    public bool Rot_By_RMB_or_TwoFingers;
    public bool Rot_By_Gamepad_Arrows;
    public bool Rot_By_Gamepad_LStick;
    public bool Rot_By_Gamepad_RStick;
    public bool Rot_By_Keyboard;
    public KeyCode Rot_key_Up;
    public KeyCode Rot_key_Down;
    public KeyCode Rot_key_Left;
    public KeyCode Rot_key_Right;

    //ZOOMING
    public bool Zoom_By_Keyboard;
    public bool Zoom_By_Doubletap_or_Click;
    public KeyCode ZoomIn_key;
    public KeyCode ZoomOut_key;

    public bool Zoom_Gamepad_Arrows;
    public bool Zoom_Gamepad_Left_Stick;
    public bool Zoom_Gamepad_Right_Stick;
    /// <summary>
    /// Requested camera distance, clamped to [Zoom_min, Zoom_max] every frame and applied as a
    /// negative local z.
    /// </summary>
    public float Zoom;

    public float Zoom_min;

    //SET TO SCREEN
    public float RegularCameraShakingPower;

    /// <summary>
    /// Requested pan position; the *_targ fields hold the smoothed values that are actually written
    /// to the parent.
    /// </summary>
    public float PaningX;
    public float PaningY;
    public float PaningZ;
    /// <summary>
    /// Requested pitch and yaw; Rot_Y is applied directly as Euler z (roll) without smoothing or
    /// limits.
    /// </summary>
    public float Rot_X;
    public float Rot_Z;
    public float Rot_Y;
    float Zoom_targ;
    float PaningX_targ;
    float PaningY_targ;
    float PaningZ_targ;
    /// <summary>
    /// Countdown in seconds until a new random in-hand sway target is picked.
    /// </summary>
    float CalcValue;
    float TARGposOfsX;
    float TARGposOfsY;
    float TARGposOfsZ;
    float posOfsX;
    float posOfsY;
    float posOfsZ;
    /// <summary>
    /// Accumulated shake strength that decays over time; CamShkCnt counts down to the next random
    /// shake rate.
    /// </summary>
    float CamShk;
    float CamShkCnt;
    float randYkeep;
    float randXkeep;
    float randZkeep;
    /// <summary>
    /// Current shake offsets; only their change between frames is added to the transform.
    /// </summary>
    float YrotOfs;
    float XrotOfs;
    float ZrotOfs;
    float Targ_Rot_X;
    float Targ_Rot_Z;

    //BASIC SETTINGS OF CAMERA SHAKE
    public int SmoothPowerPanMin0;
    public int SmoothPowerRotMin0;
    public float InHand_Amplituda;
    public float Pan_Speed;
    public bool Pan_As_Align_Active;
    public float Rot_Speed;
    public bool Rot_As_Fallow_Active;
    public float Zoom_speed;
    public float Zoom_max;
    public float MaximalShakingAccumulation;
    public float ShakingFalloffSpeed;
    public float ShakingAmplitude;
    public float ShakingFrequencyMin;
    public float ShakingFrequencyMax;

    /// <summary>
    /// Runs every frame, updating accumulated state fields that persist across frames, so the order
    /// of the blocks below matters.
    /// </summary>
    void Update()
    {
        // Every 2 to 5 seconds a new random target offset within ±InHand_Amplituda is chosen per
        // axis, and posOfs is moved toward it through H_math.Flow.
        if (InHand_Mode)
        {
            //FAKE INHAND EFFECT
            CalcValue -= Time.deltaTime;
            if (CalcValue < 0)
            {
                // Reset the timer first so a new sway target is drawn only once per interval.
                CalcValue = UnityEngine.Random.Range(2f, 5f);
                TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
            }
            // The old offset is kept so only the frame's change (old minus new) is added to the
            // local position, rather than the whole offset.
            float xx = posOfsX;
            float yy = posOfsY;
            float zz = posOfsZ;
            H_math.Flow(ref posOfsX, TARGposOfsX, 2);
            H_math.Flow(ref posOfsY, TARGposOfsY, 2);
            H_math.Flow(ref posOfsZ, TARGposOfsZ, 2);
            xx -= posOfsX;
            yy -= posOfsY;
            zz -= posOfsZ;

            // Its z part is later overwritten when the zoom sets the local z, where posOfsZ is
            // added back directly.
            transform.localPosition = transform.localPosition + new Vector3(xx, yy, zz);
        }

        //SHAKE
        float KeepRot_X = XrotOfs;
        float KeepRot_Y = YrotOfs;
        float KeepRot_Z = ZrotOfs;
        float CalcShk = CamShk;
        // Shake strength is the larger of the accumulated CamShk and the constant
        // RegularCameraShakingPower.
        if (RegularCameraShakingPower > CalcShk)
        {
            CalcShk = RegularCameraShakingPower;
        }
        if (CalcShk > 0)
        {
            // CamShk is capped at MaximalShakingAccumulation, then drops by ShakingFalloffSpeed
            // per second and stops at 0.
            if (CamShk > MaximalShakingAccumulation) CamShk = MaximalShakingAccumulation;
            //falloff
            if (CamShk > 0)
            {
                CamShk -= ShakingFalloffSpeed * Time.deltaTime;
                if (CamShk < 0)
                {
                    CamShk = 0;
                }
            }
            //loop & calc
            CamShkCnt -= 1 * Time.deltaTime;
            // When the interval timer runs out, a new interval between ShakingFrequencyMin and
            // ShakingFrequencyMax is drawn, along with new per-axis rates.
            if (CamShkCnt < 0)
            {
                CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
                // Rates are weighted per axis: with ShakingAmplitude 0.1 and strength 1, the X
                // rate falls in [-2, 2], the Y rate in [-0.5, 0.5] and the Z rate in [-0.4, 0.4].
                randYkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * CalcShk * 5;
                randXkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * CalcShk * 20;
                randZkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * CalcShk * 4;
            }
            // Offsets grow by the chosen rates per second, until the timer picks new rates.
            XrotOfs += randXkeep * Time.deltaTime;
            YrotOfs += randYkeep * Time.deltaTime;
            ZrotOfs += randZkeep * Time.deltaTime;
        }

        //reset to zero
        H_math.Flow(ref XrotOfs, 0, 7);
        H_math.Flow(ref YrotOfs, 0, 7);
        H_math.Flow(ref ZrotOfs, 0, 7);

        // Turns the kept values into this frame's change in each offset.
        KeepRot_X -= XrotOfs;
        KeepRot_Y -= YrotOfs;
        KeepRot_Z -= ZrotOfs;

        // Deltas are mixed across axes: the Y change moves local x twice, the X change moves local
        // y, and the Z change moves local z five times.
        transform.localPosition = transform.localPosition + new Vector3(KeepRot_Y * 2, KeepRot_X, KeepRot_Z * 5);

        //SHAKING SECONDARY ROTATION
        Vector3 cameR = transform.localRotation.eulerAngles;
        // The same deltas are added to the current local Euler angles, so the camera tilts as well
        // as moves.
        transform.localRotation = Quaternion.Euler(cameR.x + KeepRot_X, cameR.y + KeepRot_Y, cameR.z + KeepRot_Z);

        //INPUT CONTROL - [if locked, rest will work  - shaking]
        if (!LockCameraControl)
        {
            // Two direction factors a quarter turn apart in yaw, so screen-space pan input is
            // turned into world X/Z movement according to the current yaw Rot_Z.
            float Dy = -H_math.GRADsin((Rot_Z));
            float Dx = -H_math.GRADsin((Rot_Z + 90));

            //PAN ALIGN TO OBJECT
            if (Pan_As_Align_To_Object != null && Pan_As_Align_Active)
            {
                // Alignment replaces the pan values before input is added, so input this frame
                // still moves relative to the object's position.
                PaningX = Pan_As_Align_To_Object.position.x;
                PaningY = Pan_As_Align_To_Object.position.y;
                PaningZ = Pan_As_Align_To_Object.position.z;
            }


            if (Pan_By_LMB_or_Finger)
            {
                // Finger or left-button pan applies only while slot 0 moves and slot 1 does not,
                // so it does not overlap with two-finger or right-button pan.
                if (H_input.Moving[0] && !H_input.Moving[1])
                {
                    if (Pan_2D)
                    {
                        // In 2D mode the drag delta subtracts directly from X and Y; otherwise it
                        // is rotated by Dx and Dy into X and Z.
                        PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                        PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
                    }
                    else
                    {
                        PaningX += H_input.Frame_delta[1].y * Pan_Speed * Dy + H_input.Frame_delta[1].x * Pan_Speed * Dx;
                        PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * Dy - H_input.Frame_delta[1].y * Pan_Speed * Dx;
                    }
                }
            }
            if (Pan_By_RMB_or_TwoFingers)
            {
                // Reads Frame_delta[1], the same slot as the first block.
                if (H_input.Moving[1])
                {
                    if (Pan_2D)
                    {
                        PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                        PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
                    }
                    else
                    {
                        PaningX += H_input.Frame_delta[1].y * Pan_Speed * Dy + H_input.Frame_delta[1].x * Pan_Speed * Dx;
                        PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * Dy - H_input.Frame_delta[1].y * Pan_Speed * Dx;
                    }
                }
            }
            if (Pan_By_Keyboard)
            {
                float X = 0;
                float Y = 0;
                // Later keys override earlier ones: with Up and Down both held, Y ends at -1.
                if (Input.GetKey(Pan_key_Up))
                {
                    Y = 1;
                }
                if (Input.GetKey(Pan_key_Down))
                {
                    Y = -1;
                }
                if (Input.GetKey(Pan_key_Left))
                {
                    X = -1;
                }
                if (Input.GetKey(Pan_key_Right))
                {
                    X = 1;
                }

                // On a diagonal the axes are scaled: Right plus Up gives X = 3.41 and Y = 3.
                if (X != 0 && Y != 0)
                {
                    Y *= 3f;
                    X *= 3.41f;
                }
                if (Pan_2D)
                {
                    PaningX += X * Pan_Speed;
                    PaningY += Y * Pan_Speed;
                }
                else
                {
                    PaningX -= Y * Pan_Speed * Dy + X * Pan_Speed * Dx;
                    PaningZ += X * Pan_Speed * Dy - Y * Pan_Speed * Dx;
                }
            }

            // The gamepad pan amount is applied below every frame, even with no gamepad flags set,
            // when it is zero.
            float Gamepad_axis_x = 0;
            float Gamepad_axis_y = 0;
            if (Pan_By_Gamepad_LStick)
            {
                Gamepad_axis_x = H_Gamepad.Input_LStick_X * 3.6f;
                Gamepad_axis_y = -H_Gamepad.Input_LStick_Y * 3.6f;
            }
            // The right stick is read only when the left stick gave exactly zero on both axes.
            if (Pan_By_Gamepad_RStick && Gamepad_axis_x == 0 && Gamepad_axis_y == 0)
            {
                Gamepad_axis_x = H_Gamepad.Input_RStick_X * 3.6f;
                Gamepad_axis_y = -H_Gamepad.Input_RStick_Y * 3.6f;
            }
            // D-pad values replace any stick values on the axes that are pressed; on a diagonal
            // they become about 12.3 and 12.2.
            if (Pan_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned)
                {
                    Gamepad_axis_y = 3.6f;
                }
                if (H_Gamepad.L_Down_KeyDowned)
                {
                    Gamepad_axis_y = -3.6f;
                }
                if (H_Gamepad.L_Left_KeyDowned)
                {
                    Gamepad_axis_x = -3.6f;
                }
                if (H_Gamepad.L_Right_KeyDowned)
                {
                    Gamepad_axis_x = 3.6f;
                }
                if (Gamepad_axis_x != 0 && Gamepad_axis_y != 0)
                {
                    Gamepad_axis_y *= 3.4f;
                    Gamepad_axis_x *= 3.41f;
                }
            }

            // The 3D branch uses the opposite signs from the drag pan, matching the keyboard pan.
            if (Pan_2D)
            {
                PaningX += Gamepad_axis_x * Pan_Speed;
                PaningY += Gamepad_axis_y * Pan_Speed;
            }
            else
            {
                PaningX -= Gamepad_axis_y * Pan_Speed * Dy + Gamepad_axis_x * Pan_Speed * Dx;
                PaningZ += Gamepad_axis_x * Pan_Speed * Dy - Gamepad_axis_y * Pan_Speed * Dx;
            }
        }

        //PAN LIMIT
        if (Pan_Limit)
        {
            // Limits act on the requested pan, so smoothing below only moves toward positions
            // inside the bounds.
            H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
            H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
            H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
        }



        if (Smooth_Camera_Paning)
        {
            // Each axis goes through H_math.Flow twice per frame, with a fourth argument of
            // power+1 then power, except Z, which uses power both times.
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
        }
        else
        {
            // Without smoothing the parent jumps straight to the requested position.
            PaningX_targ = PaningX;
            PaningY_targ = PaningY;
            PaningZ_targ = PaningZ;
        }
        // If the parent is a root, its world position is set; otherwise its local position, so the
        // rig can sit under another moving object.
        if (transform.parent.parent == null)
        {
            Vector3 VEC = transform.parent.position;
            VEC.x = PaningX_targ;
            VEC.y = PaningY_targ;
            VEC.z = PaningZ_targ;
            transform.parent.position = VEC;
        }
        else
        {
            Vector3 VEC = transform.parent.localPosition;
            VEC.x = PaningX_targ;
            VEC.y = PaningY_targ;
            VEC.z = PaningZ_targ;
            transform.parent.localPosition = VEC;
        }


        //ROT ALIGN TO OBJECT
        if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
        {
            // The look rotation from the parent to the object supplies pitch (Euler x) and yaw
            // (Euler y, stored in Rot_Z); this happens after the pan move so it uses this frame's
            // parent position.
            Quaternion newRotation = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);
            Rot_X = newRotation.eulerAngles.x;
            Rot_Z = newRotation.eulerAngles.y;
        }

        if (!LockCameraControl)
        {
            if (Rot_By_MouseMove)
            {
                if (Rot_By_MouseMove_lock_cursor)
                {
                    // The cursor is locked only once; the code never unlocks it.
                    if (Cursor.lockState != CursorLockMode.Locked)
                    {
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                }

                // Mouse X turns yaw and Mouse Y turns pitch, scaled by H_input.DivMultiplayer, 202
                // and Rot_Speed.
                float ROT_Y = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 202f;
                float ROT_X = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 202f;
                if (H_input.Invert_Y_axis)
                {
                    Rot_X += ROT_X * Rot_Speed;
                }
                else
                {
                    Rot_X -= ROT_X * Rot_Speed;
                }
                if (H_input.Invert_X_axis)
                {
                    Rot_Z -= ROT_Y * Rot_Speed;
                }
                else
                {
                    Rot_Z += ROT_Y * Rot_Speed;
                }
            }
            if (Rot_By_LMB_or_Finger)
            {
                // As with pan, one-finger or left-button rotation is ignored while slot 1 moves,
                // and it reads slot 0 deltas.
                if (H_input.Moving[0])
                {
                    if (!H_input.Moving[1])
                    {
                        if (H_input.Invert_Y_axis)
                        {
                            Rot_X += H_input.Frame_delta[0].y * Rot_Speed;
                        }
                        else
                        {
                            Rot_X -= H_input.Frame_delta[0].y * Rot_Speed;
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
                }
            }
            if (Rot_By_RMB_or_TwoFingers)
            {
                if (H_input.Moving[1])
                {
                    if (H_input.Invert_Y_axis)
                    {
                        Rot_X += H_input.Frame_delta[1].y * Rot_Speed;
                    }
                    else
                    {
                        Rot_X -= H_input.Frame_delta[1].y * Rot_Speed;
                    }
                    if (H_input.Invert_X_axis)
                    {
                        Rot_Z -= H_input.Frame_delta[1].x * Rot_Speed;
                    }
                    else
                    {
                        Rot_Z += H_input.Frame_delta[1].x * Rot_Speed;
                    }
                }
            }
            // Keyboard, stick and D-pad share X and Y: the left stick overwrites keyboard values,
            // the right stick applies only if both are still zero, and the D-pad overwrites
            // pressed axes.
            float X = 0;
            float Y = 0;
            if (Rot_By_Keyboard)
            {
                if (Input.GetKey(Rot_key_Up))
                {
                    Y = 1;
                }
                if (Input.GetKey(Rot_key_Down))
                {
                    Y = -1;
                }
                if (Input.GetKey(Rot_key_Left))
                {
                    X = -1;
                }
                if (Input.GetKey(Rot_key_Right))
                {
                    X = 1;
                }

                if (X != 0 && Y != 0)
                {
                    Y *= 3f;
                    X *= 3.41f;
                }
            }
            if (Rot_By_Gamepad_LStick)
            {
                // The stick X is negated here, unlike in pan, before the shared invert handling
                // below.
                X = -H_Gamepad.Input_LStick_X * 3.6f;
                Y = H_Gamepad.Input_LStick_Y * 3.6f;
            }
            if (Rot_By_Gamepad_RStick && X == 0 && Y == 0)
            {
                X = -H_Gamepad.Input_RStick_X * 3.6f;
                Y = H_Gamepad.Input_RStick_Y * 3.6f;
            }
            if (Rot_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned)
                {
                    Y = 3.6f;
                }
                if (H_Gamepad.L_Down_KeyDowned)
                {
                    Y = -3.6f;
                }
                if (H_Gamepad.L_Left_KeyDowned)
                {
                    X = -3.6f;
                }
                if (H_Gamepad.L_Right_KeyDowned)
                {
                    X = 3.6f;
                }
                if (X != 0 && Y != 0)
                {
                    Y *= 3.4f;
                    X *= 3.41f;
                }
            }
            // Shared X/Y are applied once, with the invert flags flipping the sign of pitch and
            // yaw.
            if (H_input.Invert_Y_axis)
            {
                Rot_X += Y * Rot_Speed;
            }
            else
            {
                Rot_X -= Y * Rot_Speed;
            }
            if (H_input.Invert_X_axis)
            {
                Rot_Z -= X * Rot_Speed;
            }
            else
            {
                Rot_Z += X * Rot_Speed;
            }
        }

        //ROT LIMIT
        if (Rot_Limited_X)
        {
            // The centre is raised into non-negative degrees, e.g. -30 becomes 330.
            float rot_lim = Rot_Limit_X_direction;
            while (rot_lim < 0)
            {
                rot_lim += 360;
            }

            // The bound works out to 360, so Rot_X is brought to 360 or below, then raised by
            // whole turns until it is within 180 of the centre. With centre 330 and Rot_X 10, 330
            // - 10 = 320 > 180 gives 370, inside [285, 375] for a half-width of 45.
            while (Rot_X > 180 - (180 - 360))
            {
                Rot_X -= 360;
            }

            while (rot_lim - Rot_X > 180)
            {
                Rot_X += 360;
            }
            H_math.Limit(ref Rot_X, rot_lim - Rot_Limit_X_value, rot_lim + Rot_Limit_X_value);
            // The smoothed pitch is held to the same range, so it cannot trail outside the limit.
            H_math.Limit(ref Targ_Rot_X, rot_lim - Rot_Limit_X_value, rot_lim + Rot_Limit_X_value);
        }

        if (Rot_Limited_Z)
        {
            float rot_lim = Rot_Limit_Z_direction;
            // The yaw centre is raised by whole turns only while below -45, so centres from -45 up
            // stay as given.
            while (rot_lim < -45)
            {
                rot_lim += 360;
            }
            while (Rot_Z > 360)
            {
                Rot_Z -= 360;
            }
            while (rot_lim - Rot_Z > 180)
            {
                Rot_Z += 360;
            }

            // Clamp the requested and the smoothed yaw to the centre ± Rot_Limit_Z_value, as with
            // pitch.
            H_math.Limit(ref Rot_Z, rot_lim - Rot_Limit_Z_value, rot_lim + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, rot_lim - Rot_Limit_Z_value, rot_lim + Rot_Limit_Z_value);
        }
        else
        {
            // Without a limit, yaw is shifted one turn per frame toward [-180, 180], e.g. 190
            // becomes -170.
            if (Rot_Z > 180)
            {
                Rot_Z -= 360;
            }
            else
            {
                if (Rot_Z < -180)
                {
                    Rot_Z += 360;
                }
            }

        }

        // Two Flow passes per frame; when yaw is limited the power+0 pass runs first, when
        // unlimited the power+1 pass runs first, and pitch uses power+1 in both passes.
        if (Smooth_Camera_Rotation)
        {
            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
            }
            else
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }

            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }
            else
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
            }

            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
        }
        else
        {
            // Without smoothing the applied angles equal the requested ones.
            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }

        // Pitch, yaw and roll are applied as Euler (x, y, z) = (Targ_Rot_X, Targ_Rot_Z, Rot_Y), to
        // world or local rotation by the same root test as for pan.
        if (transform.parent.parent == null)
        {
            transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
        }
        else
        {
            transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
        }

        if (!LockCameraControl)
        {
            if (Zoom_By_Keyboard)
            {
                // Key zoom changes Zoom by a fixed amount per frame, not per second; Invert_Zoom
                // swaps which key raises it.
                if (H_input.Invert_Zoom)
                {
                    if (Input.GetKey(ZoomIn_key))
                    {
                        Zoom += 0.62f * Zoom_speed;
                    }
                    if (Input.GetKey(ZoomOut_key))
                    {
                        Zoom -= 0.36f * Zoom_speed;
                    }
                }
                else
                {
                    if (Input.GetKey(ZoomIn_key))
                    {
                        Zoom -= 0.87f * Zoom_speed;
                    }
                    if (Input.GetKey(ZoomOut_key))
                    {
                        Zoom += 1f * Zoom_speed;
                    }
                }
            }
            if (Zoom_Gamepad_Arrows)
            {
                if (H_input.Invert_Zoom)
                {
                    if (H_Gamepad.L_Up_KeyDowned)
                    {
                        Zoom += 0.07f * Zoom_speed;
                    }
                    if (H_Gamepad.L_Down_KeyDowned)
                    {
                        Zoom -= 0.78f * Zoom_speed;
                    }
                }
                else
                {
                    if (H_Gamepad.L_Up_KeyDowned)
                    {
                        Zoom -= 0.33f * Zoom_speed;
                    }
                    if (H_Gamepad.L_Down_KeyDowned)
                    {
                        Zoom += 1.22f * Zoom_speed;
                    }
                }
            }
            // Stick zoom uses only the stick's Y axis, scaled by Zoom_speed.
            if (Zoom_Gamepad_Left_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_LStick_Y * 0.76f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_LStick_Y * 0.58f * Zoom_speed;
                }
            }
            if (Zoom_Gamepad_Right_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_RStick_Y * 0.44f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_RStick_Y * 1.01f * Zoom_speed;
                }
            }

            if (Zoom_By_Doubletap_or_Click)
            {
                //ZOOM BY DOUBLE TAP
                if (H_input.DoubleClickTap)
                {
                    float dist_to_max;
                    dist_to_max = Mathf.Abs(Zoom - Zoom_max);
                    float dist_to_min;
                    dist_to_min = Mathf.Abs(Zoom - Zoom_min);
                    if (dist_to_max > dist_to_min)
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

        // Runs even when control is locked, so a Zoom set from outside is also kept within range.
        H_math.Limit(ref Zoom, Zoom_min, Zoom_max);

        // Zoom uses the pan smoothing power, passed through Flow twice.
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);

        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
        Vector3 _VEC = transform.localPosition;
        // Only local z is rewritten: the camera sits Zoom_targ behind its parent along local z,
        // plus the in-hand z offset, replacing any z change made earlier this frame.
        _VEC.z = -Zoom_targ + posOfsZ;
        transform.localPosition = _VEC;
    }
}
