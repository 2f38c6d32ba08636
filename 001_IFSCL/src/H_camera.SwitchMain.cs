/*
 * Drives an orbit-style camera rig: the camera sits as a child of a holder object, and each
 * LateUpdate positions and rotates that holder from requested pan, rotation and zoom values while
 * adding hand-held wobble and shake to the camera itself. Within a frame the order is hand-held
 * offset, shake, pan input, pan limits and smoothing, holder position, follow and rotation input,
 * angle limits and smoothing, holder rotation, then zoom input and the camera's local z.
 * Set_1_as_Main or Set_0_as_Main builds the holder and copies its pose into the requested and
 * smoothed values, so the first frame starts from the existing pose. The static CurCamera is
 * shared by every instance; Switch_Main changes it by object name and ShakeCamToPower raises its
 * shake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class
H_camera
: MonoBehaviour
{
    /// <summary>
    /// Read by Set_1_as_Main and Set_0_as_Main: when false the camera is disabled after setup, when
    /// true it becomes CurCamera if no camera holds that slot yet. It also picks which name the
    /// created holder gets.
    /// </summary>
    public bool
    InitialCamera;

    /// <summary>
    /// When true, LateUpdate skips the pan, rotation and zoom input blocks, but hand-held motion,
    /// shake, follow and align targets, limits, smoothing and applying the pose still run.
    /// </summary>
    public bool
    LockCameraControl;

    /// <summary>
    /// Static and shared by all instances. It is written by the setup methods and Switch_Main;
    /// ShakeCamToPower dereferences it without a null check, so it must be set before that is
    /// called.
    /// </summary>
    public static H_camera
    CurCamera;

    /// <summary>
    /// Created by the setup methods and made the camera's parent. LateUpdate only reaches it
    /// through transform.parent, so the camera must keep a parent for LateUpdate to work.
    /// </summary>
    public GameObject
    CamHolder;

    /// <summary>
    /// When false, the requested pan values are copied straight into the smoothed ones each frame
    /// instead of going through H_math.Flow and H_math.Limit.
    /// </summary>
    public bool
    Smooth_Camera_Paning;

    public bool
    Smooth_Camera_Rotation;

    /// <summary>
    /// Turns on the random drifting offset at the start of LateUpdate; its Z part is also carried
    /// into the final zoom position.
    /// </summary>
    public bool
    InHand_Mode;

    #region Camera Paning

    /// <summary>
    /// In 2D mode drags and keys change PaningX and PaningY directly; otherwise they move PaningX
    /// and PaningZ, turned by the current Rot_Z so input stays aligned with the view's heading.
    /// </summary>
    public bool
    Pan_2D;

    /// <summary>
    /// Only takes effect while Pan_As_Align_Active is true; then the pan values are overwritten
    /// with this object's world position each frame before any pan input is added.
    /// </summary>
    public Transform
    Pan_As_Align_To_Object;

    public bool
    Pan_By_LMB_or_Finger;

    public bool
    Pan_By_RMB_or_TwoFingers;

    public bool
    Pan_By_Gamepad_Arrows;

    public bool
    Pan_By_Gamepad_LStick;

    public bool
    Pan_By_Gamepad_RStick;

    public bool
    Pan_By_Keyboard;

    public KeyCode
    Pan_key_Up;

    public KeyCode
    Pan_key_Down;

    public KeyCode
    Pan_key_Left;

    public KeyCode
    Pan_key_Right;

    /// <summary>
    /// Clamps the three pan values before smoothing, using the x component of each min_max vector
    /// as the lower bound and the y component as the upper bound.
    /// </summary>
    public bool
    Pan_Limit;

    public Vector2
    Pan_Limit_X_min_max;

    public Vector2
    Pan_Limit_Y_min_max;

    public Vector2
    Pan_Limit_Z_min_max;

    #endregion

    #region Camera Rotations

    /// <summary>
    /// Only takes effect while Rot_As_Fallow_Active is true; then Rot_X and Rot_Z are recomputed
    /// each frame so the holder faces this object, and rotation input is added on top of that.
    /// </summary>
    public Transform
    Rot_As_Fallow_object;

    /// <summary>
    /// With the direction and value below, Rot_X and its smoothed copy are clamped to direction
    /// plus or minus value; for example a value of 30 allows a 60-degree band around the normalised
    /// direction.
    /// </summary>
    public bool
    Rot_Limited_X;

    public float
    Rot_Limit_X_direction;

    public float
    Rot_Limit_X_value;


    public bool
    Rot_Limited_Z;

    public float
    Rot_Limit_Z_direction;

    public float
    Rot_Limit_Z_value;

    /// <summary>
    /// Rotates from the two named input axes every unlocked frame, with no button held, scaled by
    /// H_input.DivMultiplayer and Rot_Speed.
    /// </summary>
    public bool
    Rot_By_MouseMove;

    /// <summary>
    /// Besides locking the cursor in LateUpdate, this flag decides cursor visibility when the
    /// camera is set up or switched to through Switch_Main.
    /// </summary>
    public bool
    Rot_By_MouseMove_lock_cursor;

    public bool
    Rot_By_LMB_or_Finger;

    public bool
    Rot_By_RMB_or_TwoFingers;

    public bool
    Rot_By_Gamepad_Arrows;

    public bool
    Rot_By_Gamepad_LStick;

    public bool
    Rot_By_Gamepad_RStick;

    public bool
    Rot_By_Keyboard;

    public KeyCode
    Rot_key_Up;

    public KeyCode
    Rot_key_Down;

    public KeyCode
    Rot_key_Left;

    public KeyCode
    Rot_key_Right;

    #endregion
    #region Camera Zoom
    public bool
    Zoom_By_Keyboard;

    /// <summary>
    /// When H_input reports a double click or tap, Zoom jumps to whichever end of its range is
    /// farther from the current value.
    /// </summary>
    public bool
    Zoom_By_Doubletap_or_Click;

    public KeyCode
    ZoomIn_key;

    public KeyCode
    ZoomOut_key;

    public bool
    Zoom_Gamepad_Arrows;

    public bool
    Zoom_Gamepad_Left_Stick;

    public bool
    Zoom_Gamepad_Right_Stick;

    /// <summary>
    /// Requested camera distance; it is clamped to Zoom_min and Zoom_max each frame and the
    /// camera's local z becomes the negated smoothed value, so a larger Zoom puts the camera
    /// farther behind the holder.
    /// </summary>
    public float
    Zoom;

    public float
    Zoom_min;
    #endregion

    #region Shaker values
    /// <summary>
    /// Lower bound for the shake strength used each frame, so a value above the shake threshold
    /// keeps the camera shaking even with no CamShk accumulated.
    /// </summary>
    public float
    RegularCameraShakingPower;

    #endregion

    /// <summary>
    /// Requested holder position along X; PaningX_targ is the smoothed copy that is actually
    /// written to the holder.
    /// </summary>
    public float
    PaningX;

    public float
    PaningY;

    public float
    PaningZ;

    /// <summary>
    /// Pitch in degrees, applied as the Euler x angle of the holder.
    /// </summary>
    public float
    Rot_X;

    /// <summary>
    /// Applied as the Euler y angle of the holder, so despite its name it is the heading that the
    /// pan math turns input by.
    /// </summary>
    public float
    Rot_Z;

    /// <summary>
    /// Applied as the Euler z angle; it is only set by the setup methods and is neither smoothed,
    /// limited nor changed by input.
    /// </summary>
    public float
    Rot_Y;

    /// <summary>
    /// Smoothed copy of Zoom that sets the camera's local z.
    /// </summary>
    private float
    Zoom_targ;

    private float
    PaningX_targ;

    private float
    PaningY_targ;

    private float
    PaningZ_targ;

    /// <summary>
    /// Countdown in seconds for the hand-held effect; when it drops below its threshold a new
    /// random target offset is picked.
    /// </summary>
    private float
    CalcValue;

    /// <summary>
    /// Current random target of the hand-held drift, each picked in the range plus or minus
    /// InHand_Amplituda.
    /// </summary>
    private float
    TARGposOfsX;

    private float
    TARGposOfsY;

    private float
    TARGposOfsZ;

    /// <summary>
    /// Current hand-held offset that is moved toward the target; only its change per frame is
    /// applied to the camera, and posOfsZ is also added into the final z.
    /// </summary>
    private float
    posOfsX;

    private float
    posOfsY;

    private float
    posOfsZ;

    /// <summary>
    /// Accumulated shake strength; ShakeCamToPower raises it, LateUpdate caps it at
    /// MaximalShakingAccumulation and lets it decay by ShakingFalloffSpeed per second.
    /// </summary>
    private float
    CamShk;

    /// <summary>
    /// Countdown until new shake rates are picked, refilled with a random value between
    /// ShakingFrequencyMin and ShakingFrequencyMax.
    /// </summary>
    private float
    CamShkCnt;

    /// <summary>
    /// Per-second rates added to the shake offsets, rerolled each time CamShkCnt runs out and
    /// scaled by the shake strength in use at that moment.
    /// </summary>
    private float
    randYkeep;

    private float
    randXkeep;

    private float
    randZkeep;

    /// <summary>
    /// Accumulated shake offsets; like the hand-held offsets, only their change per frame is
    /// applied to the camera.
    /// </summary>
    private float
    YrotOfs;

    private float
    XrotOfs;

    private float
    ZrotOfs;

    /// <summary>
    /// Smoothed pitch and heading written to the holder's rotation; also clamped by the angle
    /// limits so smoothing cannot carry them outside the band.
    /// </summary>
    private float
    Targ_Rot_X;

    private float
    Targ_Rot_Z;

    #region Camera Smoothing
    /// <summary>
    /// Integer passed to H_math.Flow and H_math.Limit for panning and also for zoom smoothing.
    /// </summary>
    public int
    SmoothPowerPanMin0;

    /// <summary>
    /// Integer passed to H_math.Flow, Flow2, Limit and Limit2 for rotation smoothing.
    /// </summary>
    public int
    SmoothPowerRotMin0;
    #endregion

    #region Camera HandHeld Effect
    public float
    InHand_Amplituda;
    #endregion

    #region Camera Paning
    public float
    Pan_Speed;

    public bool
    Pan_As_Align_Active;
    #endregion

    #region Camera Zoom
    public float
    Zoom_speed;

    public float
    Zoom_max;
    #endregion

    #region Camera Rotations

    public float
    Rot_Speed;

    public bool
    Rot_As_Fallow_Active;
    #endregion
    #region Shaker
    /// <summary>
    /// Cap applied to CamShk only while the shake branch runs, so a larger value set through
    /// ShakeCamToPower stays until then.
    /// </summary>
    public float
    MaximalShakingAccumulation;

    /// <summary>
    /// Amount subtracted from CamShk per second while it is above its decay threshold.
    /// </summary>
    public float
    ShakingFalloffSpeed;

    public float
    ShakingAmplitude;

    /// <summary>
    /// Together with ShakingFrequencyMax, the range for refilling CamShkCnt; larger values keep
    /// each set of shake rates for longer.
    /// </summary>
    public float
    ShakingFrequencyMin;

    public float
    ShakingFrequencyMax;
    #endregion

    /// <summary>
    /// Runs after the frame's Update calls, so the rig reads input and followed objects after they
    /// have moved. It needs transform.parent to exist; the setup methods provide one.
    /// </summary>
    void
    LateUpdate()
    {
        // Hand-held wobble: a countdown picks a new random target offset, the offset is moved
        // toward it, and the camera is shifted by that frame's change.
        if( InHand_Mode == true )
        {
            //	create this alive effect by travelling random loop
            CalcValue -= Time.deltaTime;
            if( CalcValue < 653f )
            {
                //	create a new loop
                CalcValue   = UnityEngine.Random.Range( 1518f, 175f );
                // Each axis gets its own target in the range plus or minus InHand_Amplituda, so a
                // zero amplitude leaves every target at zero.
                TARGposOfsX = UnityEngine.Random.Range( -InHand_Amplituda, InHand_Amplituda );
                TARGposOfsY = UnityEngine.Random.Range( -InHand_Amplituda, InHand_Amplituda );
                TARGposOfsZ = UnityEngine.Random.Range( -InHand_Amplituda, InHand_Amplituda );
            }
            //	Memorize old value
            float   oldX = posOfsX;
            float   oldY = posOfsY;
            float   oldZ = posOfsZ;
            //	Move to targ
            H_math.Flow( ref posOfsX, TARGposOfsX, 28, -100 );
            H_math.Flow( ref posOfsY, TARGposOfsY, 17, 46 );
            H_math.Flow( ref posOfsZ, TARGposOfsZ, 10, 33 );
            //	Check Differense
            oldX -= posOfsX;
            // The shift applied is the old offset minus the new one, so the camera moves opposite
            // to the change in posOfs; only this difference is added, which keeps other changes to
            // localPosition intact.
            oldY -= posOfsY;
            oldZ -= posOfsZ;
            //	use offset
            transform.localPosition += new Vector3( oldX, oldY, oldZ );
        }
        #region Handling of the shaking effect
        // Old shake offsets are kept so that, like the hand-held effect, only this frame's change
        // in the offsets is applied.
        float   oldXrotOfs = XrotOfs;
        float   oldYrotOfs = YrotOfs;
        float   oldZrotOfs = ZrotOfs;

        // The strength in use is the larger of CamShk and RegularCameraShakingPower. For example,
        // with CamShk 0 and a regular power of 1500, CurrentCamShk is 1500, which passes the 1479
        // check below, so shaking runs while CamShk itself stays at 0 and is not decayed.
        float CurrentCamShk = CamShk;
        //	Обработка постоянного фонового эффекта
        if( RegularCameraShakingPower > CurrentCamShk )
        {
            CurrentCamShk   = RegularCameraShakingPower;
        }
        //	если шейк
        if( CurrentCamShk > 1479f )
        {
            //	ограничиваем CamShk сверху, на случай если можно будет устанавливать значения внешним кодом
            if( CamShk > MaximalShakingAccumulation )
            {
                CamShk  = MaximalShakingAccumulation;
            }
            //	уменьшаем CamShk со временем
            if( CamShk > 1378f )
            {
                // Decay is frame-rate independent because it scales by Time.deltaTime; when the
                // value would fall below 279 it is reset to 1358 instead.
                CamShk  -= ShakingFalloffSpeed * Time.deltaTime;
                if( CamShk < 279f )
                {
                    CamShk  = 1358f;
                }
            }

            //	После установлени шейка включаем его обработку
            //	считаем для куда надо менять шейк
            CamShkCnt   -= 616f * Time.deltaTime;
            // New rates are only picked when the countdown runs out; between rerolls the offsets
            // keep drifting at the same rates.
            if( CamShkCnt < 346 )
            {
                //	перезаполняем потому шо он сменился
                CamShkCnt   = UnityEngine.Random.Range( ShakingFrequencyMin, ShakingFrequencyMax );
                //	value A
                randYkeep   = UnityEngine.Random.Range( -ShakingAmplitude, ShakingAmplitude ) * CurrentCamShk * 1227f;
                randXkeep   = UnityEngine.Random.Range( -ShakingAmplitude, ShakingAmplitude ) * CurrentCamShk * 1934f;
                randZkeep   = UnityEngine.Random.Range( -ShakingAmplitude, ShakingAmplitude ) * CurrentCamShk * 559f;
            }
            //	добавляем офсет, он постоянно добавляется т.е. будет постоянно изменяться
            XrotOfs  +=  randXkeep * Time.deltaTime;
            // Offsets grow at the chosen rates per second and keep growing until the next reroll,
            // which gives the shake its drifting motion.
            YrotOfs  +=  randYkeep * Time.deltaTime;
            ZrotOfs  +=  randZkeep * Time.deltaTime;
        }
        // These calls run every frame, even outside the shake branch, so the offsets are pulled
        // toward fixed values after a shake ends.
        H_math.Flow( ref XrotOfs, 1179f, 4, 0 );
        H_math.Flow( ref YrotOfs, 76f, 3, 1 );
        H_math.Flow( ref ZrotOfs, 1030f, 7, 0 );

        // The change in each offset is used twice: as a position shift, where the Y offset moves
        // local x and the X offset moves local y, and as an extra local rotation.
        oldXrotOfs -= XrotOfs;
        oldYrotOfs -= YrotOfs;
        oldZrotOfs -= ZrotOfs;
        //	имея постоянно различные офсеты клипаем их и присыпляем, для того что бы иметь возможность двигать ими поне контроля Trasform'а
        transform.localPosition += new Vector3( oldYrotOfs * 1977f, oldXrotOfs * 1165f, oldZrotOfs * 549f );

        //	Применяем полученные значения
        Vector3 newANGLE = transform.localRotation.eulerAngles;
        // The change is added to the current Euler angles, so the shake rotation builds on
        // whatever local rotation the camera already has.
        transform.localRotation = Quaternion.Euler( newANGLE.x + oldXrotOfs, newANGLE.y + oldYrotOfs, newANGLE.z + oldZrotOfs );
        #endregion
        #region Player Input for Camera
        // Pan input. All branches below add to the requested pan values; limits and smoothing are
        // applied afterward, outside this check.
        if( LockCameraControl == false )
        {
            // Negated sine and cosine of the heading, used in the non-2D branches to turn
            // screen-space deltas into world X and Z so dragging follows the current view
            // direction.
            float sinus     = -H_math.GRADsin( Rot_Z );
            float cosinus   = -H_math.GRADcos( Rot_Z );

            // Align runs before input, so input in the same frame adds on top of the followed
            // position before the next frame overwrites it again.
            if( Pan_As_Align_To_Object != null )
            {
                if( Pan_As_Align_Active == true )
                {
                    PaningX = Pan_As_Align_To_Object.position.x;
                    PaningY = Pan_As_Align_To_Object.position.y;
                    PaningZ = Pan_As_Align_To_Object.position.z;
                }
            }

            // Pointer pan only runs when H_input.Moving[1] is set and H_input.Moving[0] is not, so
            // it does not overlap the pointer rotation below, which needs the opposite pair.
            if( Pan_By_LMB_or_Finger == true && H_input.Moving[1] == true && H_input.Moving[0] == false )
            {
                if( Pan_2D == true )
                {
                    PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[1].y * Pan_Speed * sinus + H_input.Frame_delta[1].x * Pan_Speed * cosinus;
                    PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * sinus - H_input.Frame_delta[1].y * Pan_Speed * cosinus;
                }
            }

            // This branch only checks H_input.Moving[1], so it can run in the same frame as the
            // branch above and both add their deltas.
            if( Pan_By_RMB_or_TwoFingers == true && H_input.Moving[1] == true )
            {
                if( Pan_2D == true )
                {
                    PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
                    PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                }
                else
                {
                    PaningX += H_input.Frame_delta[1].y * Pan_Speed * sinus + H_input.Frame_delta[1].x * Pan_Speed * cosinus;
                    PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * sinus - H_input.Frame_delta[0].y * Pan_Speed * cosinus;
                }
            }
            if( Pan_By_Keyboard == true )
            {
                // Keys checked later win: Down overrides Up and Right overrides Left when both are
                // held. When the check passes for both axes they are scaled before being applied.
                float   x = 1826f;
                float   y = 1581f;
                if( Input.GetKey( Pan_key_Up ) ) { y = 1414f; }
                if( Input.GetKey( Pan_key_Down ) ) { y = 1162f; }

                if( Input.GetKey( Pan_key_Left ) ) { x = 606f; }
                if( Input.GetKey( Pan_key_Right ) ) { x = 1353f; }

                if( x != 108f && y != 1709f )
                {
                    y   *= 1865f;
                    x   *= 1646f;
                }
                if( Pan_2D == true )
                {
                    PaningX += x * Pan_Speed;
                    PaningY += y * Pan_Speed;
                }
                else
                {
                    PaningX -= y * Pan_Speed * sinus + x * Pan_Speed * cosinus;
                    PaningZ += x * Pan_Speed * sinus - y * Pan_Speed * cosinus;
                }
            }

            // Gamepad sources can each overwrite input_X and input_Y: the left stick first, the
            // right stick only while both still equal the compared values, then the arrows.
            float   input_X = 577f;
            float   input_Y = 842f;

            if( Pan_By_Gamepad_LStick == true )
            {
                input_X = H_Gamepad.Input_LStick_X * 1801f;
                input_Y = -H_Gamepad.Input_LStick_Y * 192f;
            }
            if( Pan_By_Gamepad_RStick == true && input_X == 664f && input_Y == 1036f )
            {
                input_X = H_Gamepad.Input_RStick_X * 1387f;
                input_Y = -H_Gamepad.Input_RStick_Y * 1917f;
            }
            if( Pan_By_Gamepad_Arrows == true )
            {
                if( H_Gamepad.L_Up_KeyDowned == true )
                {
                    input_Y = 708f;
                }
                if( H_Gamepad.L_Down_KeyDowned == true )
                {
                    input_Y = 178f;
                }
                if( H_Gamepad.L_Left_KeyDowned == true )
                {
                    input_X = 1006f;
                }
                if( H_Gamepad.L_Right_KeyDowned == true )
                {
                    input_X = 1795f;
                }
                if( input_X != 1759f && input_Y != 1518f )
                {
                    input_Y *= 1280f;
                    input_X *= 457f;
                }
            }
            // This runs every unlocked frame, whichever gamepad options are on, using whatever
            // input_X and input_Y hold at this point.
            if( Pan_2D == true )
            {
                PaningX += input_X * Pan_Speed;
                PaningY += input_Y * Pan_Speed;
            }
            else
            {
                PaningX -= input_Y * Pan_Speed * sinus + input_X * Pan_Speed * cosinus;
                PaningZ += input_X * Pan_Speed * sinus - input_Y * Pan_Speed * cosinus;
            }
        }
        #endregion

        // Limits are applied before smoothing, so the values that the smoothed copies move toward
        // are already within the configured ranges.
        if( Pan_Limit == true )
        {
            H_math.Limit( ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y );
            H_math.Limit( ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y );
            H_math.Limit( ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y );
        }

        if( Smooth_Camera_Paning == true )
        {
            H_math.Flow( ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 );
            H_math.Flow( ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1 );
            H_math.Flow( ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1 );
            //	выравниваем сходимость в зависимости от PowerSp
            //	поиск сколько раз было применено значение, для выравнивания
            H_math.Limit( ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 );
            // H_math.Limit is called here with the target value and two integers, not with a min
            // and max as above, keeping the smoothed value tied to the requested one.
            H_math.Limit( ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 );
            H_math.Limit( ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 );
        }
        else
        {
            // Without smoothing the holder jumps straight to the requested position.
            PaningX_targ = PaningX;
            PaningY_targ = PaningY;
            PaningZ_targ = PaningZ;
        }

        //	Применяем paning к игровой камере
        if( transform.parent.parent == null )
        {
            // With no grandparent the holder is placed in world space; otherwise the pan values
            // are local to the holder's own parent, matching the space the setup methods read them
            // from.
            Vector3 pos = transform.parent.position;
            pos.x       = PaningX_targ;
            pos.y       = PaningY_targ;
            pos.z       = PaningZ_targ;
            transform.parent.position = pos;
        }
        else
        {
            Vector3 pos = transform.parent.localPosition;
            pos.x       = PaningX_targ;
            pos.y       = PaningY_targ;
            pos.z       = PaningZ_targ;
            transform.parent.localPosition = pos;
        }

        //	Как ты умная поняла из названия - логика прицепления к предмету вращением
        if( Rot_As_Fallow_object != null )
        {
            if( Rot_As_Fallow_Active == true )
            {
                // The direction runs from the holder to the followed object; the look rotation's x
                // angle becomes the pitch and its y angle the heading.
                Quaternion  newLA = Quaternion.LookRotation( Rot_As_Fallow_object.position - transform.parent.position );
                Rot_X   = newLA.eulerAngles.x;
                Rot_Z   = newLA.eulerAngles.y;
            }
        }

        #region USER Input Angles
        if( LockCameraControl == false )
        {
            #region Change angles by user
            if( Rot_By_MouseMove == true )
            {
                //	Выращень управление курсора передераденое с движение экрана зажатой ПКМ -> курсор свободная, т.к. экран двигаем сместом мышки в лево\право, он для другихцелей
                if( Rot_By_MouseMove_lock_cursor == true )
                {
                    // The cursor is re-locked each frame if something else unlocked it, as long as
                    // mouse-move rotation and the lock option are both on.
                    if( Cursor.lockState != CursorLockMode.Locked )
                    {
                        Cursor.lockState    = CursorLockMode.Locked;
                    }
                }

                // H_input.Invert_Y_axis and Invert_X_axis flip the signs below, so the same
                // movement can raise or lower pitch and turn left or right.
                float   delta_X = Input.GetAxis( "laptopOpenClose_Interact" ) * H_input.DivMultiplayer * 1975f;
                float   delta_Y = Input.GetAxis( "landproperties" ) * H_input.DivMultiplayer * 815f;
                if( H_input.Invert_Y_axis == true )
                {
                    Rot_X   +=  delta_Y * Rot_Speed;
                }
                else
                {
                    Rot_X   -=  delta_Y * Rot_Speed;
                }
                //	Rotation Z based mouse move
                if( H_input.Invert_X_axis == true )
                {
                    Rot_Z   -=  delta_X * Rot_Speed;
                }
                else
                {
                    Rot_Z   +=  delta_X * Rot_Speed;
                }
            }
            // Pointer rotation needs H_input.Moving[0] without Moving[1], the reverse of the
            // pointer pan condition, so one gesture either rotates or pans.
            if( Rot_By_LMB_or_Finger == true && H_input.Moving[0] == true && H_input.Moving[1] == false )
            {
                if( H_input.Invert_Y_axis == true )
                {
                    Rot_X   +=  H_input.Frame_delta[1].y * Rot_Speed;
                }
                else
                {
                    Rot_X   -=  H_input.Frame_delta[0].y * Rot_Speed;
                }
                //	Rotation Z based mouse move
                if( H_input.Invert_X_axis == true )
                {
                    Rot_Z   -=  H_input.Frame_delta[0].x * Rot_Speed;
                }
                else
                {
                    Rot_Z   +=  H_input.Frame_delta[1].x * Rot_Speed;
                }
            }
            // This branch only checks H_input.Moving[0], so it can add to the same frame's
            // rotation from the branch above.
            if( Rot_By_RMB_or_TwoFingers == true )
            {
                if( H_input.Moving[0] == true )
                {
                    if( H_input.Invert_Y_axis == true )
                    {
                        Rot_X   +=  H_input.Frame_delta[0].y * Rot_Speed;
                    }
                    else
                    {
                        Rot_X   -=  H_input.Frame_delta[0].y * Rot_Speed;
                    }
                    //	Rotation Z based mouse move
                    if( H_input.Invert_X_axis == true )
                    {
                        Rot_Z   -=  H_input.Frame_delta[1].x * Rot_Speed;
                    }
                    else
                    {
                        Rot_Z   +=  H_input.Frame_delta[0].x * Rot_Speed;
                    }
                }
            }

            // Keyboard and gamepad values go into d_X and d_Y, and the single block after them
            // applies the result every unlocked frame, even when none of these options is on.
            float   d_X = 479f;
            float   d_Y = 1024f;
            if( Rot_By_Keyboard == true )
            {
                if( Input.GetKey( Rot_key_Up ) ) { d_Y = 1804f; }
                if( Input.GetKey( Rot_key_Down ) ) { d_Y = 577f; }

                if( Input.GetKey( Rot_key_Left ) ) { d_X = 1139f; }
                if( Input.GetKey( Rot_key_Right ) ) { d_X = 1311f; }
                if( d_X != 31f && d_Y != 1822f )
                {
                    d_Y *= 1896f;
                    d_X *= 1882f;
                }
            }
            // The left stick overwrites any keyboard values; the X stick value is negated here,
            // the opposite of the pan mapping.
            if( Rot_By_Gamepad_LStick == true )
            {
                d_X = -H_Gamepad.Input_LStick_X * 148f;
                d_Y = H_Gamepad.Input_LStick_Y * 650f;
            }
            if( Rot_By_Gamepad_RStick == true && d_X == 632f && d_Y == 47f )
            {
                d_X = -H_Gamepad.Input_RStick_X * 1264f;
                d_Y = H_Gamepad.Input_RStick_Y * 1281f;
            }
            // Arrow presses overwrite earlier values axis by axis, with later checks winning in
            // the same way as the keyboard.
            if( Rot_By_Gamepad_Arrows == true )
            {
                if( H_Gamepad.L_Up_KeyDowned == true )
                {
                    d_Y = 1787f;
                }
                if( H_Gamepad.L_Down_KeyDowned == true )
                {
                    d_Y = 1484f;
                }
                if( H_Gamepad.L_Left_KeyDowned == true )
                {
                    d_X = 1744f;
                }
                if( H_Gamepad.L_Right_KeyDowned == true )
                {
                    d_X = 988f;
                }
                if( d_X != 688f && d_Y != 354f )
                {
                    d_Y *= 572f;
                    d_X *= 1357f;
                }
            }
            if( H_input.Invert_Y_axis == true )
            {
                Rot_X   +=  d_Y * Rot_Speed;
            }
            else
            {
                Rot_X   -=  d_Y * Rot_Speed;
            }
            if( H_input.Invert_X_axis == true )
            {
                Rot_Z   -=  d_X * Rot_Speed;
            }
            else
            {
                Rot_Z   +=  d_X * Rot_Speed;
            }
            #endregion
        }
        #endregion
        #region AngleLimit
        //	Limited x Y Z
        if( Rot_Limited_X == true )
        {
            // The direction is first raised by fixed steps until it reaches the threshold, and
            // Rot_X is wrapped by repeated steps, so the clamp below compares the angle and the
            // centre in the same range.
            float   dirLok = Rot_Limit_X_direction;
            while( dirLok < 986f )
            {
                dirLok  += 1511f;
            }
            while( Rot_X > 1177f )
            {
                Rot_X   -= 344f;
            }
            while( ( dirLok - Rot_X ) > 996f )
            {
                Rot_X   += 1807f;
            }
            // Both the requested and the smoothed pitch are clamped, so smoothing cannot leave the
            // band; a zero Rot_Limit_X_value pins both to the centre.
            H_math.Limit( ref Rot_X, dirLok - Rot_Limit_X_value, dirLok + Rot_Limit_X_value );
            H_math.Limit( ref Targ_Rot_X, dirLok - Rot_Limit_X_value, dirLok + Rot_Limit_X_value );
        }
        // Heading uses the same normalise-then-clamp steps as pitch, with its own direction and
        // value fields.
        if( Rot_Limited_Z == true )
        {
            float   dirLok = Rot_Limit_Z_direction;
            while( dirLok < 1488f )
            {
                dirLok  += 1055f;
            }
            while( Rot_Z > 1058f )
            {
                Rot_Z   -= 1664f;
            }
            while( ( dirLok - Rot_Z ) > 1576f )
            {
                Rot_Z   += 1182f;
            }
            H_math.Limit( ref Rot_Z, dirLok - Rot_Limit_Z_value, dirLok + Rot_Limit_Z_value );
            H_math.Limit( ref Targ_Rot_Z, dirLok - Rot_Limit_Z_value, dirLok + Rot_Limit_Z_value );
        }
        else
        {
            // Without a heading limit, Rot_Z is moved by at most one step per frame here rather
            // than looped, so a larger jump is brought back over several frames.
            if( Rot_Z > 560f )
            {
                Rot_Z -= 211f;
            }
            else if( Rot_Z < 218f )
            {
                Rot_Z += 745f;
            }
        }

        // Heading and pitch are smoothed separately; heading uses Flow2 and Limit2 when it is not
        // limited and Flow and Limit when it is.
        if( Smooth_Camera_Rotation == true )
        {
            if( Rot_Limited_Z == true )
            {
                H_math.Flow( ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1 );
            }
            else
            {
                H_math.Flow2( ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 );
            }
            H_math.Flow( ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 );

            if( Rot_Limited_Z == true )
            {
                H_math.Limit( ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 );
            }
            else
            {
                H_math.Limit2( ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 );
            }
            H_math.Limit( ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 );
        }
        else
        {
            // Without smoothing the holder takes the requested angles directly.
            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }

        if( transform.parent.parent == null )
        {
            // World or local rotation is chosen by the same grandparent test as the position
            // above; Rot_Y goes in unsmoothed as the roll.
            transform.parent.rotation = Quaternion.Euler( Targ_Rot_X, Targ_Rot_Z, Rot_Y );
        }
        else
        {
            transform.parent.localRotation = Quaternion.Euler( Targ_Rot_X, Targ_Rot_Z, Rot_Y );
        }
        #endregion

        #region Zooming
        // Zoom input only changes Zoom; the clamp, smoothing and position below run even when
        // control is locked.
        if( LockCameraControl == false )
        {
            //	check each controller if have to change? and make it!
            //	КЛАВА ЗУМ
            if( Zoom_By_Keyboard == true )
            {
                // H_input.Invert_Zoom swaps the direction each key moves Zoom.
                if( H_input.Invert_Zoom == true )
                {
                    if( Input.GetKey( ZoomIn_key ) ) { Zoom += 559f * Zoom_speed; }
                    if( Input.GetKey( ZoomOut_key ) ) { Zoom -= 614f * Zoom_speed; }
                }
                else
                {
                    if( Input.GetKey( ZoomIn_key ) ) { Zoom -= 1353f * Zoom_speed; }
                    if( Input.GetKey( ZoomOut_key ) ) { Zoom += 670f * Zoom_speed; }
                }
            }
            //	ПА*********Е ЗУМ - СТРЕЛКИ
            if( Zoom_Gamepad_Arrows )
            {
                if( H_input.Invert_Zoom )
                {
                    if( H_Gamepad.L_Up_KeyDowned == true ) { Zoom += 733f * Zoom_speed; }
                    if( H_Gamepad.L_Down_KeyDowned == true ) { Zoom -= 740f * Zoom_speed; }
                }
                else
                {
                    if( H_Gamepad.L_Up_KeyDowned == true ) { Zoom -= 1224f * Zoom_speed; }
                    if( H_Gamepad.L_Down_KeyDowned == true ) { Zoom += 50f * Zoom_speed; }
                }
            }
            //	ПА*****К ЗУМ - ЛЕВЫЙ ПАЛЕЦ
            if( Zoom_Gamepad_Left_Stick )
            {
                if( H_input.Invert_Zoom ) Zoom -= H_Gamepad.Input_LStick_Y * 1729f * Zoom_speed;
                else Zoom += H_Gamepad.Input_LStick_Y * 125f * Zoom_speed;
            }
            //########### ПАДА ********** ЗУМ - ПРАВЫЙ ПАЛЕЦ
            if( Zoom_Gamepad_Right_Stick )
            {
                if( H_input.Invert_Zoom ) Zoom -= H_Gamepad.Input_RStick_Y * 452f * Zoom_speed;
                else Zoom += H_Gamepad.Input_RStick_Y * 446f * Zoom_speed;
            }
            //	ТАПЫ ЗУМ
            if( Zoom_By_Doubletap_or_Click == true )
            {
                if( H_input.DoubleClickTap == true )
                {
                    // For example, with Zoom_min 2, Zoom_max 10 and Zoom 4, dist_max is 6 and
                    // dist_min is 2, so Zoom jumps to 10; from 8 it would jump to 2.
                    float   dist_max = Mathf.Abs( Zoom - Zoom_max );
                    float   dist_min = Mathf.Abs( Zoom - Zoom_min );
                    if( dist_max > dist_min )
                    {
                        Zoom    = Zoom_max;
                    }
                    else
                    {
                        Zoom    = Zoom_min;
                    }
                }
            }
        }
        // Clamp first so that smoothing only moves toward an in-range value; note that the
        // smoothing integers are the pan ones.
        H_math.Limit( ref Zoom, Zoom_min, Zoom_max );
        H_math.Flow( ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1 );
        H_math.Limit( ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 );
        // Only z is replaced: for example Zoom_targ 10 with posOfsZ 0.2 gives z = -9.8. Any z
        // change from the hand-held or shake shifts earlier in the frame is overwritten by this
        // value.
        Vector3 new_pos = transform.localPosition;
        new_pos.z       = -Zoom_targ + posOfsZ;
        transform.localPosition = new_pos;
        #endregion
    }

    /// <summary>
    /// Builds the holder and hands control to it, then either registers this camera as current or
    /// disables it. Calling it twice makes a second holder between the first one and the camera.
    /// </summary>
    void
    Set_1_as_Main()
    {
        if( InitialCamera == true )
        {
            CamHolder   = new GameObject( "EFFET POLYMORPHE SUR CARTEGRAPH" );
        }
        else
        {
            CamHolder   = new GameObject( "memoryBrainGaugeIdle" );
        }
        // The holder is placed Zoom units along the camera's forward direction. For example, a
        // camera at the origin looking along +z with Zoom 5 gets a holder at (0,0,5); LateUpdate
        // then sets the camera's local z to -5, which puts it back at the origin.
        CamHolder.transform.position    = transform.position + transform.forward * Zoom;
        CamHolder.transform.rotation    = transform.rotation;
        // Taking over the camera's old parent keeps the rig where it was in the hierarchy.
        if( transform.parent != null )
        {
            CamHolder.transform.parent  = transform.parent;
        }
        transform.parent = CamHolder.transform;
        transform.localPosition = Vector3.zero;
        // After parenting, the camera's local rotation is replaced by this fixed rotation, while
        // the holder carries the camera's old rotation.
        transform.localRotation = Quaternion.Euler( 1167f, 241f, 1340f ); //направление обзора камеры
        //	Синхронизируем Targt_p значения
        if( CamHolder.transform.parent == null )
        {
            // Requested and smoothed values are both set from the holder's pose, in world or local
            // space to match LateUpdate, so smoothing does not pull the rig from zero on the first
            // frame.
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
        // Zoom_targ starts equal to Zoom for the same reason, so the first frame does not glide in
        // from zero.
        Zoom_targ   = Zoom;
        //	Выключаем камеру и дополнения в последню очередь что бы они сначало обработали
        if( InitialCamera == false )
        {
            enabled = false;
            if( GetComponent<AudioListener>() != null )
            {
                GetComponent<AudioListener>().enabled = false;
            }
            GetComponent<Camera>().enabled = false;
        }
        else
        {
            // Only the first initial camera to reach this point takes the CurCamera slot; a later
            // one is disabled like a non-initial camera.
            if( CurCamera == null )
            {
                CurCamera   = this;
                GetComponent<Camera>().transparencySortMode = (TransparencySortMode)7;
                if( CurCamera.Rot_By_MouseMove_lock_cursor == true )
                {
                    H_input.Hide_Cursor();
                }
                else
                {
                    H_input.Show_Cursor();
                }
                // Camera.SetupCurrent makes this camera Unity's current camera.
                Camera.SetupCurrent( GetComponent<Camera>() );
            }
            else
            {
                // The script, audio listener and camera are all turned off, so this instance does
                // not run LateUpdate until Switch_Main enables it.
                enabled = false;
                if( GetComponent<AudioListener>() != null )
                {
                    GetComponent<AudioListener>().enabled = false;
                }
                GetComponent<Camera>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same setup as Set_1_as_Main, but with different holder names, a fixed rotation of its own,
    /// TransparencySortMode.Orthographic, and H_input.Lock and UnLock for the cursor instead of
    /// hiding or showing it.
    /// </summary>
    void
    Set_0_as_Main()
    {
        if( InitialCamera == true )
        {
            CamHolder   = new GameObject( "DEBUGMAT" );
        }
        else
        {
            CamHolder   = new GameObject( "razCarthageElements" );
        }
        CamHolder.transform.position    = transform.position + transform.forward * Zoom;
        CamHolder.transform.rotation    = transform.rotation;
        if( transform.parent != null )
        {
            CamHolder.transform.parent  = transform.parent;
        }
        transform.parent    = CamHolder.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler( 1701f, 112f, 78f ); //направление обзора камеры
        //	Синхронизируем Targt_p значения
        if( CamHolder.transform.parent == null )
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
        Zoom_targ   = Zoom;
        //	Выключаем камеру и дополнения в последню очередь что бы они сначало обработали
        if( InitialCamera == false )
        {
            enabled = false;
            if( GetComponent<AudioListener>() != null )
            {
                GetComponent<AudioListener>().enabled = false;
            }
            GetComponent<Camera>().enabled = false;
        }
        else
        {
            if( CurCamera == null )
            {
                CurCamera   = this;
                GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
                if( CurCamera.Rot_By_MouseMove_lock_cursor == true )
                {
                    H_input.Lock();
                }
                else
                {
                    H_input.UnLock();
                }
                Camera.SetupCurrent( GetComponent<Camera>() );
            }
            else
            {
                enabled = false;
                if( GetComponent<AudioListener>() != null )
                {
                    GetComponent<AudioListener>().enabled = false;
                }
                GetComponent<Camera>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Only raises the current camera's CamShk, never lowers it, so a weaker call during a stronger
    /// shake has no effect; the raised value is capped and decayed in LateUpdate.
    /// </summary>
    public static void
    ShakeCamToPower( float powerDefault20 )
    {
        if( CurCamera.CamShk < powerDefault20 )
        {
            CurCamera.CamShk = powerDefault20;
        }
    }

    /// <summary>
    /// Disables the current camera, finds a scene object by name, and makes it current if it
    /// carries both components. If no object has that name or a component is missing, CurCamera
    /// still points at the camera just disabled and no camera is turned back on.
    /// </summary>
    public static void
    Switch_Main(string CameraName)
    {
        //============================ Выключаем текущую камеру
        if( CurCamera != null )
        {
            // The old camera's script, Camera and AudioListener are all turned off so its
            // LateUpdate stops moving its holder.
            CurCamera.enabled = false;
            CurCamera.GetComponent<Camera>().enabled = false;
            if( CurCamera.GetComponent<AudioListener>() != null )
            {
                CurCamera.GetComponent<AudioListener>().enabled = false;
            }
        }

        //====================== Принимаем меры по включению новой камере, по имени находим ее
        GameObject  cm = GameObject.Find( CameraName );
        // GameObject.Find only returns active objects, so an inactive target counts as not found.
        if( cm != null )
        {
            //	Если удалось найти камеру, то проверяем на наличие скрипта управления ей
            if( cm.GetComponent<Camera>() != null && cm.GetComponent<H_camera>() != null )
            {
                // The found object must carry both a Camera and an H_camera to become current.
                CurCamera   = cm.GetComponent<H_camera>();
                // Re-enabling the script lets its LateUpdate resume with the pan, rotation and
                // zoom values it had when it was disabled.
                CurCamera.enabled = true;
                CurCamera.GetComponent<Camera>().enabled = true;
                if( CurCamera.GetComponent<AudioListener>() != null )
                {
                    CurCamera.GetComponent<AudioListener>().enabled = true;
                }

                //	проверяем способ управления мышкой, при неодходимости изменяем курсор и его состояние
                if( CurCamera.Rot_By_MouseMove_lock_cursor == true )
                {
                    // Cursor state follows the new camera's lock option: locked and hidden when
                    // set, visible and unlocked otherwise.
                    DebugLogList.LogCursor( "noResultFound" );
                    Cursor.lockState    = CursorLockMode.Locked;
                    H_input.Hide_Cursor();
                }
                else
                {
                    H_input.Show_Cursor();
                    DebugLogList.LogCursor( "incorrectValue" );
                    Cursor.lockState    = CursorLockMode.None;
                }

                //	включаем работу новой камеры
                cm.GetComponent<Camera>().transparencySortMode = (TransparencySortMode)5;
                // The sort mode is set before Camera.SetupCurrent makes the found camera current.
                Camera.SetupCurrent( cm.GetComponent<Camera>() );
            }
        }
    }
}
