/*
 * Drives a Unity camera rig from mouse, touch, keyboard and gamepad input, and switches which
 * camera in the scene is active. On Awake each camera is put under a new holder object: pan and
 * rotation are written to that holder, while zoom is the camera's own local z distance behind it.
 * LateUpdate runs the same pipeline every frame: in-hand jitter and shake offsets, then pan input,
 * pan limits and smoothing, then the follow target, rotation input, rotation limits and smoothing,
 * and finally zoom. The static CurCamera is shared by all instances. Change disables it, then
 * enables the camera found by name and sets the cursor lock for that camera.
 */
using UnityEngine;
using System;


[RequireComponent(typeof(Camera))]

public class H_camera : MonoBehaviour
{
    public bool InitialCamera;
    public bool LockCameraControl;
    /// <summary>
    /// The one active controller, shared by every instance; it is set by the first InitialCamera in
    /// Awake and replaced by Change.
    /// </summary>
    public static H_camera CurCamera;
    /// <summary>
    /// Created in Awake, with this camera parented to it at local zero; LateUpdate writes pan and
    /// rotation to this holder, not to the camera.
    /// </summary>
    public GameObject CamHolder;
    public bool Smooth_Camera_Paning;
    public bool Smooth_Camera_Rotation;

    [Tooltip("Creates infinitesimal position shifts (with -/+ INHAND_AMPLITUDA of max run speed) for a \"in hand\"-like camera effect.")]
    public bool InHand_Mode = false;

    public bool Pan_2D = false;
    /// <summary>
    /// While set and Pan_As_Align_Active, the pan values are copied from this object's world
    /// position at the start of every unlocked frame, so pan input only lasts until the next frame.
    /// </summary>
    public Transform Pan_As_Align_To_Object;
    public bool Pan_By_LMB_or_Finger = true;
    public bool Pan_By_RMB_or_TwoFingers = true;
    public bool Pan_By_Gamepad_Arrows = false;
    public bool Pan_By_Gamepad_LStick = false;
    public bool Pan_By_Gamepad_RStick = false;
    public bool Pan_By_Keyboard = false;
    public KeyCode Pan_key_Up = KeyCode.W;
    public KeyCode Pan_key_Down = KeyCode.S;
    public KeyCode Pan_key_Left = KeyCode.A;
    public KeyCode Pan_key_Right = KeyCode.D;
    public bool Pan_Limit;
    public Vector2 Pan_Limit_X_min_max;
    public Vector2 Pan_Limit_Y_min_max;
    public Vector2 Pan_Limit_Z_min_max;

    /// <summary>
    /// While set and Rot_As_Fallow_Active, Rot_X and Rot_Z are recomputed each frame so the holder
    /// looks at this object; rotation input is then added on top for that frame only.
    /// </summary>
    public Transform Rot_As_Fallow_object;
    public bool Rot_Limited_X = false;
    /// <summary>
    /// Centre of the allowed pitch range in degrees; Rot_Limit_X_value is the half-width on each
    /// side of it.
    /// </summary>
    public float Rot_Limit_X_direction;
    public float Rot_Limit_X_value = 30;
    public bool Rot_Limited_Z = false;
    public float Rot_Limit_Z_direction;
    public float Rot_Limit_Z_value = 170;
    public bool Rot_By_MouseMove;
    public bool Rot_By_MouseMove_lock_cursor;
    public bool Rot_By_LMB_or_Finger;
    public bool Rot_By_RMB_or_TwoFingers;
    public bool Rot_By_Gamepad_Arrows = false;
    public bool Rot_By_Gamepad_LStick = false;
    public bool Rot_By_Gamepad_RStick = false;
    public bool Rot_By_Keyboard = false;
    public KeyCode Rot_key_Up = KeyCode.UpArrow;
    public KeyCode Rot_key_Down = KeyCode.DownArrow;
    public KeyCode Rot_key_Left = KeyCode.LeftArrow;
    public KeyCode Rot_key_Right = KeyCode.RightArrow;

    public bool Zoom_By_Keyboard = true;
    public bool Zoom_By_Doubletap_or_Click = false;
    public KeyCode ZoomIn_key = KeyCode.Z;
    public KeyCode ZoomOut_key = KeyCode.X;
    public bool Zoom_Gamepad_Arrows = false;
    public bool Zoom_Gamepad_Left_Stick = false;
    public bool Zoom_Gamepad_Right_Stick = false;
    /// <summary>
    /// Distance of the camera behind its holder along local z, clamped every frame to
    /// Zoom_min..Zoom_max.
    /// </summary>
    public float Zoom;
    public float Zoom_min = 0;

    /// <summary>
    /// Shake strength that never decays; the frame's shake uses the larger of this and the decaying
    /// CamShk.
    /// </summary>
    public float RegularCameraShakingPower;
    /// <summary>
    /// Wanted holder position, in world space when the holder has no parent and in local space
    /// otherwise; the smoothed *_targ copies are what actually get written.
    /// </summary>
    public float PaningX;
    public float PaningY;
    public float PaningZ;
    public float Rot_X;
    public float Rot_Z;
    public float Rot_Y;
    private float Zoom_targ;
    private float PaningX_targ;
    private float PaningY_targ;
    private float PaningZ_targ;
    /// <summary>
    /// Countdown in seconds until a new random in-hand target is picked.
    /// </summary>
    private float CalcValue;
    /// <summary>
    /// Random in-hand targets within plus or minus InHand_Amplituda; posOfs* are the current
    /// offsets moved toward them.
    /// </summary>
    private float TARGposOfsX;
    private float TARGposOfsY;
    private float TARGposOfsZ;
    private float posOfsX;
    private float posOfsY;
    private float posOfsZ;
    /// <summary>
    /// Accumulated shake power, capped at MaximalShakingAccumulation and reduced by
    /// ShakingFalloffSpeed per second.
    /// </summary>
    private float CamShk;
    /// <summary>
    /// Countdown until the next random shake rates are drawn.
    /// </summary>
    private float CamShkCnt;
    private float randYkeep;
    private float randXkeep;
    private float randZkeep;
    /// <summary>
    /// Current rotation shake offsets; only their change since last frame is applied to the camera.
    /// </summary>
    private float YrotOfs;
    private float XrotOfs;
    private float ZrotOfs;
    /// <summary>
    /// Smoothed pitch and yaw that are actually written to the holder.
    /// </summary>
    private float Targ_Rot_X;
    private float Targ_Rot_Z;
    /// <summary>
    /// Passed as the strength arguments of the H_math smoothing calls for pan and zoom;
    /// SmoothPowerRotMin0 plays the same role for rotation.
    /// </summary>
    public int SmoothPowerPanMin0 = 5;
    public int SmoothPowerRotMin0 = 5;
    public float InHand_Amplituda = 0.2f;
    public float Pan_Speed = 0.1f;
    public bool Pan_As_Align_Active = true;
    public float Rot_Speed = 1;
    public bool Rot_As_Fallow_Active = true;
    public float Zoom_speed = 1;
    public float Zoom_max = 75;
    public float MaximalShakingAccumulation = 1;
    public float ShakingFalloffSpeed = 1;
    public float ShakingAmplitude = 1;
    public float ShakingFrequencyMin = 0.039f;
    public float ShakingFrequencyMax = 0.1f;

    /// <summary>
    /// Runs after Update, so input read elsewhere in the frame is already available here. The order
    /// of steps matters: offsets are applied first, then pan, then rotation, then zoom.
    /// </summary>
    void LateUpdate()
    {
        float Ofs2;
        float Ofs0;
        float Ofs1;
        float ShkKeep;
        Vector3 rightVect;
        if (InHand_Mode)
        {
            // New targets are picked every 0.15 to 0.25 seconds of game time.
            CalcValue -= Time.deltaTime;
            if (CalcValue < 0)
            {
                CalcValue = UnityEngine.Random.Range(0.15f, 0.25f);
                TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
            }
            // The old offsets are saved so that only the difference (old minus new) is added to
            // localPosition, which leaves no drift from the total offset.
            Ofs0 = posOfsX;
            Ofs1 = posOfsY;
            Ofs2 = posOfsZ;
            H_math.GOtowards(ref posOfsX, TARGposOfsX, -4, 104);
            H_math.GOtowards(ref posOfsY, TARGposOfsY, -36, -4);
            H_math.GOtowards(ref posOfsZ, TARGposOfsZ, -110, 82);
            Ofs0 -= posOfsX;
            Ofs1 -= posOfsY;
            Ofs2 -= posOfsZ;
            transform.localPosition += new Vector3(Ofs0, Ofs1, Ofs2);
        }
        Ofs0 = XrotOfs;
        Ofs1 = YrotOfs;
        Ofs2 = ZrotOfs;
        // The strength is the larger of the decaying and the constant power. For example, CamShk
        // 0.5 and regular power 0.2 give 0.5.
        ShkKeep = CamShk;
        if (RegularCameraShakingPower > ShkKeep) { ShkKeep = RegularCameraShakingPower; }
        if (ShkKeep > 0)
        {
            if (CamShk > MaximalShakingAccumulation) { CamShk = MaximalShakingAccumulation; }
            if (CamShk > 0)
            {
                CamShk -= ShakingFalloffSpeed * Time.deltaTime;
                // Small leftovers are snapped to zero so decay ends instead of lingering near
                // zero.
                if (CamShk < 0.03f)
                {
                    CamShk = 0;
                }
            }
            CamShkCnt -= 1f * Time.deltaTime;
            if (CamShkCnt < 0)
            {
                // New random rates are drawn every ShakingFrequencyMin to ShakingFrequencyMax
                // seconds (0.039 to 0.1 by default). Each rate is scaled by strength; with
                // amplitude 1 and strength 0.5, each axis gets a rate in -0.5..0.5 per second.
                CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
                randYkeep = (UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * ShkKeep * 1);
                randXkeep = (UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * ShkKeep * 1);
                randZkeep = (UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * ShkKeep * 1);
            }
            // The rates are integrated over time, so the offsets keep drifting between draws until
            // the H_math calls below pull them toward zero.
            XrotOfs += randXkeep * Time.deltaTime;
            YrotOfs += randYkeep * Time.deltaTime;
            ZrotOfs += randZkeep * Time.deltaTime;
        }
        H_math.GOtowards(ref XrotOfs, 0, 8, 5);
        H_math.GOtowards(ref YrotOfs, 0, 3, 3);
        H_math.Flow(ref ZrotOfs, 0, 1, 3);
        // Ofs now holds how much each rotation offset changed this frame.
        Ofs0 -= XrotOfs;
        Ofs1 -= YrotOfs;
        Ofs2 -= ZrotOfs;
        // The same change also nudges the camera's local position, scaled per axis, so shake moves
        // the camera as well as turning it.
        transform.localPosition += new Vector3(Ofs1 * 0.65f, Ofs0 * 0.70f, Ofs2 * 0.25f);
        rightVect = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(rightVect.x + Ofs0, rightVect.y + Ofs1, rightVect.z + Ofs2);
        if (!LockCameraControl)
        {
            float CalcX;
            float CalcZ;
            // Sine and cosine terms of the holder yaw Rot_Z; the 3D pan branches below use them to
            // turn screen-space input into world X/Z movement relative to where the camera faces.
            CalcX = -H_math.GRADsin(Rot_Z);
            CalcZ = -H_math.GRADcos(Rot_Z);
            if (Pan_As_Align_To_Object != null && Pan_As_Align_Active)
            {
                PaningX = Pan_As_Align_To_Object.position.x;
                PaningY = Pan_As_Align_To_Object.position.y;
                PaningZ = Pan_As_Align_To_Object.position.z;
            }
            // Runs only when Moving[1] is set and Moving[0] is not.
            if (Pan_By_LMB_or_Finger && H_input.Moving[1] && !H_input.Moving[0])
            {
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += (H_input.Frame_delta[1].y * Pan_Speed) * CalcX + (H_input.Frame_delta[0].x * Pan_Speed) * CalcZ;
                    PaningZ -= (H_input.Frame_delta[0].x * Pan_Speed) * CalcX - (H_input.Frame_delta[0].y * Pan_Speed) * CalcZ;
                }
            }
            // Only requires Moving[1], so on frames that also meet the condition above, both pan
            // blocks add their deltas.
            if (Pan_By_RMB_or_TwoFingers && H_input.Moving[1])
            {
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += (H_input.Frame_delta[1].y * Pan_Speed) * CalcX + (H_input.Frame_delta[0].x * Pan_Speed) * CalcZ;
                    PaningZ -= (H_input.Frame_delta[1].x * Pan_Speed) * CalcX - (H_input.Frame_delta[1].y * Pan_Speed) * CalcZ;
                }
            }
            if (Pan_By_Keyboard)
            {
                float AddX;
                float AddY;
                AddX = 0;
                AddY = 0;
                // Later checks win. Up and Down held together give -1, and Left and Right held
                // together give +1.
                if (Input.GetKey(Pan_key_Up)) { AddY = 1; }
                if (Input.GetKey(Pan_key_Down)) { AddY = -1; }
                if (Input.GetKey(Pan_key_Left)) { AddX = -1; }
                if (Input.GetKey(Pan_key_Right)) { AddX = 1; }
                // Diagonals are scaled by 0.7 so their length stays near 1 (0.7 × √2 ≈ 0.99)
                // instead of 1.41.
                if (AddX != 0 && AddY != 0)
                {
                    AddY *= 0.7f;
                    AddX *= 0.7f;
                }
                if (Pan_2D)
                {
                    PaningX += AddX * Pan_Speed;
                    PaningY += AddY * Pan_Speed;
                }
                else
                {
                    PaningX -= (AddY * Pan_Speed) * CalcX + (AddX * Pan_Speed) * CalcZ;
                    PaningZ += (AddX * Pan_Speed) * CalcX - (AddY * Pan_Speed) * CalcZ;
                }
            }
            float AddX1;
            float AddY1;
            AddX1 = 0;
            AddY1 = 0;
            if (Pan_By_Gamepad_LStick)
            {
                AddX1 = H_Gamepad.Input_LStick_X * 1f;
                AddY1 = -H_Gamepad.Input_LStick_Y * 1f;
            }
            // The right stick is read only when the left stick gave exactly zero on both axes, so
            // the left stick takes priority.
            if (Pan_By_Gamepad_RStick && AddX1 == 0 && AddY1 == 0)
            {
                AddX1 = H_Gamepad.Input_RStick_X * 1f;
                AddY1 = -H_Gamepad.Input_RStick_Y * 1f;
            }
            // A pressed arrow overrides the stick value on its own axis only.
            if (Pan_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned) { AddY1 = 1; }
                if (H_Gamepad.L_Down_KeyDowned) { AddY1 = -1; }
                if (H_Gamepad.L_Left_KeyDowned) { AddX1 = -1; }
                if (H_Gamepad.L_Right_KeyDowned) { AddX1 = 1; }
                if (AddX1 != 0 && AddY1 != 0)
                {
                    AddY1 *= 0.7f;
                    AddX1 *= 0.7f;
                }
            }
            if (Pan_2D)
            {
                PaningX += AddX1 * Pan_Speed;
                PaningY += AddY1 * Pan_Speed;
            }
            else
            {
                PaningX -= (AddY1 * Pan_Speed) * CalcX + (AddX1 * Pan_Speed) * CalcZ;
                PaningZ += (AddX1 * Pan_Speed) * CalcX - (AddY1 * Pan_Speed) * CalcZ;
            }
        }
        // Limits are applied to the wanted position before smoothing, so the smoothed value heads
        // for a point inside the bounds.
        if (Pan_Limit)
        {
            H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
            H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
            H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
        }
        // Each axis's *_targ is passed through H_math.Flow twice per frame toward the wanted
        // value, with the last argument differing between the two calls.
        if (Smooth_Camera_Paning)
        {
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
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
        // The holder created in Awake is transform.parent. If the holder has no parent of its own,
        // the pan values are world coordinates; otherwise they are local to that parent. This
        // matches the choice made in Awake.
        if (transform.parent.parent == null)
        {
            Vector3 tempVector399;
            tempVector399 = transform.parent.position;
            tempVector399.x = PaningX_targ;
            tempVector399.y = PaningY_targ;
            tempVector399.z = PaningZ_targ;
            transform.parent.position = tempVector399;
        }
        else
        {
            Vector3 tempVector399;
            tempVector399 = transform.parent.localPosition;
            tempVector399.x = PaningX_targ;
            tempVector399.y = PaningY_targ;
            tempVector399.z = PaningZ_targ;
            transform.parent.localPosition = tempVector399;
        }
        if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active) {
            Vector3 relativePos;
            // The direction runs from the holder to the target. Its pitch becomes Rot_X and its
            // yaw becomes Rot_Z.
            relativePos = Rot_As_Fallow_object.position - transform.parent.position;
            Quaternion rotation;
            rotation = Quaternion.LookRotation(relativePos);
            Rot_X = rotation.eulerAngles.x;
            Rot_Z = rotation.eulerAngles.y;
        }
        if (!LockCameraControl)
        {
            if (Rot_By_MouseMove)
            {
                if (Rot_By_MouseMove_lock_cursor)
                {
                    // The lock state is written only when it changes.
                    if (Cursor.lockState != CursorLockMode.Locked)
                    {
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                }
                float Xmove;
                float Ymove;
                // Mouse deltas are scaled by H_input.DivMultiplayer and by fixed factors: 13
                // horizontally and 6 vertically.
                Xmove = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 13;
                Ymove = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 6;
                if (H_input.Invert_Y_axis)
                {
                    Rot_X += Ymove * Rot_Speed;
                }
                else
                {
                    Rot_X -= Ymove * Rot_Speed;
                }
                if (H_input.Invert_X_axis)
                {
                    Rot_Z -= Xmove * Rot_Speed;
                }
                else
                {
                    Rot_Z += Xmove * Rot_Speed;
                }
            }
            if (Rot_By_LMB_or_Finger && H_input.Moving[1] && !H_input.Moving[0])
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
                    Rot_Z += H_input.Frame_delta[1].x * Rot_Speed;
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
                    Rot_X -= H_input.Frame_delta[0].y * Rot_Speed;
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
            float AddY3;
            float AddX3;
            AddY3 = 0;
            AddX3 = 0;
            if (Rot_By_Keyboard)
            {
                if (Input.GetKey(Rot_key_Up)) { AddY3 = 1; }
                if (Input.GetKey(Rot_key_Down)) { AddY3 = -1; }
                if (Input.GetKey(Rot_key_Left)) { AddX3 = -1; }
                if (Input.GetKey(Rot_key_Right)) { AddX3 = 1; }
                if (AddX3 != 0 && AddY3 != 0)
                {
                    AddY3 *= 0.7f;
                    AddX3 *= 0.7f;
                }
            }
            // When enabled, the stick replaces both keyboard values, even when the stick is at
            // zero.
            if (Rot_By_Gamepad_LStick)
            {
                AddX3 = -H_Gamepad.Input_LStick_X * 1f;
                AddY3 = H_Gamepad.Input_LStick_Y * 1f;
            }
            // The right stick is read only if nothing before it set either axis.
            if (Rot_By_Gamepad_RStick && AddX3 == 0 && AddY3 == 0)
            {
                AddX3 = -H_Gamepad.Input_RStick_X * 1f;
                AddY3 = H_Gamepad.Input_RStick_Y * 1f;
            }
            if (Rot_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned) { AddY3 = 1; }
                if (H_Gamepad.L_Down_KeyDowned) { AddY3 = -1; }
                if (H_Gamepad.L_Left_KeyDowned) { AddX3 = -1; }
                if (H_Gamepad.L_Right_KeyDowned) { AddX3 = 1; }
                if (AddX3 != 0 && AddY3 != 0)
                {
                    AddY3 *= 0.7f;
                    AddX3 *= 0.7f;
                }
            }
            if (H_input.Invert_Y_axis)
            {
                Rot_X += AddY3 * Rot_Speed;
            }
            else
            {
                Rot_X -= AddY3 * Rot_Speed;
            }
            if (H_input.Invert_X_axis)
            {
                Rot_Z -= AddX3 * Rot_Speed;
            }
            else
            {
                Rot_Z += AddX3 * Rot_Speed;
            }
        }
        // Rot_X is moved into the same 360° window as the range centre before clamping. Example
        // with direction -30: the centre becomes 330. Rot_X 200 wraps to -160; 330 - (-160) = 490
        // > 180, so it becomes 200; 330 - 200 = 130 stops the loop. Limit then gets bounds 300 and
        // 360.
        if (Rot_Limited_X)
        {
            float ValueToAdd;
            ValueToAdd = Rot_Limit_X_direction;
            while (ValueToAdd < 0)
            {
                ValueToAdd += 360;
            }
            while (Rot_X > 180)
            {
                Rot_X -= 360;
            }
            while (ValueToAdd - Rot_X > 180)
            {
                Rot_X += 360;
            }
            H_math.Limit(ref Rot_X, ValueToAdd - Rot_Limit_X_value, ValueToAdd + Rot_Limit_X_value);
            // The smoothed pitch is clamped too, so smoothing never starts from outside the range.
            H_math.Limit(ref Targ_Rot_X, ValueToAdd - Rot_Limit_X_value, ValueToAdd + Rot_Limit_X_value);
        }
        if (Rot_Limited_Z)
        {
            float ValueToAdd;
            ValueToAdd = Rot_Limit_Z_direction;
            while (ValueToAdd < 0)
            {
                ValueToAdd += 360;
            }
            while (Rot_Z > 180)
            {
                Rot_Z -= 360;
            }
            while (ValueToAdd - Rot_Z > 180)
            {
                Rot_Z += 360;
            }
            H_math.Limit(ref Rot_Z, ValueToAdd - Rot_Limit_Z_value, ValueToAdd + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, ValueToAdd - Rot_Limit_Z_value, ValueToAdd + Rot_Limit_Z_value);
        }
        else
        {
            if (Rot_Z > 360)
            {
                Rot_Z -= 360;
            }
            else if (Rot_Z < 0)
            {
                Rot_Z += 360;
            }
        }
        // With a yaw limit, Targ_Rot_Z goes through H_math.GOtowards first and then Flow; without
        // one it goes through Flow twice. Pitch gets GOtowards and then Flow either way.
        if (Smooth_Camera_Rotation)
        {
            if (Rot_Limited_Z)
            {
                H_math.GOtowards(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
            }
            else
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            }
            H_math.GOtowards(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            if (Rot_Limited_Z)
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
            }
            else
            {
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
            }
            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
        }
        else
        {
            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }
        // The holder rotation is built from pitch Targ_Rot_X, yaw Targ_Rot_Z and roll Rot_Y. The
        // roll is not smoothed and only set in Awake, using the same world-or-local choice as
        // panning.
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
                if (H_input.Invert_Zoom)
                {
                    if (Input.GetKey(ZoomIn_key)) { Zoom += 0.8f * Zoom_speed; }
                    if (Input.GetKey(ZoomOut_key)) { Zoom -= 1 * Zoom_speed; }
                }
                else
                {
                    if (Input.GetKey(ZoomIn_key)) { Zoom -= 0.8f * Zoom_speed; }
                    if (Input.GetKey(ZoomOut_key)) { Zoom += 0.8f * Zoom_speed; }
                }
            }
            if (Zoom_Gamepad_Arrows)
            {
                if (H_input.Invert_Zoom)
                {
                    if (H_Gamepad.L_Up_KeyDowned) { Zoom += 1.2f * Zoom_speed; }
                    if (H_Gamepad.L_Down_KeyDowned) { Zoom -= 0.9f * Zoom_speed; }
                }
                else
                {
                    if (H_Gamepad.L_Up_KeyDowned) { Zoom -= 1.2f * Zoom_speed; }
                    if (H_Gamepad.L_Down_KeyDowned) { Zoom += 0.2f * Zoom_speed; }
                }
            }
            if (Zoom_Gamepad_Left_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_LStick_Y * 0.3f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_LStick_Y * 1.3f * Zoom_speed;
                }
            }
            if (Zoom_Gamepad_Right_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom -= H_Gamepad.Input_RStick_Y * 1.8f * Zoom_speed;
                }
                else
                {
                    Zoom += H_Gamepad.Input_RStick_Y * 1.8f * Zoom_speed;
                }
            }
            // A double click or tap snaps zoom to the farther end. With min 0 and max 75, a Zoom
            // of 20 is 55 from max and 20 from min, so it jumps to 75. At exactly 37.5 the
            // distances are equal, so it goes to min.
            if (Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap)
            {
                float calc1;
                float calc0;
                calc1 = Mathf.Abs(Zoom - Zoom_max);
                calc0 = Mathf.Abs(Zoom - Zoom_min);
                if (calc1 > calc0)
                {
                    Zoom = Zoom_max;
                }
                else
                {
                    Zoom = Zoom_min;
                }
            }
        }
        // The clamp runs even when control is locked, so values set from outside are kept in range
        // too.
        H_math.Limit(ref Zoom, Zoom_min, Zoom_max);
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
        // The camera sits Zoom_targ behind its holder on local z, plus the in-hand z offset. This
        // overwrites any z change made earlier in the frame.
        rightVect = transform.localPosition;
        rightVect.z = -Zoom_targ + posOfsZ;
        transform.localPosition = rightVect;
    }
    /// <summary>
    /// Inserts the holder between the camera and its former parent. The holder is placed Zoom units
    /// in front of the camera, and the camera is reset to local zero; the first LateUpdate then
    /// pushes it back by Zoom, restoring the original viewpoint.
    /// </summary>
    void Awake()
    {
        if (InitialCamera)
        {
            CamHolder = new GameObject(" isThereDriverTest");
        }
        else
        {
            CamHolder = new GameObject(" X");
        }
        CamHolder.transform.position = transform.position + transform.forward * Zoom;
        CamHolder.transform.rotation = transform.rotation;
        // The holder takes the camera's old parent, so the rig stays in the same place in the
        // hierarchy.
        if (transform.parent != null)
        {
            CamHolder.transform.parent = transform.parent;
        }
        transform.parent = CamHolder.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(0, 0, 0);
        // Starting pan and rotation values are read from the holder, using world values when it
        // has no parent and local values otherwise, so the first frame does not jump.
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
        // Smoothed zoom starts at the target, so the first frame has no zoom animation.
        Zoom_targ = Zoom;
        // Cameras that are not the initial one start with this controller, Camera and listener
        // disabled; Change turns them on when it switches to that camera.
        if (!InitialCamera)
        {
            this.enabled = false;
            if (GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false; }
            GetComponent<Camera>().enabled = false;
        }
        else
        {
            // Only the first initial camera to wake becomes CurCamera. It is made current, and
            // H_input is set up according to its cursor-lock flag.
            if (CurCamera == null)
            {
                CurCamera = this;
                GetComponent<Camera>().transparencySortMode = TransparencySortMode.Perspective;
                if (CurCamera.Rot_By_MouseMove_lock_cursor == true) { H_input.Input_Down(); }
                else { H_input.Input_Up(); }
                Camera.SetupCurrent(GetComponent<Camera>());
            }
            else
            {
                // Later initial cameras stay enabled, but their listener is turned off.
                this.enabled = true;
                if (GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false; }
                GetComponent<Camera>().enabled = true;
            }
        }
    }
    /// <summary>
    /// The current camera is disabled before the lookup. If no active object has the given name, or
    /// it has no Camera, the old camera stays disabled and CurCamera still refers to it.
    /// </summary>
    public static void Change(string CameraName)
    {
        if (CurCamera != null)
        {
            CurCamera.enabled = false;
            CurCamera.GetComponent<Camera>().enabled = false;
            if (CurCamera.GetComponent<AudioListener>() != null) { CurCamera.GetComponent<AudioListener>().enabled = false; }
        }
        GameObject findObj;
        findObj = GameObject.Find(CameraName);
        if (findObj != null)
        {
            if (findObj.GetComponent<Camera>() != null)
            {
                CurCamera = findObj.GetComponent<H_camera>();
                CurCamera.enabled = true;
                CurCamera.GetComponent<Camera>().enabled = true;
                if (CurCamera.GetComponent<AudioListener>() != null) { CurCamera.GetComponent<AudioListener>().enabled = true; }
                // The cursor lock follows the new camera's flag. H_input is told about it as well
                // as Unity's Cursor.
                if (CurCamera.Rot_By_MouseMove_lock_cursor == true) {
                    DebugLogList.LogCursor("cursored");
                    Cursor.lockState = CursorLockMode.Locked;
                    H_input.Mouse_Lock();
                } else
                {
                    H_input.Mouse_Unlock();
                    DebugLogList.LogCursor("notcursored");
                    Cursor.lockState = CursorLockMode.None;
                }
                // A camera activated here gets the CustomAxis sort mode, while the first initial
                // camera in Awake gets Perspective.
                findObj.GetComponent<Camera>().transparencySortMode = TransparencySortMode.CustomAxis;
                Camera.SetupCurrent(findObj.GetComponent<Camera>());
            }
        }
    }
}
