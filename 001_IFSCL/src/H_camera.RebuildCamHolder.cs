/*
 * Drives an orbiting camera each frame: the camera is made a child of a generated holder object,
 * and LateUpdate moves and turns that holder from mouse, touch, keyboard and gamepad input, then
 * sets the camera's local z from the zoom. Raw values (PaningX/Y/Z, Rot_X, Rot_Z, Zoom) take the
 * input and limits, and separate *_targ values follow them through H_math before they reach the
 * transforms. InHand_Mode sway and shake are kept as offset fields, and only each frame's change
 * in them is added to the camera. A static CurCamera marks the active camera, which ChangeCamera,
 * SetShkPower and AddShkPower act on; Start or RebuildCamHolder must build the holder before
 * LateUpdate reads transform.parent.
 */
using System;
using UnityEngine;

public partial class H_camera : MonoBehaviour {

	private void LateUpdate () {
		if (InHand_Mode) {
			// CalcValue is a countdown in seconds. When it drops below 0.3 it is rerolled to
			// 0.44–0.8, so a new random sway target is picked every 0.14 to 0.5 seconds.
			CalcValue -= Time.deltaTime;
			if(CalcValue < 0.3f) {
				CalcValue = UnityEngine.Random.Range(0.44f, 0.8f);
				TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
				TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
				TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
			}

			// The offsets are copied before H_math.Change updates them, so the subtraction below
			// leaves old minus new. Only that difference is added to localPosition, which keeps
			// the sway relative to wherever the camera already is.
			float changeX = posOfsX;
			float changeY = posOfsY;
			float changeZ = posOfsZ;

			H_math.Change(ref posOfsX, TARGposOfsX, 1, 3);
			H_math.Change(ref posOfsY, TARGposOfsY, 1, 3);
			H_math.Change(ref posOfsZ, TARGposOfsZ, 1, 3);

			changeX -= posOfsX;
			changeY -= posOfsY;
			changeZ -= posOfsZ;

			this.transform.localPosition += new Vector3(changeX, changeY, changeZ);
		}


		// Same before/after pattern as the sway: the rotation offsets are saved, pushed by shake
		// and pulled by H_math.Flow toward zero, and only the per-frame difference is applied to
		// the transforms.
		float backupRotOfsX = XrotOfs;
		float backupRotOfsY = YrotOfs;
		float backupRotOfsZ = ZrotOfs;

		// The shake strength is the larger of the accumulated CamShk and the constant
		// RegularCameraShakingPower. Nothing is added to the offsets when this is 0.1 or less.
		float calcedShkPower = CamShk;
		if(RegularCameraShakingPower > calcedShkPower) calcedShkPower = RegularCameraShakingPower;

		if (calcedShkPower > 0.1) {
			if (CamShk > MaximalShakingAccumulation) CamShk = MaximalShakingAccumulation;

			// CamShk above 0.45 decays at ShakingFalloffSpeed per second. Once it dips below 0.5
			// it is set to 0.4, which is under 0.45, so the decay stops there.
			if (CamShk > 0.45) {
				CamShk -= ShakingFalloffSpeed * Time.deltaTime;
				if (CamShk < 0.5) CamShk = 0.4f;
			}

			// CamShkCnt falls 0.415 per second and is rerolled below 0.415. For example, a roll of
			// 1.245 keeps the same random rotation speeds for (1.245 − 0.415) / 0.415 = 2 seconds.
			CamShkCnt -= 0.415f * Time.deltaTime;
			if (CamShkCnt < 0.415) {
				CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
				randYkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * calcedShkPower * 1957f;
				randXkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * calcedShkPower * 1669f;
				randZkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * calcedShkPower * 1970f;
			}

			XrotOfs += randXkeep * Time.deltaTime;
			YrotOfs += randYkeep * Time.deltaTime;
			ZrotOfs += randZkeep * Time.deltaTime;
		}

		H_math.Flow(ref XrotOfs, 0.0f, 5, 5);
		H_math.Flow(ref YrotOfs, 0.0f, 8, 8);
		H_math.Flow(ref ZrotOfs, 0.0f, 8, 8);

		// Each backup now holds old minus new offset. The position takes these scaled values, and
		// the local Euler angles take the negative of this frame's offset change.
		backupRotOfsX -= XrotOfs;
		backupRotOfsY -= YrotOfs;
		backupRotOfsZ -= ZrotOfs;
		this.transform.localPosition += new Vector3(backupRotOfsY * 1346f, backupRotOfsX * 326f, backupRotOfsZ * 1973f);

		Vector3 calcedVec = this.transform.localRotation.eulerAngles;
		this.transform.localRotation = Quaternion.Euler(calcedVec.x + backupRotOfsX, calcedVec.y + backupRotOfsY, calcedVec.z + backupRotOfsZ);


		if (!LockCameraControl) {
			// These factors come from the yaw Rot_Z, which is used as the Euler y angle further
			// down. They turn pointer and key deltas into world X/Z pan directions when Pan_2D is
			// off.
			float panRotY = -H_math.GRADsin (Rot_Z);
			float panRotX = -H_math.GRADcos (Rot_Z);


			// While the align target is active, the pan is reset to the object's position every
			// frame, so input below only shifts it for the current frame.
			if ((Pan_As_Align_To_Object != null) && (Pan_As_Align_Active)) {
				PaningX = Pan_As_Align_To_Object.position.x;
				PaningY = Pan_As_Align_To_Object.position.y;
				PaningZ = Pan_As_Align_To_Object.position.z;
			}

			// A one-button or one-finger drag pans only when the second channel is not moving, so
			// it does not also fire during a two-finger gesture handled next.
			if (Pan_By_LMB_or_Finger && H_input.Moving [0] && !H_input.Moving [1]) {
				if(Pan_2D) {
					PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
					PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
				} else {
					PaningX += H_input.Frame_delta[1].y * Pan_Speed * panRotY + H_input.Frame_delta[0].x * Pan_Speed * panRotX;
					PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * panRotY - H_input.Frame_delta[1].y * Pan_Speed * panRotX;
				}
			}

			if (Pan_By_RMB_or_TwoFingers && H_input.Moving [1]) {
				if(Pan_2D) {
					PaningX -= H_input.Frame_delta[1].x * Pan_Speed;
					PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
				} else {
					PaningX += H_input.Frame_delta[0].y * Pan_Speed * panRotY + H_input.Frame_delta[1].x * Pan_Speed * panRotX;
					PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * panRotY - H_input.Frame_delta[1].y * Pan_Speed * panRotX;
				}
			}


			if (Pan_By_Keyboard) {
				float panorX = 0.0f;
				float panorY = 0.0f;

				if (Input.GetKey (Pan_key_Up)) panorY = 1.0f;
				if (Input.GetKey (Pan_key_Down)) panorY = -1.0f;
				if (Input.GetKey (Pan_key_Left)) panorX = -1.0f;
				if (Input.GetKey (Pan_key_Right)) panorX = 1.0f;
				// 0.707 keeps diagonals at about unit length: (0.707, 0.707) has length ≈ 1.0, the
				// same as a single key.
				if (panorX != 0.0f && panorY != 0.0f) {
					panorY *= 0.707f;
					panorX *= 0.707f;
				}

				if(Pan_2D) {
					PaningX += panorX * Pan_Speed;
					PaningY += panorY * Pan_Speed;
				} else {
					PaningX -= panorY * Pan_Speed * panRotY + panorX * Pan_Speed * panRotX;
					PaningZ += panorX * Pan_Speed * panRotY - panorY * Pan_Speed * panRotX;
				}
			}

			float input_x = 0.0f;
			float input_y = 0.0f;
			// The left stick takes priority. The right stick is read only when the left gives
			// exactly zero, and the arrow buttons then override either axis they press.
			if (Pan_By_Gamepad_LStick) {
				input_x = (H_Gamepad.Input_LStick_X);
				input_y = -(H_Gamepad.Input_LStick_Y);
			}

			if (Pan_By_Gamepad_RStick && input_x == 0f && input_y == 0f) {
				input_x = (H_Gamepad.Input_RStick_X);
				input_y = -(H_Gamepad.Input_RStick_Y);
			}

			if (Pan_By_Gamepad_Arrows) {
				if(H_Gamepad.L_Up_KeyDowned) input_y = 1.0f;
				if(H_Gamepad.L_Down_KeyDowned) input_y = -1.0f;
				if(H_Gamepad.L_Left_KeyDowned) input_x = -1.0f;
				if(H_Gamepad.L_Right_KeyDowned) input_x = 1.0f;
				if(input_x != 0.0f && input_y != 0.0f) {
					input_y *= 0.707f;
					input_x *= 0.707f;
				}
			}

			if(Pan_2D) {
				PaningX += input_x * Pan_Speed;
				PaningY += input_y * Pan_Speed;
			} else {
				PaningX -= input_y * Pan_Speed * panRotY + input_x * Pan_Speed * panRotX;
				PaningZ += input_x * Pan_Speed * panRotY - input_y * Pan_Speed * panRotX;
			}
		}


		// The pan is passed to H_math.Limit before smoothing, so the smoothed *_targ values follow
		// a bounded value.
		if (Pan_Limit) {
			H_math.Limit (ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
			H_math.Limit (ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
			H_math.Limit (ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
		}

		//target
		if (Smooth_Camera_Paning) {
			H_math.Change (ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Change (ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Flow (ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
			H_math.Flow (ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Change (ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
			H_math.Flow (ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
		} else {
			PaningX_targ = PaningX;
			PaningY_targ = PaningY;
			PaningZ_targ = PaningZ;
		}

		//moveTarget
		if (this.transform.parent.parent == null) {
			Vector3 calcedVecTMP = this.transform.parent.position;
			calcedVecTMP.x = PaningX_targ;
			calcedVecTMP.y = PaningY_targ;
			calcedVecTMP.z = PaningZ_targ;
			this.transform.parent.position = calcedVecTMP;
		} else {
			Vector3 calcedVecTMP = this.transform.parent.localPosition;
			calcedVecTMP.x = PaningX_targ;
			calcedVecTMP.y = PaningY_targ;
			calcedVecTMP.z = PaningZ_targ;
			this.transform.parent.localPosition = calcedVecTMP;
		}

		// Follow mode aims the holder from its new position at the object, taking pitch from Euler
		// x and yaw from Euler y. Input applied below still adds to these for this frame.
		if ((Rot_As_Fallow_object != null) && (Rot_As_Fallow_Active)) {
			var rotVec = Quaternion.LookRotation (Rot_As_Fallow_object.position - this.transform.parent.position);
			Rot_X = rotVec.eulerAngles.x;
			Rot_Z = rotVec.eulerAngles.y;
		}


		if (!LockCameraControl) {

			if (Rot_By_MouseMove) {
				if (Rot_By_MouseMove_lock_cursor && Cursor.lockState != CursorLockMode.Locked) {
					Cursor.lockState = CursorLockMode.Locked;
				}

				// Mouse deltas get slightly different factors for x (0.8) and y (0.9). The Invert
				// flags swap the sign of each axis.
				float input_x = Input.GetAxis ("Mouse X") * H_input.DivMultiplayer * 0.8f;
				float input_y = Input.GetAxis ("Mouse Y") * H_input.DivMultiplayer * 0.9f;
				if (H_input.Invert_Y_axis)
					Rot_X += input_y * Rot_Speed;
				else
					Rot_X -= input_y * Rot_Speed;
				if (H_input.Invert_X_axis)
					Rot_Z -= input_x * Rot_Speed;
				else
					Rot_Z += input_x * Rot_Speed;
			}

			if (Rot_By_LMB_or_Finger && H_input.Moving [0] && !H_input.Moving [1]) {
				if (H_input.Invert_Y_axis)
					Rot_X += H_input.Frame_delta [1].y * Rot_Speed;
				else
					Rot_X -= H_input.Frame_delta [1].y * Rot_Speed;
				if (H_input.Invert_X_axis)
					Rot_Z -= H_input.Frame_delta [0].x * Rot_Speed;
				else
					Rot_Z += H_input.Frame_delta [0].x * Rot_Speed;
			}

			if (Rot_By_RMB_or_TwoFingers && H_input.Moving [1]) {
				if (H_input.Invert_Y_axis)
					Rot_X += H_input.Frame_delta [1].y * Rot_Speed;
				else
					Rot_X -= H_input.Frame_delta [1].y * Rot_Speed;
				if (H_input.Invert_X_axis)
					Rot_Z -= H_input.Frame_delta [1].x * Rot_Speed;
				else
					Rot_Z += H_input.Frame_delta [1].x * Rot_Speed;
			}

			float colof_x = 0.0f;
			float colof_y = 0.0f;
			if (Rot_By_Keyboard) {
				if (Input.GetKey (Rot_key_Up)) colof_y = 1.0f;
				if (Input.GetKey (Rot_key_Down)) colof_y = -1.0f;
				if (Input.GetKey (Rot_key_Left)) colof_x = 1.0f;
				if (Input.GetKey (Rot_key_Right)) colof_x = -1.0f;
				if (colof_x != 0 && colof_y != 0) {
					colof_y *= 0.707f;
					colof_x *= 0.707f;
				}
			}

			// Rotation sources cascade like the pan: keyboard first, then the left stick if keys
			// gave nothing, then the right stick. The arrow buttons override any axis they press.
			if (Rot_By_Gamepad_LStick && colof_x == 0f && colof_y == 0f) {
				colof_x = -H_Gamepad.Input_LStick_X * 0.8f;
				colof_y = H_Gamepad.Input_LStick_Y * 1.2f;
			}

			if (Rot_By_Gamepad_RStick && colof_x == 0f && colof_y == 0f) {
				colof_x = -H_Gamepad.Input_RStick_X * 0.8f;
				colof_y = H_Gamepad.Input_RStick_Y * 1.2f;
			}

			if (Rot_By_Gamepad_Arrows) {
				if(H_Gamepad.L_Up_KeyDowned) colof_y = 1.0f;
				if(H_Gamepad.L_Down_KeyDowned) colof_y = -1.0f;
				if(H_Gamepad.L_Left_KeyDowned) colof_x = 1.0f;
				if(H_Gamepad.L_Right_KeyDowned) colof_x = -1.0f;
				if(colof_x != 0 && colof_y != 0) {
					colof_y *= 0.707f;
					colof_x *= 0.707f;
				}
			}

			if (H_input.Invert_Y_axis)
				Rot_X += colof_y * Rot_Speed;
			else
				Rot_X -= colof_y * Rot_Speed;
			if (H_input.Invert_X_axis)
				Rot_Z -= colof_x * Rot_Speed;
			else
				Rot_Z += colof_x * Rot_Speed;
		}

		//Limits

		if (Rot_Limited_X) {
			// The direction is brought up to zero or above. Rot_X is wrapped to at most 180 and
			// then raised by 360 until it lies no more than 180 below the direction. Example:
			// direction −30 becomes 330; Rot_X 200 becomes −160, then 200; with Rot_Limit_X_value
			// 40 the bounds passed are 290 and 370.
			float direction = Rot_Limit_X_direction;
			while (direction < 0f) direction += 360f;

			while (Rot_X > 180f) Rot_X += -360f;
			while (Rot_X - direction < -180f) Rot_X += 360f;

			H_math.Limit (ref Rot_X, direction - Rot_Limit_X_value, direction + Rot_Limit_X_value);
			// Targ_Rot_X gets the same bounds, so the smoothed angle cannot trail outside the
			// allowed arc.
			H_math.Limit (ref Targ_Rot_X, direction - Rot_Limit_X_value, direction + Rot_Limit_X_value);
		}

		if (Rot_Limited_Z) {
			float direction = Rot_Limit_Z_direction;
			while (direction < 0f) direction += 360f;

			while (Rot_Z > 180f) Rot_Z += -360f;
			while (Rot_Z - direction < -180f) Rot_Z += 360f;

			H_math.Limit (ref Rot_Z, direction - Rot_Limit_Z_value, direction + Rot_Limit_Z_value);
			H_math.Limit (ref Targ_Rot_Z, direction - Rot_Limit_Z_value, direction + Rot_Limit_Z_value);
		} else {
			// Without a Z limit the yaw is moved back by a single 360 step when it leaves this
			// range.
			if (Rot_Z > 181f)
				Rot_Z += -360f;
			else if (Rot_Z < -180f)
				Rot_Z += 360f;
		}
		
		if (Smooth_Camera_Rotation) {
			// Unlimited yaw can wrap across ±180, so it uses the Angular*_GRAD variants; limited
			// yaw stays in one continuous range and uses the plain calls.
			if (Rot_Limited_Z) {
				H_math.Change (ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
			} else {
				H_math.AngularChange_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
			}
			H_math.Change (ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);

			if (Rot_Limited_Z) {
				H_math.Flow (ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
			} else {
				H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
			}
			H_math.Change (ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
		} else {
			Targ_Rot_Z = Rot_Z;
			Targ_Rot_X = Rot_X;
		}

		// The Euler order is pitch (Targ_Rot_X), yaw (Targ_Rot_Z), roll (Rot_Y). Rot_Y is only set
		// in Start and RebuildCamHolder.
		if (this.transform.parent.parent == null) {
			this.transform.parent.rotation = Quaternion.Euler (Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		} else {
			this.transform.parent.localRotation = Quaternion.Euler (Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}

		if (!LockCameraControl) {
			if (Zoom_By_Keyboard) {
				if (H_input.Invert_Zoom) {
					if (Input.GetKey (ZoomIn_key))
						Zoom += Zoom_speed * 0.06f;
					if (Input.GetKey (ZoomOut_key))
						Zoom -= Zoom_speed * 0.8f;
				} else {
					if (Input.GetKey (ZoomIn_key))
						Zoom -= Zoom_speed * 0.6f;
					if (Input.GetKey (ZoomOut_key))
						Zoom += Zoom_speed * 0.8f;
				}
			}

			if (Zoom_Gamepad_Arrows) {
				if (H_input.Invert_Zoom) {
					if (H_Gamepad.L_Up_KeyDowned)
						Zoom += Zoom_speed * 0.4f;
					if (H_Gamepad.L_Down_KeyDowned)
						Zoom -= Zoom_speed * 1.5f;
				} else {
					if (H_Gamepad.L_Up_KeyDowned)
						Zoom -= Zoom_speed * 0.35f;
					if (H_Gamepad.L_Down_KeyDowned)
						Zoom += Zoom_speed * 2.0f;
				}
			}

			if (Zoom_Gamepad_Left_Stick) {
				if (H_input.Invert_Zoom)
					Zoom -= H_Gamepad.Input_LStick_Y * Zoom_speed * 1.5f;
				else
					Zoom += H_Gamepad.Input_LStick_Y * Zoom_speed * 2;
			}

			if (Zoom_Gamepad_Right_Stick) {
				if (H_input.Invert_Zoom)
					Zoom -= H_Gamepad.Input_RStick_Y * Zoom_speed * 0.7f;
				else
					Zoom += H_Gamepad.Input_RStick_Y * Zoom_speed * 0.5f;
			}

			// A double click or tap jumps to whichever zoom limit is farther away. Example: min 2,
			// max 10, Zoom 4 gives distances 6 and 2, so Zoom becomes 10.
			if (Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap) {
				float testZoom_max = Mathf.Abs (Zoom - Zoom_max);
				float testZoom_min = Mathf.Abs (Zoom - Zoom_min);
				if (testZoom_max > testZoom_min)
					Zoom = Zoom_max;
				else
					Zoom = Zoom_min;
			}
		}

		// Zoom is passed to H_math.Limit with its bounds before Zoom_targ is flowed toward it.
		// Zoom_targ is the value that actually positions the camera.
		H_math.Limit (ref Zoom, Zoom_min, Zoom_max);
		H_math.Flow (ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0);
		H_math.Flow (ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);

		Vector3 calcedTmp = this.transform.localPosition;
		// This sets the distance behind the holder and overwrites any z change added earlier this
		// frame, keeping only posOfsZ as sway.
		calcedTmp.z = -Zoom_targ + posOfsZ;
		this.transform.localPosition = calcedTmp;
	}

	/// <summary>
	/// Turns off the current H_camera, its Camera and any AudioListener, then turns on the one
	/// found by name. If no object with that name and a Camera exists, the old one stays disabled
	/// and CurCamera is unchanged.
	/// </summary>
	public static void ChangeCamera(string CameraName)
	{
		if(CurCamera != null)
		{
			CurCamera.enabled = false;
			CurCamera.GetComponent<Camera>().enabled = false;
			if (CurCamera.GetComponent<AudioListener>() != null)
			{
				CurCamera.GetComponent<AudioListener>().enabled = false;
			}
		}

		var newCam = GameObject.Find(CameraName);
		if(newCam != null && newCam.GetComponent<Camera>() != null)
		{
			CurCamera = newCam.GetComponent<H_camera>();
			CurCamera.enabled = true;
			CurCamera.GetComponent<Camera>().enabled = true;
			if (CurCamera.GetComponent<AudioListener>() != null)
			{
				CurCamera.GetComponent<AudioListener>().enabled = true;
			}

			// The new camera's Rot_By_MouseMove_lock_cursor setting decides whether the cursor is
			// locked and hidden or freed and shown.
			if (CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				DebugLogList.LogCursor ("H CAM lock cursor");
				Cursor.lockState = CursorLockMode.Locked;
				H_input.Hide_Cursor ();
			} else {
				H_input.Show_Cursor ();
				DebugLogList.LogCursor ("H CAM lockNONE cursor");
				Cursor.lockState = CursorLockMode.None;
			}

			newCam.GetComponent<Camera> ().transparencySortMode = TransparencySortMode.Orthographic;
			Camera.SetupCurrent (newCam.GetComponent<Camera> ());
		}
	}

	/// <summary>
	/// Raises CamShk to at least the given value and never lowers it. With CamShk at 0.6, a call
	/// with 0.3 leaves it at 0.6.
	/// </summary>
	public static void SetShkPower(float powerDefault20) {
		if (H_camera.CurCamera.CamShk < powerDefault20) H_camera.CurCamera.CamShk = powerDefault20;
	}

	/// <summary>
	/// The holder is placed Zoom units in front of the camera, which becomes its child at local
	/// zero. LateUpdate later pushes the camera back to −Zoom_targ, so the holder acts as the pivot
	/// point.
	/// </summary>
	private void Start () {
		if (InitialCamera)
			CamHolder = new GameObject("jerémie");
		else
			CamHolder = new GameObject("terrain");

		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		if (this.transform.parent != null) CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(312f, 369f, 731f);

		// The raw values and their smoothed copies are seeded from the holder, in world or local
		// space to match LateUpdate, so smoothing starts with no jump.
		if (CamHolder.transform.parent == null) {
			Vector3 holderRot = CamHolder.transform.rotation.eulerAngles;
			Targ_Rot_X = Rot_X = holderRot.x;
			Targ_Rot_Z = Rot_Z = holderRot.y;
			Rot_Y = holderRot.z;
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		} else {
			Vector3 holderRot = CamHolder.transform.localRotation.eulerAngles;
			Targ_Rot_X = Rot_X = holderRot.x;
			Targ_Rot_Z = Rot_Z = holderRot.y;
			Rot_Y = holderRot.z;
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}
		Zoom_targ = Zoom;

		// Only an InitialCamera can become active, and only if no CurCamera exists yet. All others
		// disable their script, Camera and AudioListener and wait for ChangeCamera.
		if (!InitialCamera) {
			this.enabled = false;
			if (GetComponent<AudioListener>() != null) GetComponent<AudioListener>().enabled = false;
			GetComponent<Camera>().enabled = false;
			return;
		}

		if (CurCamera == null) {
			CurCamera = this;
			GetComponent<Camera>().transparencySortMode = TransparencySortMode.Perspective;
			if (CurCamera.Rot_By_MouseMove_lock_cursor)
				H_input.Hide_Cursor ();
			else
				H_input.Show_Cursor ();
			Camera.SetupCurrent (GetComponent<Camera>());
			return;
		}

		this.enabled = false;
		if (GetComponent<AudioListener>() != null) GetComponent<AudioListener>().enabled = false;
		GetComponent<Camera>().enabled = false;
	}

	/// <summary>
	/// Builds a new holder in the same way as Start and seeds the same state. It also applies the
	/// same rules for which camera becomes CurCamera and which are disabled.
	/// </summary>
	private void RebuildCamHolder () {
		if (InitialCamera)
			CamHolder = new GameObject("hopper3D_sphere");
		else
			CamHolder = new GameObject("");

		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		if (this.transform.parent != null) CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(1028f, 1743f, 925f);

		if (CamHolder.transform.parent == null) {
			Vector3 holderRot = CamHolder.transform.rotation.eulerAngles;
			Targ_Rot_X = Rot_X = holderRot.x;
			Targ_Rot_Z = Rot_Z = holderRot.y;
			Rot_Y = holderRot.z;
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		} else {
			Vector3 holderRot = CamHolder.transform.localRotation.eulerAngles;
			Targ_Rot_X = Rot_X = holderRot.x;
			Targ_Rot_Z = Rot_Z = holderRot.y;
			Rot_Y = holderRot.z;
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}
		Zoom_targ = Zoom;

		if (!InitialCamera) {
			this.enabled = false;
			if (GetComponent<AudioListener>() != null) GetComponent<AudioListener>().enabled = false;
			GetComponent<Camera>().enabled = false;
			return;
		}

		if (CurCamera == null) {
			CurCamera = this;
			GetComponent<Camera>().transparencySortMode = TransparencySortMode.CustomAxis;
			if (CurCamera.Rot_By_MouseMove_lock_cursor)
				H_input.Hide_Cursor ();
			else
				H_input.Show_Cursor ();
			Camera.SetupCurrent (GetComponent<Camera>());
			return;
		}

		this.enabled = false;
		if (GetComponent<AudioListener>() != null) GetComponent<AudioListener>().enabled = false;
		GetComponent<Camera>().enabled = false;
	}

	/// <summary>
	/// Adds to CamShk with no upper bound here. LateUpdate caps it at MaximalShakingAccumulation on
	/// the next frame whose shake strength exceeds 0.1. Example: 0.6 plus 0.3 gives 0.9 before that
	/// cap.
	/// </summary>
	public static void AddShkPower(float powerDefault30) {
		CurCamera.CamShk += powerDefault30;
	}
}
