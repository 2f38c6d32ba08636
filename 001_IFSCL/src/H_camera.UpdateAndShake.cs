// This is the main script that you should attach to your first person view camera.

using UnityEngine;


/// <summary>
/// Drives a camera and its parent transform every frame: the parent carries pan position and
/// pitch/yaw, and the camera itself carries breathing offsets, shake and the zoom distance along
/// its local z. Mouse, touch (through H_input), keyboard and gamepad (through H_Gamepad) input
/// changes the target values PaningX/Y/Z, Rot_X, Rot_Z and Zoom, unless LockCameraControl is set.
/// Limits are then applied, and the results are optionally smoothed with H_math.Flow into the
/// *_targ fields before they are written to the transforms. Breathing and shake keep running
/// offsets and add only each frame's change, so they stack on other motion. Other code starts a
/// shake through the static Shake, which works on CurCamera.
/// </summary>
public class H_camera : MonoBehaviour
{
    public bool  LockCameraControl;
    /// <summary>
    /// Shake reads and writes CamShk through this static reference, so it must be assigned before
    /// Shake is called.
    /// </summary>
    public static H_camera CurCamera;
    public bool Smooth_Camera_Paning;
    public bool Smooth_Camera_Rotation;
    public bool InHand_Mode;
    public bool Pan_2D;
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
    public Vector2 Pan_Limit_X_min_max;
    public Vector2 Pan_Limit_Y_min_max;
    public Vector2 Pan_Limit_Z_min_max;

    public Transform Rot_As_Fallow_object;
    public bool Rot_Limited_X;
    public float Rot_Limit_X_direction;
    public float Rot_Limit_X_value;
    public bool Rot_Limited_Z;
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

    public bool Zoom_By_Keyboard;
    public bool Zoom_By_Doubletap_or_Click;
    public KeyCode ZoomIn_key;
    public KeyCode ZoomOut_key;
    public bool Zoom_Gamepad_Arrows;
    public bool Zoom_Gamepad_Left_Stick;
    public bool Zoom_Gamepad_Right_Stick;


    /// <summary>
    /// Zoom is the distance target along the camera's local z. It is clamped to Zoom_min..Zoom_max
    /// after input, and the camera's local z becomes minus its smoothed copy Zoom_targ.
    /// </summary>
    public float Zoom;
    public float Zoom_min;

    /// <summary>
    /// Floor for the shake strength used each frame, so a nonzero value keeps a steady shake
    /// running even after CamShk has decayed to 0.
    /// </summary>
    public float RegularCameraShakingPower;

    /// <summary>
    /// Target pan position. Input and the aligned object change it, the Pan_Limit bounds apply to
    /// it, and it is written to the parent's position (through PaningX_targ etc.).
    /// </summary>
    public float PaningX, PaningY, PaningZ;
    /// <summary>
    /// Rot_X is pitch and Rot_Z is the rotation about the Euler y axis (yaw). Rot_Y is passed as
    /// the Euler z angle without smoothing or limits.
    /// </summary>
    public float Rot_X, Rot_Z, Rot_Y;

    /// <summary>
    /// Smoothed values actually written to the transforms. With smoothing off, they are copied
    /// straight from Zoom and PaningX/Y/Z.
    /// </summary>
    private float Zoom_targ;
    private float PaningX_targ, PaningY_targ, PaningZ_targ;

    /// <summary>
    /// Countdown in seconds until the next random breathing target is chosen.
    /// </summary>
    private float CalcValue;

    /// <summary>
    /// Breathing targets, each drawn within plus or minus InHand_Amplituda.
    /// </summary>
    private float TARGposOfsX;
    private float TARGposOfsY;
    private float TARGposOfsZ;
    /// <summary>
    /// Current breathing offsets. Only their per-frame change is applied to localPosition, and
    /// posOfsZ is added again when the zoom z is written.
    /// </summary>
    private float posOfsX;
    private float posOfsY;
    private float posOfsZ;

    /// <summary>
    /// Accumulated shake strength. Shake raises it, MaximalShakingAccumulation caps it, and it
    /// decays by ShakingFalloffSpeed per second.
    /// </summary>
    private float CamShk = 0;
    /// <summary>
    /// Counts down 20 units per second. When it drops below 0, new random shake rates are picked.
    /// </summary>
    private float CamShkCnt = 0;
    /// <summary>
    /// Per-axis shake rates in degrees per second, held until the counter runs out again.
    /// </summary>
    private float randYkeep;
    private float randXkeep;
    private float randZkeep;
    /// <summary>
    /// Running shake rotation offsets. Only their change per frame is applied to the camera.
    /// </summary>
    private float YrotOfs;
    private float XrotOfs;
    private float ZrotOfs;

    /// <summary>
    /// Smoothed pitch and yaw written to the parent's rotation. The angle limits apply to them as
    /// well as to Rot_X/Rot_Z.
    /// </summary>
    private float Targ_Rot_X;
    private float Targ_Rot_Z;

    /// <summary>
    /// Passed to H_math.Flow as its last two arguments for pan and zoom smoothing (Pan) and for
    /// rotation smoothing (Rot).
    /// </summary>
    public int SmoothPowerPanMin0;
    public int SmoothPowerRotMin0;

    public float InHand_Amplituda;
    public float Pan_Speed;
    public bool  Pan_As_Align_Active;
    public float Rot_Speed;
    public bool  Rot_As_Fallow_Active;
    public float Zoom_speed;
    public float Zoom_max;

    /// <summary>
    /// Shake tuning: MaximalShakingAccumulation caps CamShk, ShakingFalloffSpeed is its decay per
    /// second, ShakingAmplitude bounds the random rates, and the frequency pair is the range for
    /// the counter reset.
    /// </summary>
    public float MaximalShakingAccumulation;
    public float ShakingFalloffSpeed     ;
    public float ShakingAmplitude        ;
    public float ShakingFrequencyMin     ;
    public float ShakingFrequencyMax ;




    void Update()
    {

        //****** Viewport breathing ******
        if (InHand_Mode)
        {
            // When the timer runs out, it restarts at a random 3 to 6 seconds and new random
            // targets are drawn for all three axes, so the drift changes direction at irregular
            // intervals.
            CalcValue = CalcValue - Time.deltaTime; if (CalcValue < 0) { CalcValue = Random.Range(3.0f, 6.0f); TARGposOfsX = Random.Range(-InHand_Amplituda, InHand_Amplituda); TARGposOfsY = Random.Range(-InHand_Amplituda, InHand_Amplituda); TARGposOfsZ = Random.Range(-InHand_Amplituda, InHand_Amplituda); }
            // The old offsets are saved so that only the change made by Flow this frame is added
            // to localPosition. Example: posOfsX going from 0.20 to 0.25 adds -0.05 to x. Other
            // changes to localPosition are kept.
            float another1 = posOfsX; float another2 = posOfsY; float another3 = posOfsZ;
            H_math.Flow(ref posOfsX, TARGposOfsX, 124, -128); H_math.Flow(ref posOfsY, TARGposOfsY, -37, -61); H_math.Flow(ref posOfsZ, TARGposOfsZ, 6, -120);
            another1 = another1 - posOfsX; another2 = another2 - posOfsY; another3 = another3 - posOfsZ;
            transform.localPosition = transform.localPosition + new Vector3(another1, another2, another3);
        }
        //***********************


        //********** Camera shake ************
        float a1 = XrotOfs; float a2 = YrotOfs; float a3 = ZrotOfs;
        // a4 is the larger of the accumulated shake and the regular shake power, so the block
        // below runs whenever either is positive.
        float a4 = CamShk; if (RegularCameraShakingPower > a4) { a4 = RegularCameraShakingPower; }
        if (a4 > 0)
        {
            // The cap is applied before decay, so a large Shake call is cut down to
            // MaximalShakingAccumulation first.
            if (CamShk > MaximalShakingAccumulation) { CamShk = MaximalShakingAccumulation; }
            // Decay runs while CamShk is above 0, and a value below 0.1 is dropped to 0.
            if (CamShk > 0) { CamShk = CamShk - ShakingFalloffSpeed * Time.deltaTime; if (CamShk < 0.1f) { CamShk = 0; } }
            // The counter is in units of 1/20 second. Example: a reset value of 2 holds the
            // current random rates for 0.1 s before new ones are drawn.
            CamShkCnt = CamShkCnt - Time.deltaTime * 20; if (CamShkCnt < 0)
            {
                CamShkCnt = Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
                // Rates scale with the current strength a4, and each axis has its own gain (7 for
                // Y, 18 for X, 8 for Z), so the X offset swings hardest.
                randYkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * a4 * 7;
                randXkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * a4 * 18;
                randZkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * a4 * 8;
            }
            // The rates are scaled by deltaTime, so the offsets move in degrees per second.
            XrotOfs = XrotOfs + randXkeep * Time.deltaTime;
            YrotOfs = YrotOfs + randYkeep * Time.deltaTime;
            ZrotOfs = ZrotOfs + randZkeep * Time.deltaTime;
        }
        // Each offset goes through Flow with 0 as the target value, every frame, even when no
        // shake is active.
        H_math.Flow(ref XrotOfs, 0, 5, 8); H_math.Flow(ref YrotOfs, 0, 5, 6); H_math.Flow(ref ZrotOfs, 0, 0, 3);

        // a1..a3 become the change of each offset this frame (old minus new). Position uses them
        // with swapped axes: the Y offset change drives local x (gain 4), the X change drives y
        // (gain 12), and the Z change drives z (gain 10). Rotation gets the raw deltas.
        a1 = a1 - XrotOfs; a2 = a2 - YrotOfs; a3 = a3 - ZrotOfs;
        transform.localPosition = transform.localPosition + new Vector3(a2 * 4, a1 * 12, a3 * 10);
        Vector3 aa = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(aa.x + a1, aa.y + a2, aa.z + a3);
        //*************************************




        //********* For Control by hands (using Unity input system)  ************
        if (!LockCameraControl)
        {
            // Heading factors from Rot_Z, the same yaw that is applied to the parent. They turn
            // forward and sideways input into world X/Z pan in the 3D branches.
            float moveHori = -H_math.Cos(Rot_Z);//because Lerp in coordinates system
            float moveVerti = -H_math.Sin(Rot_Z);//because Lerp in coordinates system


            // Following an object overwrites the pan values each frame before input is added.
            // Input still moves the camera for that frame, and the Pan_Limit bounds still apply
            // afterwards.
            if (Pan_As_Align_To_Object != null  &&  Pan_As_Align_Active)
            {
                PaningX = Pan_As_Align_To_Object.position.x;
                PaningY = Pan_As_Align_To_Object.position.y;
                PaningZ = Pan_As_Align_To_Object.position.z;
            }
            // The one-finger/LMB pan needs contact 0 moving and contact 1 still, so a two-finger
            // gesture does not trigger it as well.
            if (Pan_By_LMB_or_Finger  &&  H_input.Moving[0]   &&   !H_input.Moving[1])
            {
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[1].y * Pan_Speed * moveHori + H_input.Frame_delta[0].x * Pan_Speed * moveVerti;
                    PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * moveHori - H_input.Frame_delta[1].y * Pan_Speed * moveVerti;
                }
            }
            // Runs whenever contact 1 moves. In 2D mode it pans on the screen axes, and otherwise
            // it rotates the deltas by the heading factors into X/Z.
            if (Pan_By_RMB_or_TwoFingers  &&  H_input.Moving[1])
            {
                if (Pan_2D)
                {
                    PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[0].y * Pan_Speed * moveHori + H_input.Frame_delta[0].x * Pan_Speed * moveVerti;
                    PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * moveHori - H_input.Frame_delta[0].y * Pan_Speed * moveVerti;
                }
            }

            if (Pan_By_Keyboard)
            {
                // If opposite keys are both held, the one checked later wins (Down over Up, Right
                // over Left). Sideways steps are 1.3 and forward steps are 1.
                float something2 = 0; float something1 = 0;
                if (Input.GetKey(Pan_key_Up))   { something2 = 1; }
                if (Input.GetKey(Pan_key_Down)) { something2 = -1; }
                if (Input.GetKey(Pan_key_Left)) { something1 = -1.3f; }
                if (Input.GetKey(Pan_key_Right)){ something1 = 1.3f; }
                // Diagonals are scaled by about 1/sqrt(2). Example: Up+Right gives (0.919, 0.707)
                // instead of (1.3, 1).
                if (something1 != 0  &&  something2 != 0)
                {
                    something2 = something2 * 0.707f;//because sqrt()
                    something1 = something1 * 0.707f;
                }
                // Pan amounts are Pan_Speed per frame, with no deltaTime factor.
                if (Pan_2D)
                {
                    PaningX += something1 * Pan_Speed;
                    PaningY += something2 * Pan_Speed;
                }
                else
                {
                    PaningX -= something2 * Pan_Speed * moveHori + something1 * Pan_Speed * moveVerti;
                    PaningZ += something1 * Pan_Speed * moveHori - something2 * Pan_Speed * moveVerti;
                }
            }

            // Stick values are shared with the arrow block below, and all of them end up in one
            // pan step after it.
            float moveSideway = 0; float moveForward = 0;
            if (Pan_By_Gamepad_LStick)
            {
                moveSideway = H_Gamepad.Input_LStick_X * 1.3f;
                moveForward = -H_Gamepad.Input_LStick_Y * 1.3f;
            }
            // The right stick counts only when the left stick gives exactly zero on both axes (or
            // is off). The left stick is scaled by 1.3 and the right stick by 1.
            if (Pan_By_Gamepad_RStick  &&  moveSideway == 0  &&  moveForward == 0)
            {
                moveSideway = H_Gamepad.Input_RStick_X * 1f;
                moveForward = -H_Gamepad.Input_RStick_Y * 1f;
            }
            // Arrow keys overwrite the stick value on any axis they press, and a diagonal is
            // scaled by 0.707.
            if (Pan_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned) { moveForward = 1; }
                if (H_Gamepad.L_Down_KeyDowned) { moveForward = -1; }
                if (H_Gamepad.L_Left_KeyDowned) { moveSideway = -1; }
                if (H_Gamepad.L_Right_KeyDowned) { moveSideway = 1; }
                if (moveSideway != 0  &&  moveForward != 0)
                {
                    moveForward = moveForward * 0.707f;//because sqrt()
                    moveSideway = moveSideway * 0.707f;//because sqrt()
                }
            }
            if (Pan_2D)
            {
                PaningX += moveSideway * Pan_Speed;
                PaningY += moveForward * Pan_Speed;
            }
            else
            {
                PaningX -= moveForward * Pan_Speed * moveHori + moveSideway * Pan_Speed * moveVerti;
                PaningZ += moveSideway * Pan_Speed * moveHori - moveForward * Pan_Speed * moveVerti;
            }
        }
        // Runs outside the LockCameraControl check, so the bounds hold even while control is
        // locked. Each H_math.Limit call gets the .x of its Vector2 as the lower bound and the .y
        // as the upper bound.
        if (Pan_Limit) { H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y); H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y); H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y); }
        //*******************************************************




        //******** To include some smoothing ********
        if (Smooth_Camera_Paning)
        {
            // The smoothed values follow PaningX/Y/Z through two Flow calls per axis each frame,
            // with the last argument alternating between +0 and +1.
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
        }
        else
        {
            PaningX_targ = PaningX;
            PaningY_targ = PaningY;
            PaningZ_targ = PaningZ;
        }

        // A parent at the scene root is positioned in world space, and any other parent in its
        // parent's local space. The camera must have a parent, or transform.parent.parent throws.
        if (transform.parent.parent == null) { Vector3 aaa = transform.parent.position; aaa.x = PaningX_targ; aaa.y = PaningY_targ; aaa.z = PaningZ_targ; transform.parent.position = aaa; }
        else { Vector3 aaa = transform.parent.localPosition; aaa.x = PaningX_targ; aaa.y = PaningY_targ; aaa.z = PaningZ_targ; transform.parent.localPosition = aaa; }
        //********************************************




        //***** As fallow *****
        if (Rot_As_Fallow_object != null  &&  Rot_As_Fallow_Active)
        {
            // Looks from the parent toward the followed object. The Euler x becomes the pitch
            // Rot_X and the Euler y becomes the yaw Rot_Z, and then input and limits still apply.
            Quaternion ee = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);
            Rot_X = ee.eulerAngles.x; Rot_Z = ee.eulerAngles.y;
        }




        //**************************** MAIN ROTATION CONTROLS ********************************
        // I will control Z first, because will need to know new values for X->limit calculations

        if (!LockCameraControl)
        {
            //********* For Control by hands (using Unity input system) *********
            if (Rot_By_MouseMove)
            {
                // The cursor is forced to Locked only while it is not already None, so once it is
                // unlocked it stays unlocked.
                if (Rot_By_MouseMove_lock_cursor) { if (Cursor.lockState != CursorLockMode.None) { Cursor.lockState = CursorLockMode.Locked; } }//unlocked by Escape
                // Mouse deltas are scaled by H_input.DivMultiplayer and by 15, then by Rot_Speed
                // below. By default, upward motion lowers Rot_X.
                float moveSideway = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 15f;
                float moveForward = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 15f;
                if (H_input.Invert_Y_axis) { Rot_X = Rot_X + moveForward * Rot_Speed; }
                else { Rot_X = Rot_X - moveForward * Rot_Speed; }
                if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - moveSideway * Rot_Speed; }
                else { Rot_Z = Rot_Z + moveSideway * Rot_Speed; }
            }

            // This uses the same contact rules as panning: a one-finger/LMB drag rotates only
            // while contact 1 is still.
            if (Rot_By_LMB_or_Finger  &&  H_input.Moving[0]  &&  !H_input.Moving[1])
            {
                if (H_input.Invert_Y_axis) { Rot_X = Rot_X + H_input.Frame_delta[0].y * Rot_Speed; }
                else { Rot_X = Rot_X - H_input.Frame_delta[0].y * Rot_Speed; }
                if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - H_input.Frame_delta[0].x * Rot_Speed; }
                else { Rot_Z = Rot_Z + H_input.Frame_delta[0].x * Rot_Speed; }
            }
            if (Rot_By_RMB_or_TwoFingers  &&  H_input.Moving[1])
            {
                if (H_input.Invert_Y_axis) { Rot_X = Rot_X + H_input.Frame_delta[0].y * Rot_Speed; }
                else { Rot_X = Rot_X - H_input.Frame_delta[0].y * Rot_Speed; }
                if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - H_input.Frame_delta[0].x * Rot_Speed; }
                else { Rot_Z = Rot_Z + H_input.Frame_delta[0].x * Rot_Speed; }
            }

            // These values collect keyboard, stick and arrow input. Left gives +1.3 and right
            // gives -1.3, the opposite sign of keyboard panning, because a positive value here
            // lowers nothing but raises yaw through the sign flip below.
            float something1 = 0; float something2 = 0;
            if (Rot_By_Keyboard)
            {
                if (Input.GetKey(Rot_key_Up))   { something2 = 1; }
                if (Input.GetKey(Rot_key_Down)) { something2 = -1; }
                if (Input.GetKey(Rot_key_Left)) { something1 = 1.3f; }
                if (Input.GetKey(Rot_key_Right)){ something1 = -1.3f; }
                if (something1 != 0  &&  something2 != 0)
                {
                    something2 = something2 * 0.707f;//because sqrt()
                    something1 = something1 * 0.707f;
                }
            }
            // When enabled, the left stick replaces the keyboard values each frame, even when the
            // stick is idle.
            if (Rot_By_Gamepad_LStick)
            {
                something1 = -H_Gamepad.Input_LStick_X * 1.3f;
                something2 = H_Gamepad.Input_LStick_Y * 1.3f;
            }
            // The right stick is used only when the values so far are exactly zero.
            if (Rot_By_Gamepad_RStick  &&  something1 == 0  &&  something2 == 0)
            {
                something1 = -H_Gamepad.Input_RStick_X * 1f;
                something2 = H_Gamepad.Input_RStick_Y * 1f;
            }
            if (Rot_By_Gamepad_Arrows)
            {
                if (H_Gamepad.L_Up_KeyDowned) { something2 = 1; }
                if (H_Gamepad.L_Down_KeyDowned) { something2 = -1; }
                if (H_Gamepad.L_Left_KeyDowned) { something1 = 1; }
                if (H_Gamepad.L_Right_KeyDowned) { something1 = -1; }
                if (something1 != 0  &&  something2 != 0)
                {
                    something2 = something2 * 0.707f;//because sqrt()
                    something1 = something1 * 0.707f;
                }
            }
            // All rotation sources are combined here, with Rot_Speed per frame and the invert
            // flags applied.
            if (H_input.Invert_Y_axis) { Rot_X = Rot_X + something2 * Rot_Speed; }
            else { Rot_X = Rot_X - something2 * Rot_Speed; }
            if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - something1 * Rot_Speed; }
            else { Rot_Z = Rot_Z + something1 * Rot_Speed; }
        }
        //************************************************************************


        if (Rot_Limited_X)
        {
            // The limit centre is raised in 720 steps to at least 360, and Rot_X is unwrapped by
            // 360 until it lies within 180 of the centre. Example: direction 0 and value 30 give a
            // centre of 720. A Rot_X of 350 becomes 710, inside 690..750.
            float something0 = Rot_Limit_X_direction;
            while(something0 < 360) {something0 = something0 + 720;}
            while(Rot_X > 540) {Rot_X = Rot_X - 360;}
            while(something0 - Rot_X > 180) {Rot_X = Rot_X + 360;}
            H_math.Limit(ref Rot_X, something0 - Rot_Limit_X_value, something0 + Rot_Limit_X_value);
            H_math.Limit(ref Targ_Rot_X, something0 - Rot_Limit_X_value, something0 + Rot_Limit_X_value);
        }
        if (Rot_Limited_Z)
        {
            float something0 = Rot_Limit_Z_direction;
            // Same scheme for yaw, with the centre raised in 360 steps to at least 180. Example:
            // direction 90 and value 45 give 450. A Rot_Z of 100 becomes 460, inside 405..495.
            while(something0 < 180) {something0 = something0 + 360;}
            while(Rot_Z > 540) {Rot_Z = Rot_Z - 360;}
            while(something0 - Rot_Z > 180) {Rot_Z = Rot_Z + 360;}
            H_math.Limit(ref Rot_Z, something0 - Rot_Limit_Z_value, something0 + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, something0 - Rot_Limit_Z_value, something0 + Rot_Limit_Z_value);
        }
        else
        {
            // Without a yaw limit, Rot_Z is wrapped into -180..180. Targ_Rot_Z is shifted by the
            // same 360 so the gap between them is kept and smoothing does not spin the long way.
            if (Rot_Z > 180) { Rot_Z = Rot_Z - 360; Targ_Rot_Z = Targ_Rot_Z - 360; }
            if (Rot_Z < -180) { Rot_Z = Rot_Z + 360; Targ_Rot_Z = Targ_Rot_Z + 360; }
        }
        if (Smooth_Camera_Rotation)
        {
            // Each angle goes through Flow twice per frame. For yaw, the +1 offset falls on the
            // first or second call depending on Rot_Limited_Z.
            if (Rot_Limited_Z) { H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1); } else { H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0); }
            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0); if (Rot_Limited_Z) { H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0); } else { H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1); } H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
        }
        else
        {
            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }

        // Euler order is (pitch, yaw, Rot_Y). It uses world rotation for a root-level parent and
        // local rotation otherwise, matching the pan write.
        if(transform.parent.parent == null) { transform.parent.rotation = Quaternion.Euler(Targ_Rot_X,Targ_Rot_Z,Rot_Y); } else {transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X,Targ_Rot_Z,Rot_Y);}
        //***********************************************************************************






        //********** Zooms ************
        if (!LockCameraControl)
        {
            //******* For Control by hands (using Unity input system)  ********
            if (Zoom_By_Keyboard)
            {
                // Zoom in and zoom out use different steps (2 and 1 times Zoom_speed per frame).
                // Holding both keys gives a net -1 step (in the default mode, towards the camera).
                if (H_input.Invert_Zoom)
                {
                    if (Input.GetKey(ZoomIn_key)    ) { Zoom = Zoom + 1 * Zoom_speed; }
                    if (Input.GetKey(ZoomOut_key)   ) { Zoom = Zoom - 2 * Zoom_speed; }
                }
                else
                {
                    if (Input.GetKey(ZoomIn_key)    ) { Zoom = Zoom - 2 * Zoom_speed; }
                    if (Input.GetKey(ZoomOut_key)   ) { Zoom = Zoom + 1 * Zoom_speed; }
                }
            }
            // Arrow zoom steps are 3 one way and 0.4 (inverted) or 0.2 (default) the other way,
            // times Zoom_speed per frame.
            if (Zoom_Gamepad_Arrows)
            {
                if (H_input.Invert_Zoom)
                {
                    if (H_Gamepad.L_Up_KeyDowned)   { Zoom = Zoom + 0.4f * Zoom_speed; }
                    if (H_Gamepad.L_Down_KeyDowned) { Zoom = Zoom - 3 * Zoom_speed; }
                }
                else
                {
                    if (H_Gamepad.L_Up_KeyDowned)   { Zoom = Zoom - 3 * Zoom_speed; }
                    if (H_Gamepad.L_Down_KeyDowned) { Zoom = Zoom + 0.2f * Zoom_speed; }
                }
            }
            // The stick Y is scaled by 3 and Zoom_speed. The invert flag only flips the sign.
            if (Zoom_Gamepad_Left_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom =  Zoom - H_Gamepad.Input_LStick_Y * 3 * Zoom_speed;
                }
                else
                {
                    Zoom =  Zoom + H_Gamepad.Input_LStick_Y * 3 * Zoom_speed;
                }
            }
            // The right stick uses a factor of 0.5 when inverted and 3 otherwise.
            if (Zoom_Gamepad_Right_Stick)
            {
                if (H_input.Invert_Zoom)
                {
                    Zoom =  Zoom - H_Gamepad.Input_RStick_Y * 0.5f * Zoom_speed;
                }
                else
                {
                    Zoom =  Zoom + H_Gamepad.Input_RStick_Y * 3 * Zoom_speed;
                }
            }

            if (Zoom_By_Doubletap_or_Click)
            {
                if (H_input.DoubleClickTap)
                {
                    // A double click or tap jumps to the zoom limit farther from the current
                    // value. Example: min 2, max 10 and zoom 3 give ccc1 = 7 and ccc2 = 1, so Zoom
                    // becomes 10. A tie picks Zoom_min.
                    float ccc1 = Mathf.Abs(Zoom - Zoom_max);
                    float ccc2 = Mathf.Abs(Zoom - Zoom_min);
                    if (ccc1 > ccc2) { Zoom = Zoom_max; }
                    else { Zoom = Zoom_min; }
                }
            }
        }
        //***************************************************************


        H_math.Limit(ref Zoom, Zoom_min, Zoom_max);


        //******** To include some smoothing ********
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
        // This second Flow call per frame pushes Zoom_targ on toward the clamped Zoom, with the
        // same arguments as the call before it.
        H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
        // Overwrites local z, so the z changes made by breathing and shake earlier this frame are
        // replaced. posOfsZ is added back so the breathing depth still shows. Example: Zoom_targ 5
        // and posOfsZ 0.1 give z = -4.9.
        Vector3 rr123 = transform.localPosition; rr123.z = -Zoom_targ + posOfsZ; transform.localPosition = rr123;
        //********************************************
    }




    /// <summary>
    /// Applies shake effect for camera.
    /// </summary>
    public static void Shake(float powerDefault20)
    {
        // Raises CamShk to the requested power but never lowers it. Repeated calls do not add up,
        // and the strongest recent call wins until decay brings CamShk below it.
        if (CurCamera.CamShk < powerDefault20) { CurCamera.CamShk = powerDefault20; }
    }
}
