/*
 * Drives a two-level camera rig every frame: this component sits on the camera, its parent is a
 * pivot that is moved to the panning position and turned by pitch Rot_X and yaw Rot_Z, and the
 * camera's own local z sets the zoom distance. Mouse and touch input comes through H_input, keys
 * through Input, and pads through H_Gamepad; each of these changes raw values (PaningX/Y/Z, Rot_X,
 * Rot_Z, Zoom). Those raw values are limited and then eased or copied into the smoothed values
 * that are applied. Hand-held sway and shake change the camera's local transform by the change in
 * their offsets since the last frame, not by the whole offset. Update reads
 * transform.parent.parent, so the camera must always have a parent.
 */
using UnityEngine;

public class H_camera : MonoBehaviour
{
	//
	// CONTROL
	//
	public bool LockCameraControl = false;


	//
	// SMOOTH
	//
	public bool Smooth_Camera_Paning = true;
	/// <summary>
	/// When true, LockCameraControl skips only the input blocks; follow, limits, smoothing and
	/// placement still run each frame.
	/// </summary>
	public bool Smooth_Camera_Rotation = true;


	//
	// INHAND
	//
	public bool InHand_Mode = false;
	/// <summary>
	/// Half-width of the random sway box: each target offset is drawn from [-InHand_Amplituda,
	/// InHand_Amplituda] on every axis.
	/// </summary>
	public float InHand_Amplituda = 0.05f;


	//
	// PAN
	//
	public bool Pan_2D = false;
	/// <summary>
	/// The pivot copies this object's world position each frame, but only while Pan_As_Align_Active
	/// is also true.
	/// </summary>
	public Transform Pan_As_Align_To_Object = null;
	public bool Pan_By_LMB_or_Finger = false;
	public bool Pan_By_RMB_or_TwoFingers = false;
	public bool Pan_By_Gamepad_Arrows = false;
	public bool Pan_By_Gamepad_LStick = false;
	public bool Pan_By_Gamepad_RStick = false;
	public bool Pan_By_Keyboard = false;
	public KeyCode Pan_key_Up = KeyCode.W;
	public KeyCode Pan_key_Down = KeyCode.S;
	public KeyCode Pan_key_Left = KeyCode.A;
	public KeyCode Pan_key_Right = KeyCode.D;

	/// <summary>
	/// Multiplies pointer deltas, keys and sticks each frame with no deltaTime, so pan speed
	/// depends on frame rate.
	/// </summary>
	public float Pan_Speed = 4.0F;

	public bool Pan_Limit = false;
	public Vector2 Pan_Limit_X_min_max = new Vector2(-400, 400);
	public Vector2 Pan_Limit_Y_min_max = new Vector2(-25, 25);
	public Vector2 Pan_Limit_Z_min_max = new Vector2(-400, 400);
	/// <summary>
	/// Pan limits are [min, max] pairs stored in x and y, and they are applied even when control is
	/// locked.
	/// </summary>
	public bool Pan_As_Align_Active = false;



	//
	// ROT
	//
	public Transform Rot_As_Fallow_object = null;
	public bool Rot_Limited_X = false;
	/// <summary>
	/// Centre of the allowed pitch range; Rot_X is kept within direction ± Rot_Limit_X_value, so
	/// the defaults give [10, 170].
	/// </summary>
	public float Rot_Limit_X_direction = 90;
	public float Rot_Limit_X_value = 80;
	public bool Rot_Limited_Z = false;
	public float Rot_Limit_Z_direction = 0;
	public float Rot_Limit_Z_value = 70;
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

	public float Rot_Speed = 1.25F;
	public bool Rot_As_Fallow_Active = false;




	//
	// ZOOM
	//
	public bool Zoom_By_Keyboard = false;
	public bool Zoom_By_Doubletap_or_Click = false;
	public KeyCode ZoomIn_key = KeyCode.Home;
	public KeyCode ZoomOut_key = KeyCode.End;
	public bool Zoom_Gamepad_Arrows = false;
	public bool Zoom_Gamepad_Left_Stick = false;
	public bool Zoom_Gamepad_Right_Stick = false;

	/// <summary>
	/// Raw zoom distance set by input; it is clamped to [Zoom_min, Zoom_max] each frame, so its
	/// starting value of 0 becomes 3 with the defaults.
	/// </summary>
	public float Zoom;
	public float Zoom_speed = 5;
	public float Zoom_min = 3;
	public float Zoom_max = 50;




	//
	// SHAKING
	//

	// #0 - it will be applied to all categories of camera shaking.
	// #1 - This value determine that maximum tremor can be accumulated in HS_Camera. 
	// "Accumulated" value will be determined from the calculation of the force of the strongest and 
	// the strongest tremor will be the maximum. If strengthened tremor 
	//will continue to come in, "accumulated" otryasennayasig correspond to "MaximalShakingAccumulation".
	public float MaximalShakingAccumulation = 0.9f;
	// #2 - This is the velocity indicator of the"accumulated"shake falloff. That is, if the tremor 
	//was strong, but now it is weakening, the speed of the weakening can be adjusted here.
	public float ShakingFalloffSpeed = 0.0001f;
	// #3 - This is the amplitude of trembling. The ratio of the horizontal legs of the "vortex"
	public float ShakingAmplitude = 1;
	// #4 .. #5 - minimum and maximum frequency of trembling.
	public float ShakingFrequencyMin = 0.08f, ShakingFrequencyMax = 0.85f;

	/// <summary>
	/// Steady shake level; the shake block uses the larger of this and CamShk, and runs only when
	/// that value is above 1.
	/// </summary>
	public float RegularCameraShakingPower = 0.0f;
	float CamShk = 0f; // Calculated force of Camera Shaking. Calculated based on all shakings.
	/// <summary>
	/// Counts down at 0.1 per second; when it falls below 0.1 it is reset and new random shake
	/// rates are drawn.
	/// </summary>
	float CamShkCnt = 0.01f; // The current frequency of trembling. The lower it is, the frequency more
	float randYkeep = 0f; // Amplitude of the current shaking at the Y axis.
	float randXkeep = 0f; // Similarly, but at the axis at X.
	float randZkeep = 0f; // Similarly, but at the axis at Z.

	//
	// SYSTEM
	//
	public float PaningX;
	public float PaningY;
	public float PaningZ;
	float Zoom_targ;
	float PaningX_targ;
	float PaningY_targ;
	float PaningZ_targ;
	float CalcValue = 0f;
	float TARGposOfsX = 0f;
	float TARGposOfsY = 0f;
	float TARGposOfsZ = 0f;
	float posOfsX = 0f;
	float posOfsY = 0f;
	float posOfsZ = 0f;
	float YrotOfs = 0f;
	float XrotOfs = 0f;
	float ZrotOfs = 0f;
	/// <summary>
	/// Step settings passed to H_math.Flow for pan and zoom easing, with the rotation value used
	/// the same way for pitch and yaw.
	/// </summary>
	public int SmoothPowerPanMin0 = 2;
	public int SmoothPowerRotMin0 = 1;
	public float Rot_X;
	public float Rot_Z;
	/// <summary>
	/// Roll of the pivot; no input changes it here and it is applied without smoothing.
	/// </summary>
	public float Rot_Y;
	float Targ_Rot_X;
	float Targ_Rot_Z;

	//
	// UPDATE
	//
	void Update()
	{
		// InHand
		if (InHand_Mode)
		{
			// CalcValue is a countdown in seconds until the next sway target is picked.
			CalcValue = CalcValue - Time.deltaTime;
			if (CalcValue < 0.0125f)
			{
				// Each new target is held for about 10 to 29 seconds before the next one is drawn.
				CalcValue = Random.Range(9.8f, 29.17f);
				TARGposOfsX = Random.Range(-InHand_Amplituda, InHand_Amplituda);
				TARGposOfsY = Random.Range(-InHand_Amplituda, InHand_Amplituda);
				TARGposOfsZ = Random.Range(-InHand_Amplituda, InHand_Amplituda);
			}
			// Saves the offsets from before easing so that only this frame's change moves the
			// camera and the offsets are not added again on every frame.
			float posOfsX0 = posOfsX;
			float posOfsY0 = posOfsY;
			float posOfsZ0 = posOfsZ;
			H_math.Flow(ref posOfsX, TARGposOfsX, 10, 10);
			H_math.Flow(ref posOfsY, TARGposOfsY, 19, 19);
			H_math.Flow(ref posOfsZ, TARGposOfsZ, 15, 15);
			// Old minus new: the transform gets the negative of the offset's change, so over time
			// it carries minus the offset.
			posOfsX0 = posOfsX0 - posOfsX;
			posOfsY0 = posOfsY0 - posOfsY;
			posOfsZ0 = posOfsZ0 - posOfsZ;
			transform.localPosition = transform.localPosition + new Vector3(posOfsX0, posOfsY0, posOfsZ0);
		}


		//PositionAndRotationShaking
		float XrotOfs0 = XrotOfs;
		float YrotOfs0 = YrotOfs;
		float ZrotOfs0 = ZrotOfs;

		// The stronger of the accumulated shake and the steady shake sets this frame's power.
		float shkPower = CamShk;
		float regularShk = RegularCameraShakingPower;
		if (regularShk > shkPower)
		{
			shkPower = regularShk;
		}
		if (shkPower > 1f)
		{
			if (CamShk > MaximalShakingAccumulation)
			{
				CamShk = MaximalShakingAccumulation;
			}
			if (CamShk > 0.1f)
			{
				// Accumulated shake decays only while it is above 0.1, at ShakingFalloffSpeed per
				// second.
				CamShk = CamShk - ShakingFalloffSpeed * Time.deltaTime;
				if (CamShk < 0.00015f)
				{
					CamShk = 0f;
				}
			}
			CamShkCnt = CamShkCnt - 0.1f * Time.deltaTime;
			if (CamShkCnt < 0.1f)
			{
				CamShkCnt = Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
				// Axis weights are 1 for Y, 0.1 for X and 4 for Z; for example, amplitude 1 and
				// power 2 give Y rates in [-2, 2], X in [-0.2, 0.2] and Z in [-8, 8] per second.
				randYkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * shkPower * 1f;
				randXkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * shkPower * 0.1f;
				randZkeep = Random.Range(-ShakingAmplitude, ShakingAmplitude) * shkPower * 4f;
			}
			// The random rates are added up over time into angle offsets, which the Flow calls
			// below then ease back toward zero every frame, even when no shake is active.
			XrotOfs = XrotOfs + randXkeep * Time.deltaTime;
			YrotOfs = YrotOfs + randYkeep * Time.deltaTime;
			ZrotOfs = ZrotOfs + randZkeep * Time.deltaTime;
		}
		H_math.Flow(ref XrotOfs, 0f, 7, 7);
		H_math.Flow(ref YrotOfs, 0f, 7, 7);
		H_math.Flow(ref ZrotOfs, 0f, 7, 7);

		XrotOfs0 = XrotOfs0 - XrotOfs;
		YrotOfs0 = YrotOfs0 - YrotOfs;
		ZrotOfs0 = ZrotOfs0 - ZrotOfs;
		// The same shake change also moves the camera, with the yaw change on local x and the
		// pitch change on local y.
		transform.localPosition = transform.localPosition + new Vector3(YrotOfs0 * 1f, XrotOfs0 * 1f, ZrotOfs0 * 1f);
		Vector3 VVX = transform.localRotation.eulerAngles;
		transform.localRotation = Quaternion.Euler(VVX.x + XrotOfs0, VVX.y + YrotOfs0, VVX.z + ZrotOfs0);


		if (!LockCameraControl)
		{
			// Angles Calculation
			float r1x = -H_math.GRADsin(Rot_Z);
			float r1z = -H_math.GRADcos(Rot_Z);

			// Panning As Fallow
			if ((Pan_As_Align_To_Object != null) && (Pan_As_Align_Active == true))
			{
				// Follow writes the raw pan values before input is added, so manual panning this
				// frame is added on top of the followed position.
				PaningX = Pan_As_Align_To_Object.position.x;
				PaningY = Pan_As_Align_To_Object.position.y;
				PaningZ = Pan_As_Align_To_Object.position.z;
			}

			// Panning by LMB
			if ((Pan_By_LMB_or_Finger) && (H_input.Moving[0]) && (!H_input.Moving[1]))
			{
				if (Pan_2D) { PaningX = PaningX - H_input.Frame_delta[0].x * Pan_Speed; PaningY = PaningY - H_input.Frame_delta[0].y * Pan_Speed; }
				else { PaningX = PaningX + (H_input.Frame_delta[0].y * Pan_Speed * r1x) + (H_input.Frame_delta[0].x * Pan_Speed * r1z); PaningZ = PaningZ - (H_input.Frame_delta[0].x * Pan_Speed * r1x) + (H_input.Frame_delta[0].y * Pan_Speed * r1z); }
			}
			// Panning by RMB
			if ((Pan_By_RMB_or_TwoFingers) && (H_input.Moving[1]))
			{
				if (Pan_2D) { PaningX = PaningX - H_input.Frame_delta[0].x * Pan_Speed; PaningY = PaningY - H_input.Frame_delta[0].y * Pan_Speed; }
				else { PaningX = PaningX + (H_input.Frame_delta[1].y * Pan_Speed * r1x) + H_input.Frame_delta[1].x * Pan_Speed * r1z; PaningZ = PaningZ - (H_input.Frame_delta[1].x * Pan_Speed * r1x) + H_input.Frame_delta[1].y * Pan_Speed * r1z; }
			}
			// Panning by Keyboard
			if (Pan_By_Keyboard)
			{
				float mXX = 0; float mZZ = 0;
				// Later checks win: holding Up and Down together gives Down, and holding Left and
				// Right gives Right.
				if (Input.GetKey(Pan_key_Up)) { mZZ = 1; }
				if (Input.GetKey(Pan_key_Down)) { mZZ = -1; }
				if (Input.GetKey(Pan_key_Left)) { mXX = 1; }
				if (Input.GetKey(Pan_key_Right)) { mXX = -1; }
				// On a diagonal, both axes are scaled by 0.7 (about 1/√2) so the diagonal speed
				// stays close to the straight speed.
				if ((mXX != 0) && (mZZ != 0)) { mZZ = mZZ * 0.7f; mXX = mXX * 0.7f; }
				if (Pan_2D) { PaningX = PaningX + mXX * Pan_Speed; PaningY = PaningY + mZZ * Pan_Speed; }
				else { PaningX = PaningX - (mZZ * Pan_Speed * r1x) - mXX * Pan_Speed * r1z; PaningZ = PaningZ + mXX * Pan_Speed * r1x - mZZ * Pan_Speed * r1z; }
			}
			// Panning by Gamepad
			float mXX1 = 0; float mZZ1 = 0;
			// The right stick is used only when the left stick reads exactly zero on both axes;
			// the arrows then overwrite whichever axes they press.
			if (Pan_By_Gamepad_LStick) { mXX1 = H_Gamepad.Input_LStick_X * 1; mZZ1 = -H_Gamepad.Input_LStick_Y * 1; }
			if ((Pan_By_Gamepad_RStick) && (mXX1 == 0) && (mZZ1 == 0)) { mXX1 = H_Gamepad.Input_RStick_X * 1; mZZ1 = -H_Gamepad.Input_RStick_Y * 1; }
			if (Pan_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) { mZZ1 = 1; }
				if (H_Gamepad.L_Down_KeyDowned) { mZZ1 = -1; }
				if (H_Gamepad.L_Left_KeyDowned) { mXX1 = 1; }
				if (H_Gamepad.L_Right_KeyDowned) { mXX1 = -1; }
				if ((mXX1 != 0) && (mZZ1 != 0)) { mZZ1 = mZZ1 * 0.7f; mXX1 = mXX1 * 0.7f; }
			}
			// Runs every frame; with no gamepad pan option on, both values stay 0 and nothing
			// moves.
			if (Pan_2D) { PaningX = PaningX + mXX1 * Pan_Speed; PaningY = PaningY + mZZ1 * Pan_Speed; }
			else { PaningX = PaningX - (mZZ1 * Pan_Speed * r1x) - (mXX1 * Pan_Speed * r1z); PaningZ = PaningZ + (mXX1 * Pan_Speed * r1x) - (mZZ1 * Pan_Speed * r1z); }
		}

		// Panning Limit
		if (Pan_Limit)
		{
			H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
			H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
			H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
		}

		// Smooth Calculation
		if (Smooth_Camera_Paning)
		{
			// Two Flow passes per axis are made each frame, easing the applied pan values toward
			// the raw ones.
			H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0);
			H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0);
			H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0);
		}
		else
		{
			PaningX_targ = PaningX;
			PaningY_targ = PaningY;
			PaningZ_targ = PaningZ;
		}

		// Moving
		if (transform.parent.parent == null)
		{
			Vector3 VV = transform.parent.position;
			VV.x = PaningX_targ;
			VV.y = PaningY_targ;
			VV.z = PaningZ_targ;
			transform.parent.position = VV;
		}
		else
		{
			Vector3 VV = transform.parent.localPosition;
			VV.x = PaningX_targ;
			VV.y = PaningY_targ;
			VV.z = PaningZ_targ;
			transform.parent.localPosition = VV;
		}

		//////////////////////////////////////////////////
		//////////////////////////////////////////////////
		//////////////////////////////////////////////////




		// Calculate Rotation As Fallow
		if ((Rot_As_Fallow_object != null) && (Rot_As_Fallow_Active == true))
		{
			// Aims from the pivot to the object; eulerAngles gives angles in [0, 360), which the
			// limit and wrap code below then normalise.
			Quaternion TargetrotAlign = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);
			Rot_X = TargetrotAlign.eulerAngles.x;
			Rot_Z = TargetrotAlign.eulerAngles.y;
		}

		// Rotation Control
		if (!LockCameraControl)
		{
			if (Rot_By_MouseMove)
			{
				if ((Rot_By_MouseMove_lock_cursor == true) && (Cursor.lockState != CursorLockMode.None)) { Cursor.lockState = CursorLockMode.Locked; }
				// Mouse axes are scaled by H_input.DivMultiplayer and by 1.66, then by Rot_Speed;
				// the invert flags only flip the sign.
				float mXX = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 1.66f;
				float mZZ = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 1.66f;
				if (H_input.Invert_Y_axis) { Rot_X = Rot_X + mZZ * Rot_Speed; }
				else { Rot_X = Rot_X - mZZ * Rot_Speed; }
				if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - mXX * Rot_Speed; }
				else { Rot_Z = Rot_Z + mXX * Rot_Speed; }
			}
			if ((Rot_By_LMB_or_Finger) && (H_input.Moving[0]) && (!H_input.Moving[1]))
			{
				if (H_input.Invert_Y_axis) { Rot_X = Rot_X + H_input.Frame_delta[0].y * Rot_Speed; }
				else { Rot_X = Rot_X - H_input.Frame_delta[0].y * Rot_Speed; }
				if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - H_input.Frame_delta[0].x * Rot_Speed; }
				else { Rot_Z = Rot_Z + H_input.Frame_delta[0].x * Rot_Speed; }
			}
			if ((Rot_By_RMB_or_TwoFingers) && (H_input.Moving[1]))
			{
				if (H_input.Invert_Y_axis) { Rot_X = Rot_X + H_input.Frame_delta[1].y * Rot_Speed; }
				else { Rot_X = Rot_X - H_input.Frame_delta[1].y * Rot_Speed; }
				if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - H_input.Frame_delta[0].x * Rot_Speed; }
				else { Rot_Z = Rot_Z + H_input.Frame_delta[1].x * Rot_Speed; }
			}
			float mXX1 = 0; float mZZ1 = 0;
			if (Rot_By_Keyboard)
			{
				if (Input.GetKey(Rot_key_Up)) { mZZ1 = 1; }
				if (Input.GetKey(Rot_key_Down)) { mZZ1 = -1; }
				if (Input.GetKey(Rot_key_Left)) { mXX1 = 1; }
				if (Input.GetKey(Rot_key_Right)) { mXX1 = -1; }
				if ((mXX1 != 0) && (mZZ1 != 0)) { mZZ1 = mZZ1 * 0.7f; mXX1 = mXX1 * 0.7f; }
			}
			if (Rot_By_Gamepad_LStick)
			{
				// When the left stick option is on, it replaces any keyboard values even when the
				// stick is centred; the right stick is used only if both values are still zero.
				mXX1 = -H_Gamepad.Input_LStick_X * 2;
				mZZ1 = H_Gamepad.Input_LStick_Y * 1.5f;
			}
			if ((Rot_By_Gamepad_RStick) && (mXX1 == 0) && (mZZ1 == 0)) { mXX1 = -H_Gamepad.Input_RStick_X * 4; mZZ1 = H_Gamepad.Input_RStick_Y * 1; }
			if (Rot_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) { mZZ1 = 1; }
				if (H_Gamepad.L_Down_KeyDowned) { mZZ1 = -1; }
				if (H_Gamepad.L_Left_KeyDowned) { mXX1 = 1; }
				if (H_Gamepad.L_Right_KeyDowned) { mXX1 = -1; }
				if ((mXX1 != 0) && (mZZ1 != 0)) { mZZ1 = mZZ1 * 0.7f; mXX1 = mXX1 * 0.7f; }
			}
			// Keyboard and gamepad rotation are applied together here, once per frame and without
			// deltaTime.
			if (H_input.Invert_Y_axis) { Rot_X = Rot_X + mZZ1 * Rot_Speed; }
			else { Rot_X = Rot_X - mZZ1 * Rot_Speed; }
			if (H_input.Invert_X_axis) { Rot_Z = Rot_Z - mXX1 * Rot_Speed; }
			else { Rot_Z = Rot_Z + mXX1 * Rot_Speed; }
		}

		// Rotation Limit
		if (Rot_Limited_X)
		{
			float XX = Rot_Limit_X_direction;
			// Only raises a centre below -180 and never lowers one above 180, so centres from -180
			// up to any positive value are taken as they are.
			while (XX < -180f) { XX = XX + 360; }
			while (Rot_X > 180d) { Rot_X = Rot_X - 360; }
			// Brings Rot_X into the same 360° range as the centre before clamping; for example,
			// with centre 90, 350 becomes -10 and is then clamped to 10.
			while (XX - Rot_X > 180d) { Rot_X = Rot_X + 360; }
			H_math.Limit(ref Rot_X, XX - Rot_Limit_X_value, XX + Rot_Limit_X_value);
			// The smoothed value is clamped as well, so easing never passes through angles outside
			// the range.
			H_math.Limit(ref Targ_Rot_X, XX - Rot_Limit_X_value, XX + Rot_Limit_X_value);
		}
		if (Rot_Limited_Z)
		{
			float ZZ = Rot_Limit_Z_direction;
			while (ZZ < -180f) { ZZ = ZZ + 360; }
			while (Rot_Z > 180d) { Rot_Z = Rot_Z - 360; }
			while (ZZ - Rot_Z > 180d) { Rot_Z = Rot_Z + 360; }
			H_math.Limit(ref Rot_Z, ZZ - Rot_Limit_Z_value, ZZ + Rot_Limit_Z_value);
			H_math.Limit(ref Targ_Rot_Z, ZZ - Rot_Limit_Z_value, ZZ + Rot_Limit_Z_value);
		}
		else if (Rot_Z > 180f) { Rot_Z = Rot_Z - 360; }
		else if (Rot_Z < -180f) { Rot_Z = Rot_Z + 360; }

		// Smooth Calculation
		if (Smooth_Camera_Rotation)
		{
			// The Flow_limit or Flow_nolimit variant is picked by whether yaw is clamped; with the
			// limit on, yaw stays inside one clamped range.
			if (Rot_Limited_Z)
			{
				H_math.Flow_limit(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
			}
			else
			{
				H_math.Flow_nolimit(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
			}
			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0);
			if (Rot_Limited_Z)
			{
				H_math.Flow_limit(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0);
			}
			else
			{
				H_math.Flow_nolimit(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0);
			}
			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0 + 0, SmoothPowerRotMin0);
		}
		else
		{
			Targ_Rot_Z = Rot_Z;
			Targ_Rot_X = Rot_X;
		}
		// Rotate camera
		if (transform.parent.parent == null)
		{
			// As with position, a root pivot is turned in world space and a nested one in local
			// space; Euler order is pitch, yaw, roll.
			transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}
		else
		{
			transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}

		//////////////////////////////////////////////////
		//////////////////////////////////////////////////
		//////////////////////////////////////////////////



		// Zoom Control
		if (!LockCameraControl)
		{
			if (Zoom_By_Keyboard)
			{
				if (H_input.Invert_Zoom)
				{
					// Invert_Zoom flips the direction and also changes the step sizes; with the
					// defaults, holding ZoomIn without inversion changes Zoom by -7.5 each frame.
					if (Input.GetKey(ZoomIn_key)) { Zoom = Zoom + 1.0f * Zoom_speed; }
					if (Input.GetKey(ZoomOut_key)) { Zoom = Zoom - 2.0f * Zoom_speed; }
				}
				else
				{
					if (Input.GetKey(ZoomIn_key)) { Zoom = Zoom - 1.5f * Zoom_speed; }
					if (Input.GetKey(ZoomOut_key)) { Zoom = Zoom + 0.8f * Zoom_speed; }
				}
			}
			if (Zoom_Gamepad_Arrows)
			{
				if (H_input.Invert_Zoom)
				{
					if (H_Gamepad.L_Up_KeyDowned) { Zoom = Zoom + 0.6f * Zoom_speed; }
					if (H_Gamepad.L_Down_KeyDowned) { Zoom = Zoom - 1.7f * Zoom_speed; }
				}
				else
				{
					if (H_Gamepad.L_Up_KeyDowned) { Zoom = Zoom - 1.1f * Zoom_speed; }
					if (H_Gamepad.L_Down_KeyDowned) { Zoom = Zoom + 0.9f * Zoom_speed; }
				}
			}
			if (Zoom_Gamepad_Left_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					// Stick zoom scales with how far the stick is pushed, so a centred stick adds
					// nothing.
					Zoom = Zoom - H_Gamepad.Input_LStick_Y * 0.9f * Zoom_speed;
				}
				else
				{
					Zoom = Zoom + H_Gamepad.Input_LStick_Y * 1.4f * Zoom_speed;
				}
			}
			if (Zoom_Gamepad_Right_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					Zoom = Zoom - H_Gamepad.Input_RStick_Y * 0.6f * Zoom_speed;
				}
				else
				{
					Zoom = Zoom + H_Gamepad.Input_RStick_Y * 1.3f * Zoom_speed;
				}
			}
			// DOUBLECLICK
			if (Zoom_By_Doubletap_or_Click)
			{
				if (H_input.DoubleClickTap == true)
				{
					// Snaps to the farther limit: with Zoom 10, min 3 and max 50, deziX = 40 >
					// deziN = 7 gives 50; a tie goes to Zoom_min.
					float deziX = Mathf.Abs(Zoom - Zoom_max); float deziN = Mathf.Abs(Zoom - Zoom_min);
					if (deziX > deziN) { Zoom = Zoom_max; }
					else { Zoom = Zoom_min; }
				}
			}
		}
		// Zoom limit
		H_math.Limit(ref Zoom, Zoom_min, Zoom_max);
		// Smooth Calculation
		H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
		H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
		// Zoom camera
		Vector3 VVV = transform.localPosition;
		// Local z is set outright, replacing any z change made earlier this frame by sway and
		// shake; the sway then enters through posOfsZ.
		VVV.z = -Zoom_targ + posOfsZ;
		transform.localPosition = VVV;
	}
}
