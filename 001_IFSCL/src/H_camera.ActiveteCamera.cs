/*
 * Drives an orbit-style camera from mouse, touch, keyboard and gamepad input by moving a generated
 * holder object and offsetting the camera inside it. Awake creates the holder, reparents the
 * camera under it and seeds the pan and rotation state from the holder's transform, so Update
 * depends on that parent chain existing. Each Update first applies hand-held wobble and shake as
 * per-frame changes to the camera's local transform. It then accumulates pan and rotation input
 * into PaningX/Y/Z and Rot_X/Rot_Z, limits and smooths them, and writes them to the holder, then
 * sets the camera's local z from the zoom. The static CurCamera marks the single active instance;
 * ActiveteCamera switches it, and the two shake methods add to its CamShk, so they need CurCamera
 * to be set first.
 */
using UnityEngine;


public class H_camera : MonoBehaviour
{
    public bool InitialCamera = false;
    public bool LockCameraControl = false;

    /// <summary>
    /// The one active instance; set by Awake on an initial camera or by ActiveteCamera, and read by
    /// the static shake methods without a null check.
    /// </summary>
    public static H_camera CurCamera;
    /// <summary>
    /// Pivot object created in Awake; Update writes pan to its position and rotation to its
    /// rotation, while the camera sits at local z = -zoom inside it.
    /// </summary>
    public GameObject CamHolder;

    public bool Smooth_Camera_Paning = true;
    public bool Smooth_Camera_Rotation = true;

    public bool InHand_Mode = false;//Move the camera the HEAR and FORTH

    public  bool    Pan_2D = false;//Pan camera only along XY surface
    public Transform Pan_As_Align_To_Object = null;//place  camera aligned to
    //Pan control
    public bool     Pan_By_LMB_or_Finger  = true;
    public bool     Pan_By_RMB_or_TwoFingers = false;
    public bool     Pan_By_Gamepad_Arrows = false;
    public bool     Pan_By_Gamepad_LStick = true;
    public bool     Pan_By_Gamepad_RStick  = false;
    public bool     Pan_By_Keyboard  = true;
    public KeyCode  Pan_key_Up   = KeyCode.UpArrow;
    public KeyCode Pan_key_Down = KeyCode.DownArrow;
    public KeyCode Pan_key_Left = KeyCode.LeftArrow;
    public KeyCode Pan_key_Right = KeyCode.RightArrow;

    //Pan limiting
    public bool Pan_Limit = false;
    /// <summary>
    /// Each vector holds min in x and max in y for the matching PaningX/Y/Z axis, applied only when
    /// Pan_Limit is true.
    /// </summary>
    public Vector2 Pan_Limit_X_min_max = new Vector2(0, 10);
    public Vector2 Pan_Limit_Y_min_max = new Vector2(0, 10);
    public Vector2 Pan_Limit_Z_min_max = new Vector2(0, 10);

    //Rotation  =  align to object
    public Transform Rot_As_Fallow_object = null;//target to rotate

    //Inverted Vertical limit rotation
    public bool  Rot_Limited_X = false;
    /// <summary>
    /// Centre angle of the allowed Rot_X range; Rot_Limit_X_value is the half-width, so 90 and 40
    /// allow 50 to 130.
    /// </summary>
    public float Rot_Limit_X_direction = 90;
    public float Rot_Limit_X_value = 40;
    //Inverted Horizontal limiting
    public bool  Rot_Limited_Z = false;
    /// <summary>
    /// Centre and half-width for Rot_Z in the same way as the X limit, used only when Rot_Limited_Z
    /// is true.
    /// </summary>
    public float Rot_Limit_Z_direction = 0;
    public float Rot_Limit_Z_value = 90;

    //Rotation control
    public bool  Rot_By_MouseMove = false;
      public bool  Rot_By_MouseMove_lock_cursor = false;
    public bool  Rot_By_LMB_or_Finger = false;
    public bool  Rot_By_RMB_or_TwoFingers = true;
    public bool  Rot_By_Gamepad_Arrows  = false;
    public bool  Rot_By_Gamepad_LStick = false;
    public bool  Rot_By_Gamepad_RStick  = true ;
    public bool  Rot_By_Keyboard  = false ;
    public KeyCode  Rot_key_Up   = KeyCode.Comma;
    public KeyCode Rot_key_Down = KeyCode.O;
    public KeyCode Rot_key_Left = KeyCode.A;
    public KeyCode Rot_key_Right = KeyCode.E;

    public bool  Zoom_By_Keyboard = true;//way to zoom
    public bool  Zoom_By_Doubletap_or_Click = true;//quick flip  zoom

    public KeyCode  ZoomIn_key   = KeyCode.PageUp;
    public KeyCode ZoomOut_key = KeyCode.PageDown;

    public bool  Zoom_Gamepad_Arrows = false;
    public bool  Zoom_Gamepad_Left_Stick = true;
    public bool  Zoom_Gamepad_Right_Stick = false;

    /// <summary>
    /// Distance the camera sits behind the holder along its local -Z; clamped to [Zoom_min,
    /// Zoom_max] every frame and smoothed into Zoom_targ.
    /// </summary>
    public float Zoom = 0;//Camera Holder zoom variable
    public float Zoom_min = 3.26f;//Camera Holder minimal zoom value

    public float RegularCameraShakingPower = 0;

    /// <summary>
    /// Raw pan target; input adds to these, and the smoothed copies in the *_targ fields are what
    /// reach the holder.
    /// </summary>
    public float PaningX = 0;
    public float PaningY = 0;
    public float PaningZ = 0;

    /// <summary>
    /// Rot_X is pitch and Rot_Z is yaw of the holder (written as Euler x and y); Rot_Y is the Euler
    /// z roll and is only seeded in Awake.
    /// </summary>
    public float Rot_X = 0;
    public float Rot_Z = 0;
    public float Rot_Y = 0;

    /// <summary>
    /// Smoothed values that trail Zoom and PaningX/Y/Z and are applied to the transforms.
    /// </summary>
    private float Zoom_targ = 0;
    private float PaningX_targ = 0;
    private float PaningY_targ = 0;
    private float PaningZ_targ = 0;

    private float CalcValue = 0;
    /// <summary>
    /// Hand-held wobble: TARGposOfs* are random targets, posOfs* the current offsets that move
    /// toward them.
    /// </summary>
    private float TARGposOfsX = 0;
    private float TARGposOfsY = 0;
    private float TARGposOfsZ = 0;
    private float posOfsX = 0;
    private float posOfsY = 0;
    private float posOfsZ = 0;

    /// <summary>
    /// Accumulated shake power; raised by the static shake methods, capped at
    /// MaximalShakingAccumulation and decayed over time in Update.
    /// </summary>
    private float CamShk = 0;
    private float CamShkCnt = 0; //counts shaking frequency
    /// <summary>
    /// Random shake rates held until CamShkCnt runs out, then redrawn.
    /// </summary>
    private float randYkeep = 0;
    private float randXkeep = 0;
    private float randZkeep = 0;

    /// <summary>
    /// Current shake offsets; Update adds only their per-frame change to the camera transform.
    /// </summary>
    private float YrotOfs = 0;
    private float XrotOfs = 0;
    private float ZrotOfs = 0;
    
    private float Targ_Rot_X = 0;
    private float Targ_Rot_Z = 0;
    

    /// <summary>
    /// Passed to H_math smoothing calls for pan and zoom, and for rotation respectively.
    /// </summary>
    public int SmoothPowerPanMin0 = 15;
    public int SmoothPowerRotMin0 = 15;
    public float InHand_Amplituda = 0.4f;
    //Control Parameters
    public float Pan_Speed = 20;//pan speed, also influenced by zoomed value
    public bool  Pan_As_Align_Active = true;//enable/disable movement align to object

    public float Rot_Speed = 25;//rot speed
    public bool  Rot_As_Fallow_Active = true;//enable/disable fallow

    public float Zoom_speed = 0.15f;//zoom speed
    public float Zoom_max = 50;//Camera Holder maximal zoom value
    //Accumulative shaking
    public float MaximalShakingAccumulation = 1;//maximal shaking
    public float ShakingFalloffSpeed = 0.2f;  //time to occure while transit in normal state
    public float ShakingAmplitude = 1;//power of shaking
    public float ShakingFrequencyMin = 0.01f;//minimal Shakings Frequency
    public float ShakingFrequencyMax = 0.04f;//maximal Shakings Frequency

    void Update()
    {
       if( InHand_Mode )
       {
           // Keep the old offsets so only the change made this frame is added to localPosition
           // below, not the whole offset again.
           float TEMP_X = posOfsX;
           float TEMP_Y = posOfsY;
           float TEMP_Z = posOfsZ;

           // Counts down in seconds; once below zero it restarts with a random 0 to 1 second
           // period and new targets within plus or minus InHand_Amplituda.
           CalcValue -= Time.deltaTime;
         if( CalcValue < 0f )//Timer<0 -> (value) in [0f; 1f]
         {
             CalcValue = UnityEngine.Random.Range(0f, 1f);

            TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
            TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
            TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);

         }
           H_math.Work_float(ref posOfsX, TARGposOfsX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000001);
           H_math.Flow(ref posOfsY, TARGposOfsY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);
           H_math.Work_float(ref posOfsZ,TARGposOfsZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);
           // Old minus new offset is the step that is applied to the camera this frame.
           TEMP_X -= posOfsX;
           TEMP_Y -= posOfsY;
           TEMP_Z -= posOfsZ;

           transform.localPosition += new Vector3(TEMP_X, TEMP_Y, TEMP_Z);
      }



        // The previous shake offsets, kept so the per-frame difference can be applied after
        // smoothing.
        float TempX = XrotOfs;
        float TempY = YrotOfs;
        float TempZ = ZrotOfs;

        // Effective power is the larger of accumulated CamShk and the constant
        // RegularCameraShakingPower, so a steady shake keeps working when CamShk has decayed to
        // zero.
        float shakPow = CamShk;
        
         if(RegularCameraShakingPower > shakPow)
        {
            shakPow = RegularCameraShakingPower;
        }
        
        if(shakPow > 0f)
        {
            if (CamShk > MaximalShakingAccumulation)
            {
                CamShk = MaximalShakingAccumulation;
            }

            if (CamShk > float.Epsilon)
            {
                // Linear decay in units per second: CamShk 1 with falloff 0.2 reaches zero after
                // about 5 seconds.
                CamShk -= ShakingFalloffSpeed * Time.deltaTime;
                if(CamShk < float.Epsilon ) CamShk = 0f; //zero clamping
            }
            
            // Frequency timer in seconds; a new random rate is drawn every ShakingFrequencyMin to
            // ShakingFrequencyMax seconds.
            CamShkCnt -= 1f * Time.deltaTime;
            if(CamShkCnt < 0 )
            {
                CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
                             
                // Rate scaled by power over 50: with amplitude 1 and shakPow 1 each rate falls
                // within plus or minus 0.02 per second.
                randYkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * shakPow/50f;
                randXkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * shakPow/50f;
                randZkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * shakPow/50f;
            }

            XrotOfs += randXkeep * Time.deltaTime;
            YrotOfs += randYkeep * Time.deltaTime;
            ZrotOfs += randZkeep * Time.deltaTime;
        }

         //smooth towards zero
         H_math.Work_float(ref XrotOfs, 0, 17, 1);
         // Smoothing the offsets toward zero each frame makes the shake settle once shakPow drops
         // to zero.
         H_math.Work_float(ref YrotOfs, 0, 3, 1);
        H_math.Work_float(ref ZrotOfs, 0, 1, 15);


         //remove old modifiers
         TempX -= XrotOfs;
         TempY -= YrotOfs;
         TempZ -= ZrotOfs;

         // The offset change also moves the camera, scaled by 20, with the Y and X changes placed
         // in the x and y components as written.
         transform.localPosition += new Vector3(TempY*20, TempX*20, TempZ*20);

         Vector3 LastRotation = transform.localRotation.eulerAngles;
         // Adds the offset change to the current local Euler angles, so the rotation drifts by the
         // step rather than being reset.
         transform.localRotation = Quaternion.Euler(LastRotation.x + TempX, LastRotation.y + TempY, LastRotation.z + TempZ);

          if( LockCameraControl == false)
          {
            // Sine and cosine of the yaw Rot_Z turn screen-space drag and key input into X/Z
            // movement relative to the view in the non-2D branches.
            float SIN = -H_math.GRADsin(Rot_Z);
            float COS = -H_math.GRADcos(Rot_Z);

            // When both are set, the pan target is replaced by the object's world position each
            // frame, so any input added below lasts only for this frame.
            if( Pan_As_Align_To_Object != null)//Place to target
            if( Pan_As_Align_Active)//T-> align to target
            {
                PaningX = Pan_As_Align_To_Object.position.x;
                PaningY = Pan_As_Align_To_Object.position.y;
                PaningZ = Pan_As_Align_To_Object.position.z;
            }

         // Single-finger or left-button pan acts only while the second input is not moving,
         // leaving two-finger gestures to the branch below.
         if( Pan_By_LMB_or_Finger)//T-> Pan by LMB or single finger
             if( H_input.Moving[0])
              if( H_input.Moving[1] == false)
              {
                    if( Pan_2D )
                    {
                        PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                        PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
                    }
                    else
                    {
                        PaningX += H_input.Frame_delta[0].y * Pan_Speed * SIN + H_input.Frame_delta[0].x * Pan_Speed * COS;
                        PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * SIN - H_input.Frame_delta[1].y * Pan_Speed * COS;
                    }
              }

         if( Pan_By_RMB_or_TwoFingers)//T-> Pan by RMB or two finger
             if( H_input.Moving[1])
             {

                    if( Pan_2D )
                    {
                        PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
                        PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
                    }
                    else
                    {
                        PaningX += H_input.Frame_delta[0].y * Pan_Speed * SIN + H_input.Frame_delta[1].x * Pan_Speed * COS;
                        PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * SIN - H_input.Frame_delta[1].y * Pan_Speed * COS;
                    }
             }

            if(Pan_By_Keyboard)//T-> Pan by keyboard
            {
                 float  KeyX = 0;//For keys : Checks axes
                 float KeyY = 0;

                      // Later checks win: holding Up and Down together gives -1, and Left and
                      // Right together gives +1.
                      if (Input.GetKey(Pan_key_Up)) KeyY = 1; //Left and Right means -Y  + Y
                      if (Input.GetKey(Pan_key_Down)) KeyY = -1;//Up and Down = -X  +X
                      if (Input.GetKey(Pan_key_Left)) KeyX = -1;
                      if (Input.GetKey(Pan_key_Right)) KeyX = 1;

                    // Diagonal input is scaled by 0.7 so its length is about 0.99 rather than
                    // 1.41, near the single-axis speed.
                    if(KeyX != 0 && KeyY != 0)
                    {
                       KeyY *=0.7f;//OMG, 45 degrees.... strangeguitar music...
                       KeyX *= 0.7f;
                    }

                    if( Pan_2D )   //y   x
                    {
                        PaningX += KeyX  * Pan_Speed;
                        PaningY += KeyY  * Pan_Speed;
                    }
                    else
                    {
                        PaningX -= KeyY * Pan_Speed * SIN +  KeyX * Pan_Speed * COS;
                        PaningZ += KeyX  * Pan_Speed * SIN -  KeyY * Pan_Speed * COS;
                    }
            }

            float Px = 0;
            float Py = 0;

            // Stick Y is negated to match the key convention; the right stick is read only when
            // the left one gave zero or is disabled.
            if( Pan_By_Gamepad_LStick)//T-> Pan by Gamepad LStick
            {
                Px = H_Gamepad.Input_LStick_X;
                Py = -H_Gamepad.Input_LStick_Y;
            }

            if( Pan_By_Gamepad_RStick && Px == 0 && Py == 0)
            {
                Px = H_Gamepad.Input_RStick_X;
                Py = -H_Gamepad.Input_RStick_Y;
            }

           // Arrow presses overwrite stick values on the axes they touch.
           if( Pan_By_Gamepad_Arrows)//T-> Pan by Gamepad arrows
           {
                if(H_Gamepad.L_Up_KeyDowned) Py = 1; //Left and Right means -Y  + Y
                if(H_Gamepad.L_Down_KeyDowned) Py = -1;//Up and Down = -X  +X
                if(H_Gamepad.L_Left_KeyDowned) Px = -1;
                if(H_Gamepad.L_Right_KeyDowned) Px = 1;

                if(Px != 0 && Py != 0)
                {
                   Py *=0.7f;//OMG, 45 degrees.... strangeguitar music...
                   Px *= 0.7f;
                }
            }

                if( Pan_2D )
                {
                    PaningX += Px  * Pan_Speed;
                    PaningY += Py  * Pan_Speed;
                }
                else
                {
                    PaningX -= Py * Pan_Speed * SIN + Px * Pan_Speed * COS;
                    PaningZ += Px  * Pan_Speed * SIN - Py * Pan_Speed * COS;
                }
         }



        // Clamps the raw target before smoothing, so the smoothed position also stays inside the
        // box.
        if(Pan_Limit)
        {
            H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
            H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
            H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
        }


        if( Smooth_Camera_Paning == true  )
        {
            H_math.Work_float(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000001);
            H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);
            H_math.Work_float(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);


            H_math.Work_float(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000001);
            H_math.Work_float(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);
        }
        else
        {
            // Without smoothing the holder jumps straight to the raw pan.
            PaningX_targ = PaningX;
            PaningY_targ = PaningY;
            PaningZ_targ = PaningZ;
        }

        // A holder with no parent is placed in world space, otherwise in its parent's space,
        // matching how Awake seeded the values.
        if ( transform.parent.parent == null)
                     transform.parent.position = new Vector3(PaningX_targ, PaningY_targ, PaningZ_targ);
        else
           transform.parent.localPosition = new Vector3(PaningX_targ, PaningY_targ, PaningZ_targ);
        

     // Aims the holder at the object by taking pitch and yaw from a look rotation; this runs even
     // when LockCameraControl is set.
     if(Rot_As_Fallow_object != null)//Rotation by look at
        if(Rot_As_Fallow_Active)//T-> align to target
        {
                Quaternion rotateFromPos = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);
                    Rot_X = rotateFromPos.eulerAngles.x;
                    Rot_Z = rotateFromPos.eulerAngles.y;
        }

        if( LockCameraControl == false)
        {
         if( Rot_By_MouseMove)//T-> Rot by mouse move
         {
            // Only locks the cursor; nothing in this method unlocks it.
            if(Rot_By_MouseMove_lock_cursor)
             if(Cursor.lockState != CursorLockMode.Locked)
             {
                 Cursor.lockState = CursorLockMode.Locked;
             }

            // Horizontal mouse motion drives yaw (Rot_Z) and vertical motion drives pitch (Rot_X),
            // each flipped by the invert flags.
            float  MouseRy = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 86;
            float MouseRx = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 196;

               if( H_input.Invert_Y_axis)
                          Rot_X += MouseRx * Rot_Speed;
                                else
                                          Rot_X -= MouseRx * Rot_Speed;

               if( H_input.Invert_X_axis )
                          Rot_Z -= MouseRy * Rot_Speed;
                              else
                                     Rot_Z += MouseRy * Rot_Speed;
         }

        if( Rot_By_LMB_or_Finger)//T-> Rot by LMB or single finger
              if( H_input.Moving[0])
              if( H_input.Moving[1] == false)
              {
               if( H_input.Invert_Y_axis)
                          Rot_X += H_input.Frame_delta[0].y * Rot_Speed;
                                else
                                          Rot_X -= H_input.Frame_delta[0].y * Rot_Speed;

               if( H_input.Invert_X_axis )
                          Rot_Z -= H_input.Frame_delta[1].x * Rot_Speed;
                              else
                                     Rot_Z += H_input.Frame_delta[1].x * Rot_Speed;
              }

         if( Rot_By_RMB_or_TwoFingers)//T-> Rot by RMB or two finger
             if( H_input.Moving[1] )
             {
                 if( H_input.Invert_Y_axis)
                          Rot_X += H_input.Frame_delta[1].y * Rot_Speed;
                                else
                                    Rot_X -= H_input.Frame_delta[0].y * Rot_Speed;

               if( H_input.Invert_X_axis )
                          Rot_Z -= H_input.Frame_delta[1].x * Rot_Speed ;
                              else
                                     Rot_Z += H_input.Frame_delta[0].x * Rot_Speed;
              }

                 // Shared axes for keyboard and gamepad rotation; each later source below
                 // overwrites what earlier ones set.
                 float  Ry = 0;//For keys and gamepad : Checks axes
                 float Rx = 0;

            if(Rot_By_Keyboard)//T-> Rot by keyboard
            {
                      if (Input.GetKey(Rot_key_Up)) Rx = 1; //Left and Right means -Y  + Y
                      if (Input.GetKey(Rot_key_Down)) Rx = -1;//Up and Down = -X  +X

                      if (Input.GetKey(Rot_key_Left)) Ry = -1;
                      if (Input.GetKey(Rot_key_Right)) Ry = 1;

                    if(Rx != 0 && Ry != 0)
                    {
                       Rx *=0.7f;//OMG, 45 degrees.... strangeguitar music...
                       Ry *= 0.7f;
                    }


             }

            // When enabled, the left stick overwrites keyboard values even if the stick is at
            // rest.
            if( Rot_By_Gamepad_LStick)//T-> Rot by Gamepad LStick
            {
                Ry = -H_Gamepad.Input_LStick_X;
                Rx = H_Gamepad.Input_LStick_Y;
            }

            if( Rot_By_Gamepad_RStick && Ry == 0 && Rx == 0)
            {
                Ry = -H_Gamepad.Input_RStick_X;
                Rx = H_Gamepad.Input_RStick_Y;
            }

           if( Rot_By_Gamepad_Arrows)//T-> Rot by Gamepad arrows
           {
                      if(H_Gamepad.L_Up_KeyDowned) Rx = 1; //Left and Right means -Y  + Y
                      if(H_Gamepad.L_Down_KeyDowned) Rx = -1;//Up and Down = -X  +X

                      if(H_Gamepad.L_Left_KeyDowned) Ry = -1;
                      if(H_Gamepad.L_Right_KeyDowned) Ry = 1;

                    if(Rx != 0 && Ry != 0)
                    {
                       Rx *=0.7f;//OMG, 45 degrees.... strangeguitar music...
                       Ry *= 0.7f;
                    }


           }

          // Keyboard and gamepad axes are applied once here, with the same invert rules as the
          // mouse.
          if(H_input.Invert_Y_axis == true)
               Rot_X += Rx * Rot_Speed;
                 else
                     Rot_X -= Rx * Rot_Speed;

            if(H_input.Invert_X_axis == true)
                    Rot_Z -= Ry * Rot_Speed;
                        else
                             Rot_Z += Ry * Rot_Speed;
    }


        // Brings Rot_X near the limit centre before clamping: with direction 90 and value 40,
        // Rot_X -100 becomes 260 and is clamped to 130. The smoothed value is clamped too so it
        // cannot lag outside the range.
        if(Rot_Limited_X)
        {
            float LimitDirX = Rot_Limit_X_direction;
            while(LimitDirX < 0)
            {
                LimitDirX += 360;
            }
            while (Rot_X > 360)
            {
                Rot_X -= 360;
            }
            while (LimitDirX - Rot_X > 180)
            {
                Rot_X += 360;
            }
            H_math.Limit(ref Rot_X, LimitDirX - Rot_Limit_X_value, LimitDirX + Rot_Limit_X_value);
            H_math.Limit(ref Targ_Rot_X, LimitDirX - Rot_Limit_X_value, LimitDirX + Rot_Limit_X_value);
        }

        // Same idea for yaw around Rot_Limit_Z_direction, then both raw and smoothed yaw are
        // clamped.
        if(Rot_Limited_Z )
        {
            float LimitDirZ = Rot_Limit_Z_direction;
            while(LimitDirZ < 0)
            {
                LimitDirZ += 360;
            }
            while (Rot_Z > 360)
            {
                Rot_Z -= 360;
            }
            while (LimitDirZ - Rot_Z > 360)
            {
                Rot_Z += 360;
            }
            H_math.Limit(ref Rot_Z, LimitDirZ - Rot_Limit_Z_value, LimitDirZ + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, LimitDirZ - Rot_Limit_Z_value, LimitDirZ + Rot_Limit_Z_value);
        }
        else
        {
            // Without a yaw limit, Rot_Z is wrapped one step per frame back toward the -180 to 180
            // range.
            if(Rot_Z > 180) Rot_Z -=360f;
            else if(Rot_Z < -180) Rot_Z +=360f;

        }


        // Unlimited yaw uses the angular variant of smoothing and limited yaw the plain one; both
        // run twice per frame as written.
        if( Smooth_Camera_Rotation == true)
        {
            if( Rot_Limited_Z)
            H_math.Work_float(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 000000000000);
            else
            H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 000000000001);

           H_math.Work_float(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 000000000001);

           if( Rot_Limited_Z )
           H_math.Work_float(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 000000000000);
               else
                   H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 000000000001);

            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 000000000001);
        }
        else
         {
             Targ_Rot_Z = Rot_Z;
             Targ_Rot_X = Rot_X;
         }


        // Same world or local choice as the pan write; roll comes from Rot_Y, which input never
        // changes.
        if ( transform.parent.parent == null)
        transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
           else
           transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);

           // Zoom keys and sticks add a fixed amount each frame rather than one scaled by
           // Time.deltaTime: with Zoom_speed 0.15 a held zoom-in key moves 7.4 × 0.15 × 65 ≈ 72
           // units per frame before clamping.
           if( LockCameraControl == false)
           {
            if( Zoom_By_Keyboard)//T-> Zoom by keyboard
            {
                if(H_input.Invert_Zoom)
                {
                        if (Input.GetKey(ZoomIn_key)) Zoom += 8.8f * Zoom_speed * 65f;
                        if (Input.GetKey(ZoomOut_key)) Zoom -= 5.5f * Zoom_speed * 65f;
                }
                else
                {
                       if (Input.GetKey(ZoomIn_key)) Zoom -= 7.4f * Zoom_speed * 65f;
                       if (Input.GetKey(ZoomOut_key)) Zoom += 4.5f* Zoom_speed * 65f;
                }
            }

            if(Zoom_Gamepad_Arrows )
            {
                if(H_input.Invert_Zoom)
                {
                      if(H_Gamepad.L_Up_KeyDowned) Zoom += 4 * Zoom_speed;
                      if(H_Gamepad.L_Down_KeyDowned) Zoom -= 4 * Zoom_speed;
                }
                else
                {
                       if(H_Gamepad.L_Up_KeyDowned) Zoom -= 4 * Zoom_speed;
                       if(H_Gamepad.L_Down_KeyDowned) Zoom += 4 * Zoom_speed;
                }
            }

            if( Zoom_Gamepad_Left_Stick)
            {
                if(H_input.Invert_Zoom)
                {
                        Zoom -= H_Gamepad.Input_LStick_Y * 14.5f * Zoom_speed * 65f;
                }
                else
                {
                        Zoom += H_Gamepad.Input_LStick_Y * 15f * Zoom_speed * 65f;
                }
            }

            if(Zoom_Gamepad_Right_Stick)
            {
                if(H_input.Invert_Zoom)
                {
                        Zoom -= H_Gamepad.Input_RStick_Y * 14.5f * Zoom_speed * 65f;
                }
                else
                {
                        Zoom += H_Gamepad.Input_RStick_Y * 15f * Zoom_speed * 65f;
                }
            }

            // A double click or tap jumps to whichever end is farther: with min 3.26, max 50 and
            // Zoom 10, the distance to max is 40 and to min 6.74, so Zoom becomes 50.
            if( Zoom_By_Doubletap_or_Click)//T-> Zoom by doubletab or double click
                if(H_input.DoubleClickTap)
                {
                        float Min = Mathf.Abs(Zoom - Zoom_max);
                        float Max = Mathf.Abs(Zoom - Zoom_min);

                        if( Min > Max)
                        {
                            Zoom = Zoom_max;
                        }
                        else
                        {
                            Zoom = Zoom_min;
                        }
                }
            }

            // Clamping runs even while control is locked, so a Zoom set from outside is also kept
            // in range.
            H_math.Limit(ref Zoom, Zoom_min, Zoom_max);

            H_math.Work_float(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);
            H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 000000000000);

         // The camera's local z is the negative smoothed zoom plus the hand-held z offset, so a
         // larger zoom moves it back from the holder.
         Vector3 temp0884JJ = transform.localPosition;
          temp0884JJ.z = -Zoom_targ + posOfsZ;
         transform.localPosition = temp0884JJ;


    }


     /// <summary>
     /// Finds the GameObject by name and makes it current. The old camera's script, Camera and
     /// AudioListener are disabled first, so if the name is not found or has no Camera, no camera
     /// stays active and CurCamera still points to the old one. The cursor is locked and hidden or
     /// shown to match the new camera's lock setting.
     /// </summary>
     public static void ActiveteCamera(string CameraName)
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

         GameObject AcCam = GameObject.Find(CameraName);

         if (AcCam != null && AcCam.GetComponent<Camera>() != null)
         {
             CurCamera = AcCam.GetComponent<H_camera>();
             CurCamera.enabled = true;
             CurCamera.GetComponent<Camera>().enabled = true;
             if (CurCamera.GetComponent<AudioListener>() != null)
             {
                 CurCamera.GetComponent<AudioListener>().enabled = true;
             }

             if (CurCamera.Rot_By_MouseMove_lock_cursor == true)
             {
             DebugLogList.LogCursor("(cursor was HIDED [mouse over for inspector invoked])");

                 Cursor.lockState = CursorLockMode.Locked;
                 H_input.Hide_Cursor();

             }
             else
             {
                 H_input.Show_Cursor();
             DebugLogList.LogCursor(" (cursor was SHOWED for [mouse over for inspector invoked])");
                 Cursor.lockState = CursorLockMode.None;
             }

             AcCam.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Perspective;
             Camera.SetupCurrent(AcCam.GetComponent<Camera>());
         }

     }

     /// <summary>
     /// Raises CamShk to at least the given value without adding to it; repeated calls with the
     /// same value do not build up shake.
     /// </summary>
     public static void Shake_powr0_Default_Accumulation_Add(float powerDefault20)
     {
         if( CurCamera.CamShk < powerDefault20)
             CurCamera.CamShk = powerDefault20;
     }  

        /// <summary>
        /// Creates the holder Zoom units ahead of the camera along its forward axis, so with
        /// Zoom_targ equal to Zoom the camera keeps its starting position. The camera then sits
        /// inside the holder with zero local offset, and the pan and rotation state is copied from
        /// the holder. Only the first camera marked InitialCamera becomes CurCamera; every other
        /// instance starts disabled.
        /// </summary>
        void Awake()
        {
            if (InitialCamera == true)
                {
                    CamHolder = new GameObject("H_camera_holder_INITIAL");
                }
                else
                {
                    CamHolder = new GameObject("H_camera_holder");
                }

                CamHolder.transform.position = transform.position + (transform.forward * Zoom);
                CamHolder.transform.rotation = transform.rotation;

                // The holder takes the camera's old parent, keeping the object in the same place
                // in the hierarchy.
                if (transform.parent != null)
                {
                    CamHolder.transform.parent = transform.parent;
                }

                transform.parent = CamHolder.transform;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.Euler(0, 0, 0);

                // Seeds raw and smoothed values alike, so smoothing does not sweep from zero on
                // the first frame.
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

                // Starts the smoothed zoom at Zoom so the first frame's local z matches where the
                // holder was placed.
                Zoom_targ = Zoom;
     
     if (InitialCamera == false)
     {
         enabled = false;
         if (GetComponent<AudioListener>() != null)
         {
             GetComponent<AudioListener>().enabled = false;
         }

         GetComponent<Camera>().enabled = false;
     }
     else
     {
         // A second initial camera finds CurCamera already set and disables itself like a
         // non-initial one.
         if (CurCamera == null)
         {
             CurCamera = this;

             GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;

             if (CurCamera.Rot_By_MouseMove_lock_cursor == true)
             {
             H_input.Hide_Cursor();
             }
             else
             {
             H_input.Show_Cursor();
             }

            Camera.SetupCurrent( GetComponent<Camera>());

         }
         else
         {
             enabled = false;
             if (GetComponent<AudioListener>() != null)
             {
                 GetComponent<AudioListener>().enabled = false;
             }
             GetComponent<Camera>().enabled = false;
         }
     }
        }
 
/// <summary>
/// Adds to CamShk, so repeated calls build up; Update caps the total at MaximalShakingAccumulation
/// on its next frame.
/// </summary>
public static void Shake_powr0_one_add(float powerDefault30)
 {
     CurCamera.CamShk += powerDefault30;
 }  
}
