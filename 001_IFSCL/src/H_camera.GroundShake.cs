/*
 * Drives a camera rig every frame and lets other code switch the active camera and shake it. Awake
 * puts the camera under a new holder object, which acts as the pan and rotation pivot, and seeds
 * the pan, rotation and zoom state from that holder. LateUpdate then reads that state, along with
 * mouse, touch, keyboard and gamepad flags from H_input and H_Gamepad. It writes pan and rotation
 * to the holder, and zoom, hand-held sway and shake to the camera's own local transform. The
 * static CurCamera field holds the camera that is live; the switch methods retarget it, and the
 * shake methods change its CamShk, which LateUpdate decays.
 */
using UnityEngine;

public partial class H_camera : MonoBehaviour
{
	private void LateUpdate()
	{
		if (this.InHand_Mode)
		{
			// CalcValue is a countdown in seconds. Once it drops below zero, new random sway
			// targets are drawn within ±InHand_Amplituda and the countdown is reset to somewhere
			// between 0.1 and 0.4 s.
			this.CalcValue -= Time.deltaTime;
			if (this.CalcValue < 0f)
			{
				this.CalcValue = Random.Range(0.1f, 0.4f);
				this.TARGposOfsX = Random.Range(-this.InHand_Amplituda, this.InHand_Amplituda);
				this.TARGposOfsY = Random.Range(-this.InHand_Amplituda, this.InHand_Amplituda);
				this.TARGposOfsZ = Random.Range(-this.InHand_Amplituda, this.InHand_Amplituda);
			}
			// The old offsets are kept so that only this frame's change (old minus new) is added
			// to localPosition, rather than the whole offset. The z part added here is overwritten
			// at the end of the method, where posOfsZ is used directly.
			float num = this.posOfsX;
			float num2 = this.posOfsY;
			float num3 = this.posOfsZ;
			// Flow is given each posOfs value by reference, with its TARGposOfs value as the
			// target and fixed rates of 5 and 3.
			H_math.Flow(ref this.posOfsX, this.TARGposOfsX, 5f, 3f);
			H_math.Flow(ref this.posOfsY, this.TARGposOfsY, 5f, 3f);
			H_math.Flow(ref this.posOfsZ, this.TARGposOfsZ, 5f, 3f);
			num -= this.posOfsX;
			num2 -= this.posOfsY;
			num3 -= this.posOfsZ;
			base.transform.localPosition += new Vector3(num, num2, num3);
		}
		// The rotation offsets are saved for the same delta trick used for the sway, so each frame
		// only the change is applied to the transform.
		float num4 = this.XrotOfs;
		float num5 = this.YrotOfs;
		float num6 = this.ZrotOfs;
		// The effective shake power is the larger of the accumulated CamShk and
		// RegularCameraShakingPower. A nonzero regular power therefore keeps the camera shaking
		// after CamShk has decayed.
		float num7 = this.CamShk;
		if (this.RegularCameraShakingPower > num7)
		{
			num7 = this.RegularCameraShakingPower;
		}
		if (num7 > 0.01f)
		{
			// CamShk can grow without bound through the add-style shakers, but it is only capped
			// to MaximalShakingAccumulation here, and only while the effective power is above
			// 0.01.
			if (this.CamShk > this.MaximalShakingAccumulation)
			{
				this.CamShk = this.MaximalShakingAccumulation;
			}
			if (this.CamShk > 0.01f)
			{
				// CamShk decays linearly and snaps to 0 once it is below 0.1. For example, CamShk
				// 0.5 with falloff 2 at dt 0.02 becomes 0.46.
				this.CamShk -= this.ShakingFalloffSpeed * Time.deltaTime;
				if (this.CamShk < 0.1f)
				{
					this.CamShk = 0f;
				}
			}
			// CamShkCnt drops by 4 per second; when it falls below 0.995, a new kick is drawn. A
			// reset value of 2 lasts (2 - 0.995) / 4 ≈ 0.25 s, while a reset value of 1 triggers
			// again almost at once.
			this.CamShkCnt -= 4f * Time.deltaTime;
			if (this.CamShkCnt < 0.995f)
			{
				this.CamShkCnt = Random.Range(this.ShakingFrequencyMin, this.ShakingFrequencyMax);
				// Each kick is a per-second rate scaled by power × 100. With amplitude 0.01 and
				// power 0.5, each axis rate lies in ±0.5.
				this.randYkeep = Random.Range(-this.ShakingAmplitude, this.ShakingAmplitude) * num7 * 100f;
				this.randXkeep = Random.Range(-this.ShakingAmplitude, this.ShakingAmplitude) * num7 * 100f;
				this.randZkeep = Random.Range(-this.ShakingAmplitude, this.ShakingAmplitude) * num7 * 100f;
			}
			// The held rates are integrated every frame until the next kick, so the offsets drift
			// in one direction between kicks.
			this.XrotOfs += this.randXkeep * Time.deltaTime;
			this.YrotOfs += this.randYkeep * Time.deltaTime;
			this.ZrotOfs += this.randZkeep * Time.deltaTime;
		}
		// These pulls toward zero run even when not shaking, so the offsets settle back once the
		// power drops to 0.01 or below.
		H_math.Flow(ref this.XrotOfs, 0f, 5f, 3f);
		H_math.Flow(ref this.YrotOfs, 0f, 5f, 3f);
		H_math.Flow(ref this.ZrotOfs, 0f, 5f, 3f);
		num4 -= this.XrotOfs;
		num5 -= this.YrotOfs;
		num6 -= this.ZrotOfs;
		// The rotation deltas also nudge position, scaled by 100. The Y delta goes to x and the X
		// delta goes to y.
		base.transform.localPosition += new Vector3(num5 * 100f, num4 * 100f, num6 * 100f);
		Vector3 eulerAngles = base.transform.localRotation.eulerAngles;
		// The shake is added on top of the current local euler angles rather than replacing them.
		base.transform.localRotation = Quaternion.Euler(eulerAngles.x + num4, eulerAngles.y + num5, eulerAngles.z + num6);
		if (!this.LockCameraControl)
		{
			// These are the sine and cosine of the yaw Rot_Z, both negated. They rotate
			// screen-space drag and stick input into world X/Z so that panning follows the
			// camera's heading.
			float num8 = -H_math.GRADsin(this.Rot_Z);
			float num9 = -H_math.GRADcos(this.Rot_Z);
			// Alignment overwrites the pan values first, so input below can still add to them in
			// the same frame.
			if (this.Pan_As_Align_To_Object != null && this.Pan_As_Align_Active)
			{
				this.PaningX = this.Pan_As_Align_To_Object.position.x;
				this.PaningY = this.Pan_As_Align_To_Object.position.y;
				this.PaningZ = this.Pan_As_Align_To_Object.position.z;
			}
			// This is a single-pointer drag: pointer 0 moving and pointer 1 not. In 3D mode, it
			// mixes the y delta of pointer 1 with the x delta of pointer 0.
			if (this.Pan_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
			{
				if (this.Pan_2D)
				{
					this.PaningX -= H_input.Frame_delta[0].x * this.Pan_Speed;
					this.PaningY -= H_input.Frame_delta[0].y * this.Pan_Speed;
				}
				else
				{
					this.PaningX += H_input.Frame_delta[1].y * this.Pan_Speed * num8 + H_input.Frame_delta[0].x * this.Pan_Speed * num9;
					this.PaningZ -= H_input.Frame_delta[1].x * this.Pan_Speed * num8 - H_input.Frame_delta[0].y * this.Pan_Speed * num9;
				}
			}
			// This only needs pointer 0 to be moving, so with both pan options on, a
			// single-pointer drag is applied twice.
			if (this.Pan_By_RMB_or_TwoFingers && H_input.Moving[0])
			{
				if (this.Pan_2D)
				{
					this.PaningX -= H_input.Frame_delta[0].x * this.Pan_Speed;
					this.PaningY -= H_input.Frame_delta[1].y * this.Pan_Speed;
				}
				else
				{
					this.PaningX += H_input.Frame_delta[1].y * this.Pan_Speed * num8 + H_input.Frame_delta[1].x * this.Pan_Speed * num9;
					this.PaningZ -= H_input.Frame_delta[0].x * this.Pan_Speed * num8 - H_input.Frame_delta[1].y * this.Pan_Speed * num9;
				}
			}
			if (this.Pan_By_Keyboard)
			{
				// If opposite keys are held together, the later check wins: Down beats Up and
				// Right beats Left.
				float num10 = 0f;
				float num11 = 0f;
				if (Input.GetKey(this.Pan_key_Up))
				{
					num11 = 1f;
				}
				if (Input.GetKey(this.Pan_key_Down))
				{
					num11 = -1f;
				}
				if (Input.GetKey(this.Pan_key_Left))
				{
					num10 = -1f;
				}
				if (Input.GetKey(this.Pan_key_Right))
				{
					num10 = 1f;
				}
				// Diagonals are scaled by 0.7, giving a length of about 0.99 (0.7 × √2), close to
				// the single-axis speed.
				if (num10 != 0f && num11 != 0f)
				{
					num11 *= 0.7f;
					num10 *= 0.7f;
				}
				if (this.Pan_2D)
				{
					this.PaningX += num10 * this.Pan_Speed;
					this.PaningY += num11 * this.Pan_Speed;
				}
				else
				{
					this.PaningX -= num11 * this.Pan_Speed * num8 + num10 * this.Pan_Speed * num9;
					this.PaningZ += num10 * this.Pan_Speed * num8 - num11 * this.Pan_Speed * num9;
				}
			}
			float num12 = 0f;
			float num13 = 0f;
			if (this.Pan_By_Gamepad_LStick)
			{
				num12 = H_Gamepad.Input_LStick_X * 1f;
				num13 = -H_Gamepad.Input_LStick_Y * 1f;
			}
			// The right stick is only read when the left stick gave exactly zero on both axes.
			if (this.Pan_By_Gamepad_RStick && num12 == 0f && num13 == 0f)
			{
				num12 = H_Gamepad.Input_RStick_X * 1f;
				num13 = -H_Gamepad.Input_RStick_Y * 1f;
			}
			// The D-pad overwrites any stick value on the axes it presses.
			if (this.Pan_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned)
				{
					num13 = 1f;
				}
				if (H_Gamepad.L_Down_KeyDowned)
				{
					num13 = -1f;
				}
				if (H_Gamepad.L_Left_KeyDowned)
				{
					num12 = -1f;
				}
				if (H_Gamepad.L_Right_KeyDowned)
				{
					num12 = 1f;
				}
				if (num12 != 0f && num13 != 0f)
				{
					num13 *= 0.7f;
					num12 *= 0.7f;
				}
			}
			// Gamepad pan is applied every frame while control is unlocked, even when the values
			// are zero.
			if (this.Pan_2D)
			{
				this.PaningX += num12 * this.Pan_Speed;
				this.PaningY += num13 * this.Pan_Speed;
			}
			else
			{
				this.PaningX -= num13 * this.Pan_Speed * num8 + num12 * this.Pan_Speed * num9;
				this.PaningZ += num12 * this.Pan_Speed * num8 - num13 * this.Pan_Speed * num9;
			}
		}
		// Pan limits are enforced even while camera control is locked, so aligned or externally
		// set pan values are clamped too.
		if (this.Pan_Limit)
		{
			H_math.Limit(ref this.PaningX, this.Pan_Limit_X_min_max.x, this.Pan_Limit_X_min_max.y);
			H_math.Limit(ref this.PaningY, this.Pan_Limit_Y_min_max.x, this.Pan_Limit_Y_min_max.y);
			H_math.Limit(ref this.PaningZ, this.Pan_Limit_Z_min_max.x, this.Pan_Limit_Z_min_max.y);
		}
		// Each axis is smoothed twice per frame, with different rate pairs. The _targ values are
		// what actually reach the holder.
		if (this.Smooth_Camera_Paning)
		{
			H_math.Flow(ref this.PaningX_targ, this.PaningX, this.SmoothPowerPanMin0 * 1.5f, this.SmoothPowerPanMin0 * 0.85f);
			H_math.Flow(ref this.PaningY_targ, this.PaningY, this.SmoothPowerPanMin0 * 1.35f, this.SmoothPowerPanMin0 * 0.95f);
			H_math.Flow(ref this.PaningZ_targ, this.PaningZ, this.SmoothPowerPanMin0 * 1.5f, this.SmoothPowerPanMin0 * 0.7f);
			H_math.Flow(ref this.PaningX_targ, this.PaningX, this.SmoothPowerPanMin0 * 1f, this.SmoothPowerPanMin0 * 0.8f);
			H_math.Flow(ref this.PaningY_targ, this.PaningY, this.SmoothPowerPanMin0 * 1.4f, this.SmoothPowerPanMin0 * 0.8f);
			H_math.Flow(ref this.PaningZ_targ, this.PaningZ, this.SmoothPowerPanMin0 * 1f, this.SmoothPowerPanMin0 * 0.8f);
		}
		else
		{
			this.PaningX_targ = this.PaningX;
			this.PaningY_targ = this.PaningY;
			this.PaningZ_targ = this.PaningZ;
		}
		// A holder at the scene root is positioned in world space. A holder with a parent,
		// inherited in Awake, is positioned locally.
		if (base.transform.parent.parent == null)
		{
			Vector3 position = base.transform.parent.position;
			position.x = this.PaningX_targ;
			position.y = this.PaningY_targ;
			position.z = this.PaningZ_targ;
			base.transform.parent.position = position;
		}
		else
		{
			Vector3 localPosition = base.transform.parent.localPosition;
			localPosition.x = this.PaningX_targ;
			localPosition.y = this.PaningY_targ;
			localPosition.z = this.PaningZ_targ;
			base.transform.parent.localPosition = localPosition;
		}
		// The look direction from the holder to the followed object gives the pitch (Rot_X) and
		// yaw (Rot_Z). Input handled after this can still change them this frame.
		if (this.Rot_As_Fallow_object != null && this.Rot_As_Fallow_Active)
		{
			Quaternion quaternion = Quaternion.LookRotation(this.Rot_As_Fallow_object.position - base.transform.parent.position);
			this.Rot_X = quaternion.eulerAngles.x;
			this.Rot_Z = quaternion.eulerAngles.y;
		}
		if (!this.LockCameraControl)
		{
			if (this.Rot_By_MouseMove)
			{
				// This only locks when the cursor is not already locked, so an existing lock is
				// left in place.
				if (this.Rot_By_MouseMove_lock_cursor && Cursor.lockState != CursorLockMode.Locked)
				{
					Cursor.lockState = CursorLockMode.Locked;
				}
				// Mouse deltas are scaled 90 horizontally and 250 vertically before Rot_Speed is
				// applied.
				float num14 = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 90f;
				float num15 = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 250f;
				if (H_input.Invert_Y_axis)
				{
					this.Rot_X += num15 * this.Rot_Speed;
				}
				else
				{
					this.Rot_X -= num15 * this.Rot_Speed;
				}
				if (H_input.Invert_X_axis)
				{
					this.Rot_Z -= num14 * this.Rot_Speed;
				}
				else
				{
					this.Rot_Z += num14 * this.Rot_Speed;
				}
			}
			if (this.Rot_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
			{
				if (H_input.Invert_Y_axis)
				{
					this.Rot_X += H_input.Frame_delta[0].y * this.Rot_Speed;
				}
				else
				{
					this.Rot_X -= H_input.Frame_delta[0].y * this.Rot_Speed;
				}
				if (H_input.Invert_X_axis)
				{
					this.Rot_Z -= H_input.Frame_delta[0].x * this.Rot_Speed;
				}
				else
				{
					this.Rot_Z += H_input.Frame_delta[0].x * this.Rot_Speed;
				}
			}
			if (this.Rot_By_RMB_or_TwoFingers && H_input.Moving[0])
			{
				if (H_input.Invert_Y_axis)
				{
					this.Rot_X += H_input.Frame_delta[1].y * this.Rot_Speed;
				}
				else
				{
					this.Rot_X -= H_input.Frame_delta[1].y * this.Rot_Speed;
				}
				if (H_input.Invert_X_axis)
				{
					this.Rot_Z -= H_input.Frame_delta[1].x * this.Rot_Speed;
				}
				else
				{
					this.Rot_Z += H_input.Frame_delta[1].x * this.Rot_Speed;
				}
			}
			// The keyboard rotation values can be replaced by the gamepad blocks below.
			float num16 = 0f;
			float num17 = 0f;
			if (this.Rot_By_Keyboard)
			{
				if (Input.GetKey(this.Rot_key_Up))
				{
					num17 = 1f;
				}
				if (Input.GetKey(this.Rot_key_Down))
				{
					num17 = -1f;
				}
				if (Input.GetKey(this.Rot_key_Left))
				{
					num16 = -1f;
				}
				if (Input.GetKey(this.Rot_key_Right))
				{
					num16 = 1f;
				}
				if (num16 != 0f && num17 != 0f)
				{
					num17 *= 0.7f;
					num16 *= 0.7f;
				}
			}
			// Unlike panning, the left stick here overwrites the keyboard values outright, even
			// when it is at zero. X is negated.
			if (this.Rot_By_Gamepad_LStick)
			{
				num16 = -H_Gamepad.Input_LStick_X * 1f;
				num17 = H_Gamepad.Input_LStick_Y * 1f;
			}
			if (this.Rot_By_Gamepad_RStick && num16 == 0f && num17 == 0f)
			{
				num16 = -H_Gamepad.Input_RStick_X * 1f;
				num17 = H_Gamepad.Input_RStick_Y * 1f;
			}
			if (this.Rot_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned)
				{
					num17 = 1f;
				}
				if (H_Gamepad.L_Down_KeyDowned)
				{
					num17 = -1f;
				}
				if (H_Gamepad.L_Left_KeyDowned)
				{
					// The left and right arrows give +1 and -1 here, the opposite signs to the pan
					// arrows.
					num16 = 1f;
				}
				if (H_Gamepad.L_Right_KeyDowned)
				{
					num16 = -1f;
				}
				if (num16 != 0f && num17 != 0f)
				{
					num17 *= 0.7f;
					num16 *= 0.7f;
				}
			}
			// The combined keyboard or gamepad value is applied every frame, with axis inversion.
			if (H_input.Invert_Y_axis)
			{
				this.Rot_X += num17 * this.Rot_Speed;
			}
			else
			{
				this.Rot_X -= num17 * this.Rot_Speed;
			}
			if (H_input.Invert_X_axis)
			{
				this.Rot_Z -= num16 * this.Rot_Speed;
			}
			else
			{
				this.Rot_Z += num16 * this.Rot_Speed;
			}
		}
		// The limit centre is moved into [0, 360). Rot_X is first wrapped to 180 or below, then
		// raised by 360 until it lies within 180 of the centre, and then clamped. For example, a
		// centre of -30 becomes 330; Rot_X 10 becomes 370; with a limit of 40 the range is [290,
		// 370], so it stays at 370.
		if (this.Rot_Limited_X)
		{
			float rot_Limit_X_direction = this.Rot_Limit_X_direction;
			while (rot_Limit_X_direction < 0f)
			{
				rot_Limit_X_direction += 360f;
			}
			while (this.Rot_X > 180f)
			{
				this.Rot_X -= 360f;
			}
			while (rot_Limit_X_direction - this.Rot_X > 180f)
			{
				this.Rot_X += 360f;
			}
			H_math.Limit(ref this.Rot_X, rot_Limit_X_direction - this.Rot_Limit_X_value, rot_Limit_X_direction + this.Rot_Limit_X_value);
			// The smoothed value is clamped too, so it cannot lag outside the allowed range.
			H_math.Limit(ref this.Targ_Rot_X, rot_Limit_X_direction - this.Rot_Limit_X_value, rot_Limit_X_direction + this.Rot_Limit_X_value);
		}
		if (this.Rot_Limited_Z)
		{
			float rot_Limit_Z_direction = this.Rot_Limit_Z_direction;
			while (rot_Limit_Z_direction < 0f)
			{
				rot_Limit_Z_direction += 360f;
			}
			while (this.Rot_Z > 180f)
			{
				this.Rot_Z -= 360f;
			}
			while (rot_Limit_Z_direction - this.Rot_Z > 180f)
			{
				this.Rot_Z += 360f;
			}
			H_math.Limit(ref this.Rot_Z, rot_Limit_Z_direction - this.Rot_Limit_Z_value, rot_Limit_Z_direction + this.Rot_Limit_Z_value);
			H_math.Limit(ref this.Targ_Rot_Z, rot_Limit_Z_direction - this.Rot_Limit_Z_value, rot_Limit_Z_direction + this.Rot_Limit_Z_value);
		}
		else if (this.Rot_Z > 360f)
		{
			this.Rot_Z -= 360f;
		}
		else if (this.Rot_Z < 0f)
		{
			this.Rot_Z += 360f;
		}
		// Limited yaw lives in an unwrapped range and uses plain Flow. Unlimited yaw wraps at
		// 0/360 and uses the angular variant. Pitch gets one angular pass and then one plain pass.
		if (this.Smooth_Camera_Rotation)
		{
			if (this.Rot_Limited_Z)
			{
				H_math.Flow(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0, this.SmoothPowerRotMin0 * 0.5f);
			}
			else
			{
				H_math.AngularFlow_GRAD(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0, this.SmoothPowerRotMin0 * 0.5f);
			}
			H_math.AngularFlow_GRAD(ref this.Targ_Rot_X, this.Rot_X, this.SmoothPowerRotMin0, this.SmoothPowerRotMin0 * 0.5f);
			if (this.Rot_Limited_Z)
			{
				H_math.Flow(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0, this.SmoothPowerRotMin0 * 0.5f);
			}
			else
			{
				H_math.AngularFlow_GRAD(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0, this.SmoothPowerRotMin0 * 0.5f);
			}
			H_math.Flow(ref this.Targ_Rot_X, this.Rot_X, this.SmoothPowerRotMin0, this.SmoothPowerRotMin0 * 0.5f);
		}
		else
		{
			this.Targ_Rot_Z = this.Rot_Z;
			this.Targ_Rot_X = this.Rot_X;
		}
		// Rot_Y is the holder roll captured in Awake; no input in this method changes it.
		if (base.transform.parent.parent == null)
		{
			base.transform.parent.rotation = Quaternion.Euler(this.Targ_Rot_X, this.Targ_Rot_Z, this.Rot_Y);
		}
		else
		{
			base.transform.parent.localRotation = Quaternion.Euler(this.Targ_Rot_X, this.Targ_Rot_Z, this.Rot_Y);
		}
		if (!this.LockCameraControl)
		{
			// With Invert_Zoom, the in key raises Zoom by 0.1 and the out key lowers it by 0.25.
			// Otherwise both keys step by 0.05. At Zoom_speed 1, holding the inverted in key for
			// 10 frames adds 1.0.
			if (this.Zoom_By_Keyboard)
			{
				if (H_input.Invert_Zoom)
				{
					if (Input.GetKey(this.ZoomIn_key))
					{
						this.Zoom += 0.1f * this.Zoom_speed;
					}
					if (Input.GetKey(this.ZoomOut_key))
					{
						this.Zoom -= 0.25f * this.Zoom_speed;
					}
				}
				else
				{
					if (Input.GetKey(this.ZoomIn_key))
					{
						this.Zoom -= 0.05f * this.Zoom_speed;
					}
					if (Input.GetKey(this.ZoomOut_key))
					{
						this.Zoom += 0.05f * this.Zoom_speed;
					}
				}
			}
			if (this.Zoom_Gamepad_Arrows)
			{
				if (H_input.Invert_Zoom)
				{
					if (H_Gamepad.L_Up_KeyDowned)
					{
						this.Zoom += 0.1f * this.Zoom_speed;
					}
					if (H_Gamepad.L_Down_KeyDowned)
					{
						this.Zoom -= 0.25f * this.Zoom_speed;
					}
				}
				else
				{
					if (H_Gamepad.L_Up_KeyDowned)
					{
						this.Zoom -= 0.05f * this.Zoom_speed;
					}
					if (H_Gamepad.L_Down_KeyDowned)
					{
						this.Zoom += 0.05f * this.Zoom_speed;
					}
				}
			}
			if (this.Zoom_Gamepad_Left_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					this.Zoom -= H_Gamepad.Input_LStick_Y * 0.005f * this.Zoom_speed;
				}
				else
				{
					this.Zoom += H_Gamepad.Input_LStick_Y * 0.005f * this.Zoom_speed;
				}
			}
			if (this.Zoom_Gamepad_Right_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					this.Zoom -= H_Gamepad.Input_RStick_Y * 0.005f * this.Zoom_speed;
				}
				else
				{
					this.Zoom += H_Gamepad.Input_RStick_Y * 0.005f * this.Zoom_speed;
				}
			}
			// A double click or tap snaps to whichever limit is farther away. For example, with
			// min 2, max 10 and Zoom 4, the distance to max (6) is greater than to min (2), so
			// Zoom becomes 10.
			if (this.Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap)
			{
				float num18 = Mathf.Abs(this.Zoom - this.Zoom_max);
				float num19 = Mathf.Abs(this.Zoom - this.Zoom_min);
				if (num18 > num19)
				{
					this.Zoom = this.Zoom_max;
				}
				else
				{
					this.Zoom = this.Zoom_min;
				}
			}
		}
		// Zoom is clamped every frame, even when control is locked. Zoom_targ then follows it
		// through two Flow passes that reuse the pan smoothing power.
		H_math.Limit(ref this.Zoom, this.Zoom_min, this.Zoom_max);
		H_math.Flow(ref this.Zoom_targ, this.Zoom, this.SmoothPowerPanMin0 * 1f, this.SmoothPowerPanMin0 * 0.5f);
		H_math.Flow(ref this.Zoom_targ, this.Zoom, this.SmoothPowerPanMin0 * 0.5f, this.SmoothPowerPanMin0 * 0.5f);
		Vector3 localPosition2 = base.transform.localPosition;
		// The camera sits at -Zoom_targ along the holder's local z, plus the hand-held z sway.
		// This replaces any z change made earlier in the frame.
		localPosition2.z = -this.Zoom_targ + this.posOfsZ;
		base.transform.localPosition = localPosition2;
	}

	/// <summary>
	/// This switches the live camera. It disables the old camera's script, Camera and
	/// AudioListener, then enables the same three on the named object if it has a Camera. If no
	/// such object is found, the old camera stays disabled and CurCamera still points to it.
	/// </summary>
	public static void CurCamera_SetCamObj(string CameraName)
	{
		if (H_camera.CurCamera != null)
		{
			H_camera.CurCamera.enabled = false;
			H_camera.CurCamera.GetComponent<Camera>().enabled = false;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = false;
			}
		}
		GameObject gameObject = GameObject.Find(CameraName);
		if (gameObject != null && gameObject.GetComponent<Camera>() != null)
		{
			H_camera.CurCamera = gameObject.GetComponent<H_camera>();
			H_camera.CurCamera.enabled = true;
			H_camera.CurCamera.GetComponent<Camera>().enabled = true;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = true;
			}
			// A camera that locks the cursor for mouse-look gets the default gamepad map.
			// Otherwise the mouse position is set up and the cursor is freed.
			if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				DebugLogList.LogCursor("Сrosshair_SetCamObj");
				Cursor.lockState = CursorLockMode.Locked;
				H_input.Default_GamepadMap();
			}
			else
			{
				H_input.SetMouseXY();
				DebugLogList.LogCursor("InputOff");
				Cursor.lockState = CursorLockMode.None;
			}
			// This variant uses orthographic transparency sorting, while the scan and grenade
			// switches use Default.
			gameObject.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
			Camera.SetupCurrent(gameObject.GetComponent<Camera>());
		}
	}

	/// <summary>
	/// This only raises CamShk to at least the given power and never lowers it, so a weaker call
	/// during a strong shake has no effect.
	/// </summary>
	public static void groundPlayerShake(float powerDefault20)
	{
		if (H_camera.CurCamera.CamShk < powerDefault20)
		{
			H_camera.CurCamera.CamShk = powerDefault20;
		}
	}

	/// <summary>
	/// This adds to CamShk; repeated calls stack until LateUpdate caps the total at
	/// MaximalShakingAccumulation.
	/// </summary>
	public static void groundplayershake(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	/// <summary>
	/// The holder is placed Zoom units in front of the camera with the camera's rotation. Once
	/// LateUpdate sets the camera's local z to -Zoom, the camera is back at its starting spot, now
	/// orbiting the holder.
	/// </summary>
	private void Awake()
	{
		if (this.InitialCamera)
		{
			this.CamHolder = new GameObject("Camera_Holder_of_");
		}
		else
		{
			this.CamHolder = new GameObject("Camera_Holder_of_Alt_");
		}
		this.CamHolder.transform.position = base.transform.position + base.transform.forward * this.Zoom;
		this.CamHolder.transform.rotation = base.transform.rotation;
		// The holder takes over the camera's former parent. Whether the holder has a parent
		// decides the world-space or local-space branches here and in LateUpdate.
		if (base.transform.parent != null)
		{
			this.CamHolder.transform.parent = base.transform.parent;
		}
		// The camera is placed at the holder origin with a 180° yaw; zoom and shake are then
		// applied on top of this local pose each frame.
		base.transform.parent = this.CamHolder.transform;
		base.transform.localPosition = Vector3.zero;
		base.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		// The targets are seeded equal to the live values, so smoothing starts with no jump on the
		// first frame.
		if (this.CamHolder.transform.parent == null)
		{
			this.Targ_Rot_X = (this.Rot_X = this.CamHolder.transform.rotation.eulerAngles.x);
			this.Targ_Rot_Z = (this.Rot_Z = this.CamHolder.transform.rotation.eulerAngles.y);
			this.Rot_Y = this.CamHolder.transform.rotation.eulerAngles.z;
			this.PaningY_targ = (this.PaningY = this.CamHolder.transform.position.y);
			this.PaningX_targ = (this.PaningX = this.CamHolder.transform.position.x);
			this.PaningZ_targ = (this.PaningZ = this.CamHolder.transform.position.z);
		}
		else
		{
			this.Targ_Rot_X = (this.Rot_X = this.CamHolder.transform.localRotation.eulerAngles.x);
			this.Targ_Rot_Z = (this.Rot_Z = this.CamHolder.transform.localRotation.eulerAngles.y);
			this.Rot_Y = this.CamHolder.transform.localRotation.eulerAngles.z;
			this.PaningY_targ = (this.PaningY = this.CamHolder.transform.localPosition.y);
			this.PaningX_targ = (this.PaningX = this.CamHolder.transform.localPosition.x);
			this.PaningZ_targ = (this.PaningZ = this.CamHolder.transform.localPosition.z);
		}
		this.Zoom_targ = this.Zoom;
		// The first InitialCamera to wake becomes CurCamera. Later InitialCamera objects keep
		// their script and Camera enabled but mute their listener, while non-initial cameras are
		// fully disabled until switched to.
		if (this.InitialCamera)
		{
			if (H_camera.CurCamera == null)
			{
				H_camera.CurCamera = this;
				base.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Perspective;
				if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
				{
					H_input.Set_GamepadMap();
				}
				else
				{
					H_input.Set_MouseX();
				}
				Camera.SetupCurrent(base.GetComponent<Camera>());
			}
			else
			{
				base.enabled = true;
				if (base.GetComponent<AudioListener>() != null)
				{
					base.GetComponent<AudioListener>().enabled = false;
				}
				base.GetComponent<Camera>().enabled = true;
			}
		}
		else
		{
			base.enabled = false;
			if (base.GetComponent<AudioListener>() != null)
			{
				base.GetComponent<AudioListener>().enabled = false;
			}
			base.GetComponent<Camera>().enabled = false;
		}
	}

	/// <summary>
	/// This adds the given power to CamShk, stacking with any shake already running.
	/// </summary>
	public static void groundPlayershake(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	/// <summary>
	/// This raises CamShk to at least the given power and leaves it unchanged if it is already
	/// higher.
	/// </summary>
	public static void Camera_Shaker_Regular(float powerDefault20)
	{
		if (H_camera.CurCamera.CamShk < powerDefault20)
		{
			H_camera.CurCamera.CamShk = powerDefault20;
		}
	}

	/// <summary>
	/// This adds the given power to CamShk; the sum is capped only inside LateUpdate.
	/// </summary>
	public static void Camera_Shaker_Add(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	/// <summary>
	/// This has the same at-least rule as the other raise-only shakers: CamShk is never lowered.
	/// </summary>
	public static void Camera_Shaker_AtLeast(float powerDefault20)
	{
		if (H_camera.CurCamera.CamShk < powerDefault20)
		{
			H_camera.CurCamera.CamShk = powerDefault20;
		}
	}

	/// <summary>
	/// Same switch as CurCamera_SetCamObj.
	/// </summary>
	public static void CurCamera_SetScanCamObj(string CameraName)
	{
		// Unlike CurCamera_SetCamObj, this uses Set_GamepadMap and Set_MouseX, and sets the sort
		// mode to Default.
		if (H_camera.CurCamera != null)
		{
			H_camera.CurCamera.enabled = false;
			H_camera.CurCamera.GetComponent<Camera>().enabled = false;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = false;
			}
		}
		GameObject gameObject = GameObject.Find(CameraName);
		if (gameObject != null && gameObject.GetComponent<Camera>() != null)
		{
			H_camera.CurCamera = gameObject.GetComponent<H_camera>();
			H_camera.CurCamera.enabled = true;
			H_camera.CurCamera.GetComponent<Camera>().enabled = true;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = true;
			}
			if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				DebugLogList.LogCursor("CurCamera_SetScanCamObj");
				Cursor.lockState = CursorLockMode.Locked;
				H_input.Set_GamepadMap();
			}
			else
			{
				H_input.Set_MouseX();
				DebugLogList.LogCursor("CurCamera_SetScanCamObj_InputOff");
				Cursor.lockState = CursorLockMode.None;
			}
			gameObject.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Default;
			Camera.SetupCurrent(gameObject.GetComponent<Camera>());
		}
	}

	/// <summary>
	/// This raises CamShk to at least the given power and never lowers it.
	/// </summary>
	public static void groundEnemyShake(float powerDefault20)
	{
		if (H_camera.CurCamera.CamShk < powerDefault20)
		{
			H_camera.CurCamera.CamShk = powerDefault20;
		}
	}

	/// <summary>
	/// This adds to CamShk and stacks with repeated calls.
	/// </summary>
	public static void groundenemyshake(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	/// <summary>
	/// Same switch pattern as CurCamera_SetCamObj.
	/// </summary>
	public static void CurCamera_SetGrenadeCamObj(string CameraName)
	{
		// Unlike CurCamera_SetCamObj, this uses Set_MouseX on the free-cursor path and sets the
		// sort mode to Default.
		if (H_camera.CurCamera != null)
		{
			H_camera.CurCamera.enabled = false;
			H_camera.CurCamera.GetComponent<Camera>().enabled = false;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = false;
			}
		}
		GameObject gameObject = GameObject.Find(CameraName);
		if (gameObject != null && gameObject.GetComponent<Camera>() != null)
		{
			H_camera.CurCamera = gameObject.GetComponent<H_camera>();
			H_camera.CurCamera.enabled = true;
			H_camera.CurCamera.GetComponent<Camera>().enabled = true;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = true;
			}
			if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				DebugLogList.LogCursor("CurCamera_SetGrenadeCamObj");
				Cursor.lockState = CursorLockMode.Locked;
				H_input.Default_GamepadMap();
			}
			else
			{
				H_input.Set_MouseX();
				DebugLogList.LogCursor("SetGrenadeCam");
				Cursor.lockState = CursorLockMode.None;
			}
			gameObject.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Default;
			Camera.SetupCurrent(gameObject.GetComponent<Camera>());
		}
	}
}
