/*
 * A Unity camera rig that reparents each camera under a generated holder object. LateUpdate then
 * drives the holder's position and rotation, and moves the camera itself only for zoom and small
 * offsets. Each frame, mouse, touch, keyboard and gamepad input (through H_input and H_Gamepad)
 * feeds the public goals PaningX/Y/Z, Rot_X, Rot_Z and Zoom, which then get optional limits;
 * private copies are passed through H_math.Flow and written to the transforms. Shake and hand-held
 * jitter are layered on as per-frame deltas, so they do not fight the pan and rotation written as
 * absolute values. The static CurCamera is shared by all instances: Awake makes the first
 * InitialCamera current, and ChoseCurCamera later swaps it by GameObject name.
 */
using UnityEngine;

public class H_camera : MonoBehaviour
{
    /// <summary>
    /// Chooses the holder's name in Awake, and whether Awake makes this camera current (if first)
    /// or just enables its Camera and AudioListener.
    /// </summary>
    public bool InitialCamera = false;
    /// <summary>
    /// When true, LateUpdate skips every input read and the Pan_As_Align_To_Object copy; the follow
    /// rotation, limits and smoothing still run.
    /// </summary>
    public bool LockCameraControl = false;

    /// <summary>
    /// Shared by all instances; set in Awake by the first InitialCamera and replaced by
    /// ChoseCurCamera.
    /// </summary>
    public static H_camera CurCamera;

    /// <summary>
    /// Created in Awake and made this camera's parent; LateUpdate writes pan and rotation to it
    /// through transform.parent.
    /// </summary>
    public GameObject CamHolder;

    public bool Smooth_Camera_Paning = true;
    public bool Smooth_Camera_Rotation = true;

    public bool InHand_Mode = false; 

    public bool Pan_2D = false; 

    /// <summary>
    /// When set and Pan_As_Align_Active, its world position is copied into PaningX/Y/Z each
    /// unlocked frame before input is read, so input panning adds on top only until the next
    /// frame's copy.
    /// </summary>
    public Transform Pan_As_Align_To_Object;

    public bool Pan_By_LMB_or_Finger = false; 
    public bool Pan_By_RMB_or_TwoFingers = false; 
    public bool Pan_By_Gamepad_Arrows = false;
    public bool Pan_By_Gamepad_LStick = false; 
    public bool Pan_By_Gamepad_RStick = false; 
    public bool Pan_By_Keyboard = false;
    public KeyCode Pan_key_Up = KeyCode.UpArrow; 
    public KeyCode Pan_key_Down = KeyCode.DownArrow; 
    public KeyCode Pan_key_Left = KeyCode.LeftArrow; 
    public KeyCode Pan_key_Right = KeyCode.RightArrow; 

    public bool Pan_Limit = false; 
    /// <summary>
    /// Each Vector2 holds the minimum in x and the maximum in y, passed to H_math.Limit when
    /// Pan_Limit is set.
    /// </summary>
    public Vector2 Pan_Limit_X_min_max = new Vector2(-20, 20);
    public Vector2 Pan_Limit_Y_min_max = new Vector2(-20, 20);
    public Vector2 Pan_Limit_Z_min_max = new Vector2(-20, 20);
    /// <summary>
    /// When set and Rot_As_Fallow_Active, Rot_X and Rot_Z are recomputed each frame from the
    /// direction from the holder to this object, even while LockCameraControl is set.
    /// </summary>
    public Transform Rot_As_Fallow_object;

    public bool Rot_Limited_X = false;
     /// <summary>
     /// Centre of the allowed pitch range in degrees; Rot_Limit_X_value is the half-width on each
     /// side.
     /// </summary>
     public float Rot_Limit_X_direction = 0f;
     public float Rot_Limit_X_value = 30f;
    public bool Rot_Limited_Z = false;
     public float Rot_Limit_Z_direction = 0f;
     public float Rot_Limit_Z_value = 30f;

    public bool Rot_By_MouseMove = false;
    public bool Rot_By_MouseMove_lock_cursor = false;
    public bool Rot_By_LMB_or_Finger = false; 
    public bool Rot_By_RMB_or_TwoFingers = false; 
    public bool Rot_By_Gamepad_Arrows = false;
    public bool Rot_By_Gamepad_LStick = false; 
    public bool Rot_By_Gamepad_RStick = false; 
    public bool Rot_By_Keyboard = false;
    public KeyCode Rot_key_Up = KeyCode.UpArrow;
    public KeyCode Rot_key_Down = KeyCode.DownArrow; 
    public KeyCode Rot_key_Left = KeyCode.LeftArrow; 
    public KeyCode Rot_key_Right = KeyCode.RightArrow; 

    public bool Zoom_By_Keyboard = false; 
    public bool Zoom_By_Doubletap_or_Click = false; 
    public KeyCode ZoomIn_key = KeyCode.KeypadPlus; 
    public KeyCode ZoomOut_key = KeyCode.KeypadMinus; 
    public bool Zoom_Gamepad_Arrows = false;
    public bool Zoom_Gamepad_Left_Stick = false; 
    public bool Zoom_Gamepad_Right_Stick = false; 
   
        
    /// <summary>
    /// Goal distance behind the holder along local -z; it is limited to Zoom_min..Zoom_max each
    /// frame and Zoom_targ follows it.
    /// </summary>
    public float Zoom = 30;
    private float Zoom_targ = 30;
    public float Zoom_min = 5;
    /// <summary>
    /// Floor for the shake power: when it exceeds the accumulated CamShk it is used instead, giving
    /// a steady shake.
    /// </summary>
    public float RegularCameraShakingPower = 0;

    /// <summary>
    /// Goal position of the holder, world space if the holder has no parent and local otherwise;
    /// the _targ fields follow it and are what gets written.
    /// </summary>
    public float PaningX = 0;
    public float PaningY = 0;
    public float PaningZ = 0;
    private float PaningX_targ = 0;
    private float PaningY_targ = 0;
    private float PaningZ_targ = 0;
   
    /// <summary>
    /// Rot_X is pitch (Euler x), Rot_Z is yaw (Euler y) and Rot_Y is roll (Euler z); Rot_Y is set
    /// only in Awake.
    /// </summary>
    public float Rot_X = 0;
    public float Rot_Z = 0;
    public float Rot_Y = 0;
    
    /// <summary>
    /// Countdown in seconds to the next InHand_Mode jitter target.
    /// </summary>
    private float CalcValue = 0;

    /// <summary>
    /// Jitter targets picked at random within ±InHand_Amplituda; the posOfs fields trail them
    /// through H_math.Flow.
    /// </summary>
    private float TARGposOfsX = 0;
    private float TARGposOfsY = 0;
    private float TARGposOfsZ = 0;
    private float posOfsX = 0;
    private float posOfsY = 0;
    private float posOfsZ = 0;
    
    /// <summary>
    /// CamShk is accumulated shake power that decays over time; CamShkCnt counts down to the next
    /// random shake rate.
    /// </summary>
    private float CamShk = 0, CamShkCnt = 0;

    /// <summary>
    /// Per-axis shake rates, re-rolled whenever CamShkCnt drops below zero.
    /// </summary>
    private float randYkeep = 0, randXkeep = 0, randZkeep = 0;
    /// <summary>
    /// Current shake rotation offsets; only their per-frame change is applied to the camera.
    /// </summary>
    private float YrotOfs = 0, XrotOfs = 0, ZrotOfs = 0;

    /// <summary>
    /// Smoothed pitch and yaw that are actually written to the holder.
    /// </summary>
    private float Targ_Rot_X = 0;
    private float Targ_Rot_Z = 0;

    /// <summary>
    /// Passed to H_math.Flow as the third argument, with the same value plus one as the fourth; the
    /// pan value also drives zoom smoothing.
    /// </summary>
    public int SmoothPowerPanMin0 = 3;
    public int SmoothPowerRotMin0 = 3;
    
    
    public float InHand_Amplituda = 0.1f;
    
    public float Pan_Speed = 0.1f;
    public bool Pan_As_Align_Active = true;

    public float Rot_Speed = 0.1f;
    public bool Rot_As_Fallow_Active = true;

    public float Zoom_speed = 1f;
    public float Zoom_max = 40;

  
    /// <summary>
    /// Upper bound on CamShk, checked only while some shake power is above zero.
    /// </summary>
    public float MaximalShakingAccumulation = 0;
    public float ShakingFalloffSpeed = 0.01f;
    public float ShakingAmplitude = 1;
    /// <summary>
    /// CamShkCnt drops by 8 per second, so a value of 2 re-rolls the shake rates after 0.25 s and
    /// 2.5 after about 0.31 s.
    /// </summary>
    public float ShakingFrequencyMin = 2.0f;
    public float ShakingFrequencyMax = 2.5f;

    /// <summary>
    /// Steps run in a fixed order: jitter and shake deltas, then pan, then rotation, then zoom. The
    /// final local z write overwrites any z change made earlier in the frame.
    /// </summary>
    private void LateUpdate()
    {
        //______InHand_Mode
        if (InHand_Mode)
        {
            // When the timer runs out, it restarts at 0.2 to 0.7 s with fresh random targets.
            CalcValue -= Time.deltaTime;
            if (CalcValue < 0)
            {
                CalcValue = Random.Range(0.2f, 0.7f);
                TARGposOfsX = Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsY = Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsZ = Random.Range(-InHand_Amplituda, InHand_Amplituda);
            }
            // The old offsets are kept so that only the value before minus the value after
            // H_math.Flow is added to localPosition; adding the offsets themselves would pile them
            // up every frame.
            float posXofs = posOfsX;
            float posYofs = posOfsY;
            float posZofs = posOfsZ;
            H_math.Flow(ref posOfsX, TARGposOfsX, 99, 100);
            H_math.Flow(ref posOfsY, TARGposOfsY, 99, 100);
            H_math.Flow(ref posOfsZ, TARGposOfsZ, 99, 100);
            posXofs -= posOfsX;
            posYofs -= posOfsY;
            posZofs -= posOfsZ;
            this.transform.localPosition += new Vector3(posXofs, posYofs, posZofs);
        }
        
        // The same before-minus-after delta is used for the shake rotation.
        float ROT_OLDx = XrotOfs;
        float ROT_OLDy = YrotOfs;
        float ROT_OLDz = ZrotOfs;

        // Example: CamShk 0.2 and RegularCameraShakingPower 0.5 give mySPower 0.5; once CamShk
        // decays to 0, the regular power still keeps the shake going.
        float mySPower = CamShk;
        if (RegularCameraShakingPower > mySPower)
        {
            mySPower = RegularCameraShakingPower;
        }

        if (mySPower > 0)
        {
            if (CamShk > MaximalShakingAccumulation)
            {
                CamShk = MaximalShakingAccumulation;
            }
            if (CamShk > 0)
            {
                // Decays linearly by ShakingFalloffSpeed per second and is floored at 0.
                CamShk -= ShakingFalloffSpeed * Time.deltaTime;
                if (CamShk < 0)
                {
                    CamShk = 0;
                }
            }
            CamShkCnt -= 8 * Time.deltaTime;
            if (CamShkCnt < 0)
            {
                CamShkCnt = Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
                // Rates scale with mySPower: amplitude 1 and power 0.5 give rates within ±0.15 per
                // second.
                randYkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * mySPower * 0.3f;
                randXkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * mySPower * 0.3f;
                randZkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * mySPower * 0.3f;
            }
            // Offsets grow each frame by the rate currently held.
            XrotOfs += randXkeep * Time.deltaTime;
            YrotOfs += randYkeep * Time.deltaTime;
            ZrotOfs += randZkeep * Time.deltaTime;
        }

        // Runs every frame, with or without shake, so the offsets keep going through Flow toward 0
        // after the shake stops.
        H_math.Flow(ref XrotOfs, 0, 4, 5);
        H_math.Flow(ref YrotOfs, 0, 4, 5);
        H_math.Flow(ref ZrotOfs, 0, 4, 5);

        ROT_OLDx -= XrotOfs;
        ROT_OLDy -= YrotOfs;
        ROT_OLDz -= ZrotOfs;

        // Shake also nudges position by a hundredth of the rotation change, with the y-rotation
        // change on local x and the x-rotation change on local y.
        this.transform.localPosition += new Vector3(ROT_OLDy * 0.01f, ROT_OLDx * 0.01f, ROT_OLDz * 0.01f);

        Vector3 CVXChRot = this.transform.localRotation.eulerAngles;
        // Added to the current Euler angles rather than set, so only the shake change is layered
        // onto the camera's local rotation.
        this.transform.localRotation = Quaternion.Euler(CVXChRot.x + ROT_OLDx, CVXChRot.y + ROT_OLDy, CVXChRot.z + ROT_OLDz);

        if (!LockCameraControl)
        {
            // Negated values derived from yaw Rot_Z. They turn screen drags and key presses into
            // world X/Z movement, so 3D panning follows the view heading.
            float aSin = -H_math.GRADsin(Rot_Z);
            float aCos = -H_math.GRADcos(Rot_Z);
            //------------Pan_as_Align_To_Object
            if (Pan_As_Align_To_Object != null && Pan_As_Align_Active)
            {
                PaningX = Pan_As_Align_To_Object.position.x;
                PaningY = Pan_As_Align_To_Object.position.y;
                PaningZ = Pan_As_Align_To_Object.position.z;
            }
            
            // The single-pointer check keeps an RMB or two-finger gesture from also panning here.
            if (Pan_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])

            {
                // 2D panning moves X and Y opposite to the pointer delta; 3D panning moves X and Z
                // in the ground plane, rotated by yaw.
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[0].y * Pan_Speed * aSin + H_input.Frame_delta[0].x * Pan_Speed * aCos;
                    PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * aSin - H_input.Frame_delta[0].y * Pan_Speed * aCos;
                }

            }
            if (Pan_By_RMB_or_TwoFingers && H_input.Moving[1])
            {
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[1].y * Pan_Speed * aSin + H_input.Frame_delta[1].x * Pan_Speed * aCos;
                    PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * aSin - H_input.Frame_delta[1].y * Pan_Speed * aCos;
                }
            }

            if (Pan_By_Keyboard)
            {
                float aSidePow = 0;
                float aUpPow = 0;
                // Later checks win: with Up and Down both held, aUpPow ends at -0.02; likewise
                // Right wins over Left.
                if (Input.GetKey(Pan_key_Up))
                {
                    aUpPow = 0.02f;
                }
                if (Input.GetKey(Pan_key_Down))
                {
                    aUpPow = -0.02f;
                }
                if (Input.GetKey(Pan_key_Left))
                {
                    aSidePow = -0.02f;
                }
                if (Input.GetKey(Pan_key_Right))
                {
                    aSidePow = 0.02f;
                }
                // Diagonal presses are scaled to 0.75 on each axis, so diagonal speed is about
                // 1.06 times a single axis rather than 1.41.
                if (aSidePow != 0 && aUpPow != 0)
                {
                    aUpPow *= 0.75f;
                    aSidePow *= 0.75f;
                }

                if (Pan_2D)
                {
                    PaningX += aSidePow * Pan_Speed;
                    PaningY += aUpPow * Pan_Speed;
                }
                else
                {
                    PaningX -= aUpPow * Pan_Speed * aSin + aSidePow * Pan_Speed * aCos;
                    PaningZ += aSidePow * Pan_Speed * aSin - aUpPow * Pan_Speed * aCos;
                }
            }
            float aGamSidePow = 0;
            float aGamUpPow = 0;
            if (Pan_By_Gamepad_LStick)
            {
                aGamSidePow = H_Gamepad.Input_LStick_X * 0.025f;
                aGamUpPow = -H_Gamepad.Input_LStick_Y * 0.025f;
            }
            if (Pan_By_Gamepad_RStick)
            {
                // The right stick is used only when the left stick gave no motion this frame or is
                // not enabled.
                if (aGamSidePow == 0 && aGamUpPow == 0)
                {
                    aGamSidePow = H_Gamepad.Input_RStick_X * 0.025f;
                    aGamUpPow = -H_Gamepad.Input_RStick_Y * 0.025f;
                }
            }
            // Arrow presses overwrite the stick values on the axis they touch.
            if (Pan_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned)
                {
                    aGamUpPow = 0.02f;
                }
                if (H_Gamepad.L_Down_KeyDowned)
                {
                    aGamUpPow = -0.02f;
                }
                if (H_Gamepad.L_Left_KeyDowned)
                {
                    aGamSidePow = -0.02f;
                }
                if (H_Gamepad.L_Right_KeyDowned)
                {
                    aGamSidePow = 0.02f;
                }
                if (aGamSidePow != 0 && aGamUpPow != 0)
                {
                    aGamUpPow *= 0.75f;
                    aGamSidePow *= 0.75f;
                }
            }
            // Applied on every unlocked frame; with all gamepad flags off, both powers stay 0 and
            // nothing moves.
            if (Pan_2D)
            {
                PaningX += aGamSidePow * Pan_Speed;
                PaningY += aGamUpPow * Pan_Speed;
            }
            else
            {
                PaningX -= aGamUpPow * Pan_Speed * aSin + aGamSidePow * Pan_Speed * aCos;
                PaningZ += aGamSidePow * Pan_Speed * aSin - aGamUpPow * Pan_Speed * aCos;
            }
        }
        
        // The limit also applies while locked and to positions copied from Pan_As_Align_To_Object.
        if (Pan_Limit)
        {
            H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
            H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
            H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
        }
        // With smoothing, the _targ fields go through H_math.Flow toward the goals twice per
        // frame; without it they jump straight to the goals.
        if (Smooth_Camera_Paning)
        {
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
        }
        else
        {
            PaningX_targ = PaningX;
            PaningY_targ = PaningY;
            PaningZ_targ = PaningZ;
        }
        // A holder with no parent gets a world position, otherwise a local one, matching the space
        // Awake read the starting values from.
        if (this.transform.parent.parent == null)
        {
            Vector3 CHW = this.transform.parent.position;
            CHW.x = PaningX_targ;
            CHW.y = PaningY_targ;
            CHW.z = PaningZ_targ;
            this.transform.parent.position = CHW;
        }
        else
        {
            Vector3 CHW = this.transform.parent.localPosition;
            CHW.x = PaningX_targ;
            CHW.y = PaningY_targ;
            CHW.z = PaningZ_targ;
            this.transform.parent.localPosition = CHW;
        }
        
        //---------------------Rotation


        if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
        {
            // Direction from the holder toward the target: the resulting Euler x becomes pitch and
            // Euler y becomes yaw, replacing whatever input had set.
            Quaternion Quat = Quaternion.LookRotation(Rot_As_Fallow_object.position - this.transform.parent.position);
            Rot_X = Quat.eulerAngles.x;
            Rot_Z = Quat.eulerAngles.y;
        }
        if (!LockCameraControl)
        {
            if (Rot_By_MouseMove)
            {
                if (Rot_By_MouseMove_lock_cursor)
                {
                    if (Cursor.lockState != CursorLockMode.Locked)
                    {
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                }

                float mouseLOfs = Input.GetAxis("Mouse X");
                float mouseHOfs = Input.GetAxis("Mouse Y");

                // Mouse axes are scaled by H_input.DivMultiplayer times 20 before Rot_Speed is
                // applied.
                mouseLOfs *= H_input.DivMultiplayer * 20;
                mouseHOfs *= H_input.DivMultiplayer * 20;


                // The invert flags only flip the sign of the change.
                if (H_input.Invert_Y_axis)
                {
                    Rot_X += mouseHOfs * Rot_Speed;
                }
                else
                {
                    Rot_X -= mouseHOfs * Rot_Speed;
                }

                if (H_input.Invert_X_axis)
                {
                    Rot_Z -= mouseLOfs * Rot_Speed;
                }
                else
                {
                    Rot_Z += mouseLOfs * Rot_Speed;
                }
            }
            if (Rot_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1]) 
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
            if (Rot_By_RMB_or_TwoFingers && H_input.Moving[1])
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

            // Keyboard, sticks and arrows share vLOfs/vHOfs. The left stick replaces any keyboard
            // value, the right stick is read only while both are still zero, and the arrows
            // overwrite per axis.
            float vLOfs = 0;
            float vHOfs = 0;
            if (Rot_By_Keyboard)
            {
                if (Input.GetKey(Rot_key_Up))
                {
                    vHOfs = -0.015f;
                }
                if (Input.GetKey(Rot_key_Down))
                {
                    vHOfs = 0.015f;
                }
                if (Input.GetKey(Rot_key_Left))
                {
                    vLOfs = 0.015f;
                }
                if (Input.GetKey(Rot_key_Right))
                {
                    vLOfs = -0.015f;
                }
                if (vLOfs != 0 && vHOfs != 0)
                {
                    vHOfs *= 0.75f;
                    vLOfs *= 0.75f;
                }
            }
            if (Rot_By_Gamepad_LStick)
            {
                vLOfs = -H_Gamepad.Input_LStick_X * 0.015f;
                vHOfs = H_Gamepad.Input_LStick_Y * 0.015f;
            }
            if (Rot_By_Gamepad_RStick)
            {
                if (vLOfs == 0 && vHOfs == 0)
                {
                    vLOfs = -H_Gamepad.Input_RStick_X * 0.015f;
                    vHOfs = H_Gamepad.Input_RStick_Y * 0.015f;
                }
            }
            if (Rot_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned)
                {
                    vHOfs = -0.015f;
                }
                if (H_Gamepad.L_Down_KeyDowned)
                {
                    vHOfs = 0.015f;
                }
                if (H_Gamepad.L_Left_KeyDowned)
                {
                    vLOfs = 0.015f;
                }
                if (H_Gamepad.L_Right_KeyDowned)
                {
                    vLOfs = -0.015f;
                }
                if (vLOfs != 0 && vHOfs != 0)
                {
                    vHOfs *= 0.75f;
                    vLOfs *= 0.75f;
                }

            }
            // Applied every unlocked frame; zero offsets leave the angles unchanged.
            if (H_input.Invert_Y_axis)
            {
                Rot_X += vHOfs * Rot_Speed;
            }
            else
            {
                Rot_X -= vHOfs * Rot_Speed;
            }
            if (H_input.Invert_X_axis)
            {
                Rot_Z -= vLOfs * Rot_Speed;
            }
            else
            {
                Rot_Z += vLOfs * Rot_Speed;
            }
        }
        // Moves Rot_X next to the limit centre before limiting. Example: direction 0, value 30,
        // Rot_X 10: aSys becomes 360, and 360-10=350 > 180, so Rot_X becomes 370 within the range
        // 330..390. Rot_X 350 stays 350, since 360-350 is only 10.
        if (Rot_Limited_X)
        {
            float aSys = Rot_Limit_X_direction;
            // aSys ends in 360..720, so both it and the shifted angle stay positive.
            while (aSys < 360)
            {
                aSys += 360;
            }
            while (Rot_X > 360)
            {
                Rot_X -= 360;
            }
            while (aSys - Rot_X > 180)
            {
                Rot_X += 360;
            }
            H_math.Limit(ref Rot_X, aSys - Rot_Limit_X_value, aSys + Rot_Limit_X_value);
            // The smoothed pitch is limited too, so it cannot trail outside the range.
            H_math.Limit(ref Targ_Rot_X, aSys - Rot_Limit_X_value, aSys + Rot_Limit_X_value);
        }
        if (Rot_Limited_Z)
        {
            float aSys = Rot_Limit_Z_direction;
            while (aSys < 360)
            {
                aSys += 360;
            }
            while (Rot_Z > 360)
            {
                Rot_Z -= 360;
            }
            while (aSys - Rot_Z > 180)
            {
                Rot_Z += 360;
            }
            H_math.Limit(ref Rot_Z, aSys - Rot_Limit_Z_value, aSys + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, aSys - Rot_Limit_Z_value, aSys + Rot_Limit_Z_value);

        }
        else
        {
            // Unlimited yaw is wrapped by a single step. Example: 365 becomes 5 and -10 becomes
            // 350.
            if (Rot_Z > 360)
            {
                Rot_Z -= 360;
            }
            if (Rot_Z < 0)
            {
                Rot_Z += 360;
            }
        }
        if (Smooth_Camera_Rotation)
        {
            // Limited yaw is unwrapped around aSys and goes through plain Flow; wrapped yaw goes
            // through H_math.AngularFlow_GRAD. Each pair runs twice per frame.
            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }
            else
            {
                H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }
            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }
            else
            {
                H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }
            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
        }
        else
        {
            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }

        // Roll Rot_Y is written without smoothing.
        if (this.transform.parent.parent == null)
        {
            this.transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
        }
        else
        {
            this.transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
        }
        
        if (!LockCameraControl)
        {
            if (Zoom_By_Keyboard)
            {
                // Invert_Zoom swaps which key grows Zoom; a larger Zoom puts the camera further
                // back along the holder's -z.
                if (H_input.Invert_Zoom)
                {
                    if (Input.GetKey(ZoomIn_key))
                    {
                        Zoom += 0.03f * Zoom_speed;
                    }
                    if (Input.GetKey(ZoomOut_key))
                    {
                        Zoom -= 0.03f * Zoom_speed;
                    }
                }
                else
                {
                    if (Input.GetKey(ZoomIn_key))
                    {
                        Zoom -= 0.03f * Zoom_speed;
                    }
                    if (Input.GetKey(ZoomOut_key))
                    {
                        Zoom += 0.03f * Zoom_speed;
                    }
                }
            }
            if (Zoom_Gamepad_Arrows)
            {
                if (H_input.Invert_Zoom)
                {
                    if (H_Gamepad.L_Up_KeyDowned)
                    {
                        Zoom += 0.03f * Zoom_speed;
                    }
                    if (H_Gamepad.L_Down_KeyDowned)
                    {
                        Zoom -= 0.03f * Zoom_speed;
                    }
                }
                else
                {
                    if (H_Gamepad.L_Up_KeyDowned)
                    {
                        Zoom -= 0.03f * Zoom_speed;
                    }
                    if (H_Gamepad.L_Down_KeyDowned)
                    {
                        Zoom += 0.03f * Zoom_speed;
                    }
                }
            }
            // Stick zoom is proportional to stick Y, scaled by 0.04 and Zoom_speed per frame.
            if (Zoom_Gamepad_Left_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_LStick_Y * 0.04f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_LStick_Y * 0.04f * Zoom_speed;
                }
            }
            if (Zoom_Gamepad_Right_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_RStick_Y * 0.04f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_RStick_Y * 0.04f * Zoom_speed;
                }
            }
            // A double click or tap jumps to whichever end is farther. Example: Zoom 30, min 5,
            // max 40: the distance to max is 10 and to min is 25, so Zoom becomes 5.
            if (Zoom_By_Doubletap_or_Click)
            {
                if (H_input.DoubleClickTap)
                {
                    float ZDZE = Mathf.Abs(Zoom - Zoom_max);
                    float ZDZE1 = Mathf.Abs(Zoom - Zoom_min);
                    if (ZDZE > ZDZE1)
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

        // Limited every frame, even while locked. Zoom_targ follows through two Flow calls using
        // the pan smoothing power, with no on/off switch.
        H_math.Limit(ref Zoom, Zoom_min, Zoom_max);
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
        
        Vector3 cxxhRopt = this.transform.localPosition;

        // Only local z is set, so jitter and shake offsets already added to x and y remain;
        // posOfsZ is added here because this write replaces the z change from the jitter step.
        cxxhRopt.z = -Zoom_targ + posOfsZ;
        this.transform.localPosition = cxxhRopt;
    }

    /// <summary>
    /// Switches the current camera by GameObject name. The previous camera is disabled first, so if
    /// no object with that name and a Camera is found, CurCamera still refers to the disabled
    /// camera and none is enabled.
    /// </summary>
    public static void ChoseCurCamera(string CameraName)
    {
        if (CurCamera != null)
        {
            CurCamera.enabled = false;
            CurCamera.GetComponent<Camera>().enabled = false;
            if (CurCamera.GetComponent<AudioListener>() != null)
            {
                CurCamera.GetComponent<AudioListener>().enabled = false;
            }
        }

        GameObject aCamera = GameObject.Find(CameraName);
        if (aCamera != null)
        {
            if (aCamera.GetComponent<Camera>() != null)
            {
                // The H_camera on the found object becomes current, and its script, Camera and any
                // AudioListener are enabled.
                CurCamera = aCamera.GetComponent<H_camera>();
                CurCamera.enabled = true;
                CurCamera.GetComponent<Camera>().enabled = true;


                if (CurCamera.GetComponent<AudioListener>() != null)
                {
                    CurCamera.GetComponent<AudioListener>().enabled = true;
                }
                // The cursor is unlocked and hidden here; LateUpdate locks it again when
                // Rot_By_MouseMove is also set.
                if (CurCamera.Rot_By_MouseMove_lock_cursor)
                {
                    DebugLogList.LogCursor("autreScan");
                    Cursor.lockState = CursorLockMode.None;
                    H_input.HideMyCursor();

                }
                else
                {
                    H_input.ShowMyCursor();
                    DebugLogList.LogCursor("_Color");
                    Cursor.lockState = CursorLockMode.None;
                }
                aCamera.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
                Camera.SetupCurrent(aCamera.GetComponent<Camera>());
            }
        }
    }

    /// <summary>
    /// Builds the rig. A new holder is placed Zoom units ahead along the camera's forward axis,
    /// with the camera's rotation and parent. The camera then becomes its child at the local origin
    /// with no local rotation. Because LateUpdate sets local z to -Zoom_targ, the camera ends up
    /// where it started, facing the holder.
    /// </summary>
    private void Awake()
    {
        if (InitialCamera)
        {
            CamHolder = new GameObject("inVirtualWorld");
        }
        else
        {
            CamHolder = new GameObject("ch_");
        }
        CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
        CamHolder.transform.rotation = this.transform.rotation;
        if (this.transform.parent != null)
        {
            CamHolder.transform.parent = this.transform.parent;
        }
        this.transform.parent = CamHolder.transform;
        this.transform.localPosition = new Vector3(0, 0, 0);
        this.transform.localRotation = Quaternion.identity;

        // Goals and their smoothed copies start from the holder's pose, so the first LateUpdate
        // does not sweep in from zero; world values are used when the holder has no parent, local
        // values otherwise.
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
        // Zoom_targ starts at Zoom for the same reason.
        Zoom_targ = Zoom;


        
        // Non-initial cameras keep their script running so LateUpdate still updates them, but
        // their Camera and AudioListener stay off until ChoseCurCamera selects them.
        if (!InitialCamera)
        {
            this.enabled = true; //Этот код не переключает на них курсор

            if (GetComponent<AudioListener>() != null)
            {
                GetComponent<AudioListener>().enabled = false;
            }
            GetComponent<Camera>().enabled = false;
        }
        else
        {
            // The first initial camera to wake becomes current. Later ones just enable themselves.
            if (CurCamera == null)
            {
                CurCamera = this;
                GetComponent<Camera>().transparencySortMode = (TransparencySortMode)5;
                // Cursor visibility follows the new current camera's lock setting.
                if (CurCamera.Rot_By_MouseMove_lock_cursor)
                {
                    H_input.SetCursorHidden();
                }
                else
                {
                    H_input.SetCursorVisible();
                }
                Camera.SetupCurrent(GetComponent<Camera>());
            }
            else
            {
                 this.enabled = true; //Этот код не переключает на них курсор

                // Later initial cameras enable their Camera and AudioListener too, but do not
                // become CurCamera.
                if (GetComponent<AudioListener>() != null)
                {
                    GetComponent<AudioListener>().enabled = true;
                }
                GetComponent<Camera>().enabled = true;
            }
        }
    }
}
