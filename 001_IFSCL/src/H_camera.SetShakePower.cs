/*
 * Drives a camera rig every frame. The camera's own transform gets hand-held sway and shake
 * offsets. Its parent transform carries the pan position and the pitch/yaw rotation, built from
 * mouse, touch, keyboard and gamepad input, and the camera's local z carries the zoom. Input
 * writes raw targets (PaningX/Y/Z, Rot_X/Rot_Z, Zoom). The *_targ and Targ_Rot_* fields trail them
 * through H_math.Flow when smoothing is on, and those are what reach the transforms.
 * LockCameraControl skips input and pan alignment only, so shaking, rotation following, limits,
 * smoothing and zoom clamping still run.
 */
using UnityEngine;


public class H_camera : MonoBehaviour
{
	// scripts settings
	public bool LockCameraControl; // if true then internal camera controls are not functional and camera doesn't react on scripts, but you still make work camera manipulation functions (like shaking)
	/// <summary>
	/// Static instance that SetShakePower adds to; nothing shown here assigns it, so it must refer
	/// to a live camera before any SetShakePower call.
	/// </summary>
	public static H_camera CurCamera;
	public bool Smooth_Camera_Paning = true;
	public bool Smooth_Camera_Rotation = true;
	public bool InHand_Mode;


// Paning OPTIONS
	public bool Pan_2D;
	public Transform Pan_As_Align_To_Object = null;
	public bool Pan_By_LMB_or_Finger = true;
	public bool Pan_By_RMB_or_TwoFingers;
	public bool Pan_By_Gamepad_Arrows;
	public bool Pan_By_Gamepad_LStick;
	public bool Pan_By_Gamepad_RStick;
	public bool Pan_By_Keyboard;
	public KeyCode Pan_key_Up = KeyCode.S;
	public KeyCode Pan_key_Down = KeyCode.W;
	public KeyCode Pan_key_Left = KeyCode.D;
	public KeyCode Pan_key_Right = KeyCode.A;
	
	/// <summary>
	/// When set, PaningX/Y/Z are clamped every frame to the x (min) and y (max) of the matching
	/// vector, after all pan input is applied and before smoothing.
	/// </summary>
	public bool Pan_Limit;
	public Vector2 Pan_Limit_X_min_max;
	public Vector2 Pan_Limit_Y_min_max;
	public Vector2 Pan_Limit_Z_min_max;

// Rotations OPTIONS
	public Transform Rot_As_Fallow_object = null;
	/// <summary>
	/// Pitch limit: Rot_X is kept within Rot_Limit_X_value degrees either side of
	/// Rot_Limit_X_direction; the Z pair does the same for yaw.
	/// </summary>
	public bool Rot_Limited_X;
	public float Rot_Limit_X_direction;
	public float Rot_Limit_X_value;
	public bool Rot_Limited_Z;
	public float Rot_Limit_Z_direction;
	public float Rot_Limit_Z_value;
	
	public bool Rot_By_MouseMove;
	public bool Rot_By_MouseMove_lock_cursor;
	public bool Rot_By_LMB_or_Finger = true;
	public bool Rot_By_RMB_or_TwoFingers;
	public bool Rot_By_Gamepad_Arrows;
	public bool Rot_By_Gamepad_LStick;
	public bool Rot_By_Gamepad_RStick;
	public bool Rot_By_Keyboard;
	public KeyCode Rot_key_Up = KeyCode.K;
	public KeyCode Rot_key_Down = KeyCode.O;
	public KeyCode Rot_key_Left = KeyCode.L;
	public KeyCode Rot_key_Right = KeyCode.I;



// Zooming OPTIONS
	public bool Zoom_By_Keyboard;
	public bool Zoom_By_Doubletap_or_Click;
	public KeyCode ZoomIn_key = KeyCode.PageDown;
	public KeyCode ZoomOut_key = KeyCode.PageUp;
	public bool Zoom_Gamepad_Arrows;
	public bool Zoom_Gamepad_Left_Stick;
	public bool Zoom_Gamepad_Right_Stick;


	//======================= private and read only vars
	float Zoom_targ;
	float PaningX_targ;
	float PaningY_targ;
	float PaningZ_targ;

	// internal parameters
	float CalcValue;        // calculoidio para scripted_move (displacements +/-)
	float TARGposOfsX;      // target displacement point for scripted_move
	float TARGposOfsY;
	float TARGposOfsZ;
	float posOfsX;          // position offset for scripted_move
	float posOfsY;
	float posOfsZ;
	// shaking internal parameters
	float CamShk;           // camera shaking target power - how strong shaking is
	float CamShkCnt;        // counter for camera shaking  - shakes influence camera for *CamShkCnt* space of time
	float randYkeep;        // target offsets for camera shaking
	float randXkeep;
	float randZkeep;
	float YrotOfs;          // rotation offsets for camera shaking
	float XrotOfs;
	float ZrotOfs;
	// rotation variables
	float Targ_Rot_X;
	float Targ_Rot_Z;

	//======================= PUBLICK vars

	public float RegularCameraShakingPower; // external current camera shake power 
	// pan variables
	public int SmoothPowerPanMin0;
	public float PaningX;
	public float PaningY;
	public float PaningZ;

	// ROTATION VARS
	public int SmoothPowerRotMin0;
	public float Rot_X;
	public float Rot_Z;
	public float Rot_Y; // there are no input options for rotation Y

	// in-hand mode
	public float InHand_Amplituda;	// displacement amplitude (+/-)
	//
	// PANING SPEED
	public float Pan_Speed;
	public bool Pan_As_Align_Active;

	// rotation
	public float Rot_Speed;
	public bool Rot_As_Fallow_Active;
	public float Zoom;
	public float Zoom_min;
	public float Zoom_speed;
	public float Zoom_max;
	// Camera Shaking Variables
	public float MaximalShakingAccumulation;    // shaking timer limit
	public float ShakingFalloffSpeed;           // how fast shakes falloff happens relative to each moment
	public float ShakingAmplitude;              // shaking amplitude where 0 is 0, and 1 is a lot displacement
	public float ShakingFrequencyMin;           // shaking counting time period
	public float ShakingFrequencyMax;





	void Update()
	{
		// process in-hand mode
		if (InHand_Mode) {
			// Sway countdown: when it drops below zero, a new random target within
			// ±InHand_Amplituda is picked per axis and the timer restarts at 0.2 to 1 seconds.
			CalcValue -= Time.deltaTime;
			if (CalcValue < 0) {
				CalcValue = Random.Range(0.2f, 1f);
				TARGposOfsX = Random.Range(-InHand_Amplituda,InHand_Amplituda);
				TARGposOfsY = Random.Range(-InHand_Amplituda,InHand_Amplituda);
				TARGposOfsZ = Random.Range(-InHand_Amplituda,InHand_Amplituda);
			}
			// The offsets are saved before Flow so that only this frame's difference (old minus
			// new) is added to localPosition, rather than the whole offset.
			float ofs_X_before = posOfsX;
			float ofs_Y_before = posOfsY;
			float ofs_Z_before = posOfsZ;
			H_math.Flow(ref posOfsX, TARGposOfsX, 15, 8);
			H_math.Flow(ref posOfsY, TARGposOfsY, 10, 8);
			H_math.Flow(ref posOfsZ, TARGposOfsZ, 20, 15);
			ofs_X_before -= posOfsX;
			ofs_Y_before -= posOfsY;
			ofs_Z_before -= posOfsZ;
			transform.localPosition += new Vector3(ofs_X_before, ofs_Y_before, ofs_Z_before);
		}


		// start shaking shakend camera
		
		float XrotOf_old =XrotOfs;
		float YrotOf_old =YrotOfs;
		float ZrotOf_old =ZrotOfs;
		// Effective shake power is the larger of the accumulated CamShk and the steady
		// RegularCameraShakingPower. For example, CamShk 0 and Regular 2 give shk_p 2.
		float shk_p = CamShk;
		
		if (RegularCameraShakingPower > shk_p) {
			shk_p = RegularCameraShakingPower;
		}
		if (shk_p > 0) {
			// limit max shaking internal accumulation
			if (CamShk > MaximalShakingAccumulation){
				CamShk = MaximalShakingAccumulation;
			}
			// decrease shaking gradually
			if (CamShk > 0) {
				CamShk -= ShakingFalloffSpeed * Time.deltaTime;
				if (CamShk < 0) {
					CamShk = 0;
				}
			}
			
			// Picks a new random rotation rate every ShakingFrequencyMin..Max seconds. With
			// ShakingAmplitude 0.5 and shk_p 2, each rate lies in [-1, 1] degrees per second.
			CamShkCnt -= 1 * Time.deltaTime;
			if (CamShkCnt < 0) {
				CamShkCnt = Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
				randYkeep = Random.Range(-ShakingAmplitude,ShakingAmplitude) *shk_p ;
				randXkeep = Random.Range(-ShakingAmplitude,ShakingAmplitude) *shk_p ;
				randZkeep = Random.Range(-ShakingAmplitude,ShakingAmplitude) *shk_p ;
			}

			XrotOfs += randXkeep *Time.deltaTime;
			YrotOfs += randYkeep *Time.deltaTime;
			ZrotOfs += randZkeep *Time.deltaTime;
		}
		
		// These Flow calls run whether or not shaking is active, so the rotation offsets keep
		// settling with target 0 after the shake ends.
		H_math.Flow(ref XrotOfs, 0, 2, 7);
		H_math.Flow(ref YrotOfs, 0, 0, 3);
		H_math.Flow(ref ZrotOfs, 0, 5, 0);
		
		// As with the sway, only this frame's change in each offset (old minus new) is applied to
		// position (scaled by 12, with X and Y crossed) and to the euler rotation.
		XrotOf_old -= XrotOfs;
		YrotOf_old -= YrotOfs;
		ZrotOf_old -= ZrotOfs;
		
		transform.localPosition += new Vector3(YrotOf_old*12, XrotOf_old*12, ZrotOf_old*12);
		Vector3 Camrot = transform.localRotation.eulerAngles;
		transform.localRotation = Quaternion.Euler(Camrot.x+XrotOf_old, Camrot.y+YrotOf_old, Camrot.z+ZrotOf_old);

		//==== end shaking camera



		// camera manualy control activated
		if (!LockCameraControl)
		{
            
			//// PAN HIMSELF
			// when auto-aligned to other object that controls position
			float COS = - H_math.GRADsin(Rot_Z);
            float SIN = - H_math.GRADcos(Rot_Z);
			// Alignment overwrites the pan targets with the object's world position, but the input
			// below still adds to them in the same frame.
			if (Pan_As_Align_To_Object != null && Pan_As_Align_Active)
			{
				PaningX = Pan_As_Align_To_Object.position.x;
				PaningY = Pan_As_Align_To_Object.position.y;
				PaningZ = Pan_As_Align_To_Object.position.z;
			}
            if (Pan_By_LMB_or_Finger)
			{
				// This branch runs only while Moving[1] is set and Moving[0] is not; the
				// RMB/two-finger branch below runs whenever Moving[0] is set.
				if (H_input.Moving[1] && !H_input.Moving[0])
				{
                    if (Pan_2D)
					{
						PaningX -= (H_input.Frame_delta[0].x * Pan_Speed);
						PaningY -= (H_input.Frame_delta[0].y * Pan_Speed);
					}
					else
					{
						PaningX += (H_input.Frame_delta[1].y * Pan_Speed *COS)    + (H_input.Frame_delta[0].x * Pan_Speed *SIN);
						PaningZ -= (H_input.Frame_delta[1].x * Pan_Speed *COS)    - (H_input.Frame_delta[0].y * Pan_Speed *SIN);
					}
				}
			}
            if (Pan_By_RMB_or_TwoFingers)
			{
				if (H_input.Moving[0]) // if can move//can be manipulated
				{
					if (Pan_2D)
					{
						PaningX -= (H_input.Frame_delta[1].x * Pan_Speed);
						PaningY -= (H_input.Frame_delta[1].y * Pan_Speed);
					}
					else
					{
						PaningX += (H_input.Frame_delta[0].y * Pan_Speed *COS)   +  (H_input.Frame_delta[1].x * Pan_Speed *SIN);
						PaningZ -= (H_input.Frame_delta[0].x * Pan_Speed *COS)   -  (H_input.Frame_delta[1].y * Pan_Speed *SIN);
					}
				}
			}
			if (Pan_By_Keyboard)
			{
				float MuX = 0;
				float MuY = 0;
				
				// Later checks override earlier ones, so holding Up and Down together leaves MuY
				// at -1.
				if (Input.GetKey (Pan_key_Up))    {MuY = 1;}
				if (Input.GetKey (Pan_key_Down))  {MuY = -1;}
                if (Input.GetKey (Pan_key_Left))  {MuX = 1;}
                if (Input.GetKey (Pan_key_Right)) {MuX = -1;}
				// Diagonal input is scaled by 0.7 so that it is not faster than a straight move:
				// (1, 1) becomes (0.7, 0.7), a length of about 0.99.
				if (MuX != 0 && MuY != 0)
				{
					MuY *= 0.7f;
					MuX *= 0.7f;
				}
                if (Pan_2D)
				{
                    PaningX += MuX * Pan_Speed;
                    PaningY += MuY * Pan_Speed;
				}
				else
				{
					PaningX -= MuY * Pan_Speed *COS  + MuX * Pan_Speed *SIN;
					PaningZ += MuX * Pan_Speed *COS  - MuY * Pan_Speed *SIN;
				}
			}
			// gamepad control
			float MuX2 = 0;
			float MuY2 = 0;
			if (Pan_By_Gamepad_LStick)
			{
				MuX2 = H_Gamepad.Input_LStick_X * 1f;
				MuY2 = -H_Gamepad.Input_LStick_Y * 1f;
			}
			// The right stick is read only if the left stick is off or gave exactly zero on both
			// axes. Arrows, if pressed, then overwrite either stick.
			if (Pan_By_Gamepad_RStick && MuX2 == 0 && MuY2 == 0)
			{
				MuX2 = H_Gamepad.Input_RStick_X * 1f;
				MuY2 = -H_Gamepad.Input_RStick_Y * 1f;
			}
			if (Pan_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) {MuY2 = 1f;}
				if (H_Gamepad.L_Down_KeyDowned) {MuY2 = -1f;}
				if (H_Gamepad.L_Left_KeyDowned) {MuX2 = 1f;}
				if (H_Gamepad.L_Right_KeyDowned) {MuX2 = -1f;}
				if (MuX2 != 0 && MuY2 != 0)
				{
					MuY2 *= 0.7f;
					MuX2 *= 0.7f;
				}
			}
			if (Pan_2D)
			{
				PaningX += MuX2 * Pan_Speed;
				PaningY += MuY2 * Pan_Speed;
			}
			else
			{
				PaningX -= MuY2 * Pan_Speed *COS  + MuX2 * Pan_Speed *SIN; // W  &&  S
				PaningZ += MuX2 * Pan_Speed *COS  - MuY2 * Pan_Speed *SIN; // A  &&  D
			}
		}
        // Clamping sits outside the lock check, so limits also bind positions set by other code.
        if (Pan_Limit)
		{
			H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
			H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
			H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
		}
		if (Smooth_Camera_Paning)
		{
			// Each axis is flowed twice per frame toward its raw target. When smoothing is off,
			// the targets are copied directly.
			H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
			H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
			H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
			H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0+0);
			H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
			H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
		}
		else
		{
			PaningX_targ = PaningX;
			PaningY_targ = PaningY;
			PaningZ_targ = PaningZ;
		}
		// If the parent is a root object, its world position is set; otherwise its local position
		// relative to the grandparent is set. A parent is required in both cases.
		if (transform.parent.parent == null)
		{
			Vector3 new_Pos = transform.parent.position;
			new_Pos.x = PaningX_targ;
			new_Pos.y = PaningY_targ;
			new_Pos.z = PaningZ_targ;
			transform.parent.position = new_Pos;
		}
		else
		{
			Vector3 new_Pos = transform.parent.localPosition;
			new_Pos.x = PaningX_targ;
			new_Pos.y = PaningY_targ;
			new_Pos.z = PaningZ_targ;
			transform.parent.localPosition = new_Pos;
		}
        //--------------------- end pan-------------------------------

        //===== process aligning to target object

        if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
		{
			// Aims from the parent's position to the object: euler x becomes the pitch Rot_X, and
			// euler y becomes Rot_Z, which this class uses as yaw.
			Quaternion lookDir = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);
			this.Rot_X = lookDir.eulerAngles.x;
			this.Rot_Z = lookDir.eulerAngles.y;
		}
		
		//// ROTATE HIMSELF
		if (!LockCameraControl)
		{
            if (Rot_By_MouseMove)
			{
				if (Rot_By_MouseMove_lock_cursor && Cursor.lockState != CursorLockMode.Locked)
				{
					Cursor.lockState = CursorLockMode.Locked;
				}
				
				// Raw mouse axis is scaled by H_input.DivMultiplayer and 150 before Rot_Speed is
				// applied.
				float eyesX = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 150; 
				float eyesY = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 150;
				if (H_input.Invert_Y_axis)
				{
					Rot_X += eyesY * Rot_Speed;
				}
				else
				{
					Rot_X -= eyesY * Rot_Speed;
				}
				if (H_input.Invert_X_axis)
				{
					Rot_Z -= eyesX * Rot_Speed;
				}
				else
				{
					Rot_Z += eyesX * Rot_Speed;
				}
			}
			if (Rot_By_LMB_or_Finger && H_input.Moving[1] && !H_input.Moving[0])
			{
				if (H_input.Invert_Y_axis)
				{
					Rot_X += (H_input.Frame_delta[1].y * Rot_Speed);
				}
				else
				{
					Rot_X -= (H_input.Frame_delta[1].y * Rot_Speed);
				}
                if (H_input.Invert_X_axis)
				{
					Rot_Z -= (H_input.Frame_delta[1].x * Rot_Speed);
				}
				else
				{
					Rot_Z += (H_input.Frame_delta[1].x * Rot_Speed);
				}
            }
			if (Rot_By_RMB_or_TwoFingers)
			{
				if (H_input.Moving[0])
				{
					if (H_input.Invert_Y_axis)
					{
						Rot_X += (H_input.Frame_delta[0].y * Rot_Speed);
					}
					else
					{
						Rot_X -= (H_input.Frame_delta[0].y * Rot_Speed);
					}
					if (H_input.Invert_X_axis)
					{
						Rot_Z -= (H_input.Frame_delta[0].x * Rot_Speed);
					}
					else
					{
						Rot_Z += (H_input.Frame_delta[0].x * Rot_Speed);
					}
				}
			}
			float Rot_X_mov = 0;
			float Rot_Z_mov = 0;
            if (Rot_By_Keyboard)
			{
				if (Input.GetKey (Rot_key_Up))    {Rot_Z_mov = 1;}
				if (Input.GetKey (Rot_key_Down))  {Rot_Z_mov = -1;}
				if (Input.GetKey (Rot_key_Left))  {Rot_X_mov = 1;}
				if (Input.GetKey (Rot_key_Right)) {Rot_X_mov = -1;}
				
                // Diagonal key rotation scales the two axes unevenly: 0.7 for Rot_Z_mov and 0.9
                // for Rot_X_mov.
                if (Rot_X_mov != 0 && Rot_Z_mov != 0)
				{
					Rot_Z_mov *= 0.7f;
					Rot_X_mov *= 0.9f;
				}
			}
            // Left stick replaces any keyboard value. The right stick is used only when the result
            // is still zero on both axes, and arrows overwrite last.
            if (Rot_By_Gamepad_LStick)
            {
                Rot_X_mov = -H_Gamepad.Input_LStick_X * 1f;
                Rot_Z_mov = H_Gamepad.Input_LStick_Y * 1f;
            }
			if (Rot_By_Gamepad_RStick && Rot_X_mov == 0 && Rot_Z_mov == 0)
			{
				Rot_X_mov = -H_Gamepad.Input_RStick_X * 1f;
				Rot_Z_mov = H_Gamepad.Input_RStick_Y * 1f;
			}
			if (Rot_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned)
				{
					Rot_Z_mov = 0.7f;
				}
				if (H_Gamepad.L_Down_KeyDowned)
				{
					Rot_Z_mov = -0.7f;
				}
				if (H_Gamepad.L_Left_KeyDowned)
				{
					Rot_X_mov = 0.7f;
				}
				if (H_Gamepad.L_Right_KeyDowned)
				{
					Rot_X_mov = -0.7f;
				}
				if (Rot_X_mov != 0 && Rot_Z_mov != 0)
				{
					Rot_Z_mov *= 0.8f;
					Rot_X_mov *= 0.7f;
				}
			}
			
			if (H_input.Invert_Y_axis)
			{
				Rot_X += Rot_Z_mov * Rot_Speed;
			}
			else
			{
				Rot_X -= Rot_Z_mov * Rot_Speed;
			}
			if (H_input.Invert_X_axis)
			{
				Rot_Z -= Rot_X_mov * Rot_Speed;
			}
			else
			{
				Rot_Z += Rot_X_mov * Rot_Speed;
			}
		}
		
		if (Rot_Limited_X)
		{
			float ofs = Rot_Limit_X_direction;
			// Brings the centre into [0, 360) and unwraps Rot_X next to it. For example, direction
			// -30 gives ofs 330; Rot_X 350 becomes -10, then 330 - (-10) = 340 > 180 brings it
			// back to 350, and it is clamped to 330 ± Rot_Limit_X_value.
			while (ofs < 0)
				ofs += 360;
			
			while (Rot_X > 180)
				Rot_X -= 360;
			while (ofs - Rot_X > 180)
				Rot_X += 360;
			
			H_math.Limit(ref Rot_X, ofs - Rot_Limit_X_value, ofs + Rot_Limit_X_value);
			
			// The smoothed pitch is clamped too, so smoothing cannot carry the view outside the
			// limit.
			H_math.Limit(ref Targ_Rot_X, ofs - Rot_Limit_X_value, ofs + Rot_Limit_X_value);
		}
		if (Rot_Limited_Z)
		{
			float ofs = Rot_Limit_Z_direction;
			while (ofs < 0)
				ofs += 360;
			
			// Rot_Z is unwrapped so that it is no more than 360 and no more than 270 below the
			// centre. For example, 400 becomes 40.
			while (Rot_Z > 360)
				Rot_Z -= 360;
			while (ofs - Rot_Z > 270)
				Rot_Z += 360;
			
			H_math.Limit(ref Rot_Z, ofs - Rot_Limit_Z_value, ofs + Rot_Limit_Z_value);
			
			H_math.Limit(ref Targ_Rot_Z, ofs - Rot_Limit_Z_value, ofs + Rot_Limit_Z_value);
		}
		else
		{
			// Without a yaw limit, Rot_Z wraps by one step per frame: 370 becomes 10 and -5
			// becomes 355.
			if (Rot_Z > 360) {
                Rot_Z -= 360f;
			}
			else if (Rot_Z < 0) {
                Rot_Z += 360f;
			}
		}
		
		// FlowA smooths the wrapped, unlimited yaw and Flow the limited one. Each pair runs twice
		// per frame, as panning does.
		if (Smooth_Camera_Rotation)
		{
			if (Rot_Limited_Z)
			{
				H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0+1);
			}
			else
			{
				H_math.FlowA(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0+1);
			}
			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0+1);
			
			if (Rot_Limited_Z)
			{
				H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0+1);
			}
			else
			{
				H_math.FlowA(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0+1);
			}
			
			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0+1);
		}
		else
		{
			Targ_Rot_Z = Rot_Z;
			Targ_Rot_X = Rot_X;
		}
		
		// Rot_Z feeds the Y (yaw) euler angle and Rot_Y the Z angle.
		if (transform.parent.parent == null)
		{
			transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z,Rot_Y);
		}
		else
		{
			transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z,Rot_Y);
		}
		
		//======================= Zooming
		if (!LockCameraControl)
		{
            if (Zoom_By_Keyboard)
			{
				if (H_input.Invert_Zoom)
				{
					if (Input.GetKey (ZoomIn_key))  {Zoom += 0.1f * Zoom_speed;}
					if (Input.GetKey (ZoomOut_key)) {Zoom -= 5 * Zoom_speed;}
				}
				else
				{
					if (Input.GetKey (ZoomIn_key))  {Zoom -= 2 * Zoom_speed;}
					if (Input.GetKey (ZoomOut_key)) {Zoom += 3 * Zoom_speed;}
				}
            }
			
			//------ gamepad arrows control
			if (Zoom_Gamepad_Arrows)
			{
				if (H_input.Invert_Zoom)
				{
					if (H_Gamepad.L_Up_KeyDowned) {Zoom += 5 * Zoom_speed;}
					if (H_Gamepad.L_Down_KeyDowned) {Zoom -= 0.25f * Zoom_speed;}
				}
				else
				{
					if (H_Gamepad.L_Up_KeyDowned) {Zoom -= 5 * Zoom_speed;}
					if (H_Gamepad.L_Down_KeyDowned) {Zoom += 2.5f * Zoom_speed;}
				}
			}
			if (Zoom_Gamepad_Left_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					Zoom -= H_Gamepad.Input_LStick_Y * 1.5f * Zoom_speed;
				}
				else
				{
					Zoom += H_Gamepad.Input_LStick_Y * 4f * Zoom_speed;
				}
			}
			if (Zoom_Gamepad_Right_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					Zoom -= H_Gamepad.Input_RStick_Y * 3f * Zoom_speed;
				}
				else
				{
					Zoom += H_Gamepad.Input_RStick_Y * 7f * Zoom_speed;
				}
			}
			
			//-------------- double click active
            if (Zoom_By_Doubletap_or_Click)
			{
				if (H_input.DoubleClickTap)
				{
					// Double click/tap jumps to the farther zoom end. For example, Zoom 3, min 1,
					// max 10 gives distances 7 and 2, so Zoom becomes 10.
					float max = Mathf.Abs(Zoom - Zoom_max);
					float min = Mathf.Abs(Zoom - Zoom_min);
					if (max > min)
					{
						Zoom = Zoom_max;
					}
					else
					{
						Zoom = Zoom_min;
					}
				}
            }


		}// end local player control checker
		// Applied outside the lock check, so any Zoom set externally is also kept within
		// Zoom_min..Zoom_max.
		H_math.Limit(ref Zoom, Zoom_min, Zoom_max);
		
		// smooth zoom
		H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
		
		H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0+1);
		
		// Local z is rebuilt each frame from the smoothed zoom plus the sway's posOfsZ, replacing
		// any z change made earlier in this Update.
		Vector3 Boba = transform.localPosition;
		Boba.z = -Zoom_targ + posOfsZ;
		transform.localPosition = Boba;
		// end zoom
	}//eof update

	/// <summary>
	/// Adds to the current camera's accumulated shake. Repeated calls stack, up to
	/// MaximalShakingAccumulation, which Update enforces on its next shaking pass.
	/// </summary>
	public static void SetShakePower(float powerDefault30)//vybryavanie kamery
	{
		CurCamera.CamShk += powerDefault30;
	}
}
