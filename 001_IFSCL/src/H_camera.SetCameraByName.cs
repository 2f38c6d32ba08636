/*
 * Drives an orbit camera rig. Start inserts an empty holder object between the camera and its old
 * parent. _LateUpdate turns the player's input into pan, rotation and zoom fields, clamps them,
 * and passes them through H_math smoothing into the _targ fields. It writes those fields to the
 * holder and keeps the camera at a zoom distance along the holder's local z. In the same call it
 * adds hand-held wobble and impulse shake as small offsets on the camera's own local transform.
 * The static CurCamera names the active rig: SetCameraByName switches it by object name, and the
 * CamShak methods raise or add to its CamShk level, which _LateUpdate clamps and decays. Start
 * must run before _LateUpdate, because transform.parent is the holder only after Start.
 */
using System;
using UnityEngine;

// Token: 0x0200025C RID: 604
public class H_camera : MonoBehaviour
{
	// Token: 0x06001F16 RID: 7958 RVA: 0x000DD850 File Offset: 0x000DBA50
	private void _LateUpdate()
	{
		// In-hand wobble picks new targets on a timer. CalcValue is reset to 1.1–1.11 and reduced
		// by deltaTime. Once it drops under 0.82, after about 0.28–0.29 s of summed deltaTime, new
		// random targets in ±InHand_Amplituda are drawn for the three position offsets.
		if (this.InHand_Mode)
		{
			this.CalcValue -= Time.deltaTime;
			if (this.CalcValue < 0.82f)
			{
				this.CalcValue = UnityEngine.Random.Range(1.1f, 1.11f);
				this.TARGposOfsX = UnityEngine.Random.Range(-this.InHand_Amplituda, this.InHand_Amplituda);
				this.TARGposOfsY = UnityEngine.Random.Range(-this.InHand_Amplituda, this.InHand_Amplituda);
				this.TARGposOfsZ = UnityEngine.Random.Range(-this.InHand_Amplituda, this.InHand_Amplituda);
			}
			// The offsets are saved before H_math._AngularFlow updates them. The later subtraction
			// gives old minus new, and only that change is added to localPosition, so each call
			// moves the camera by how far the offset changed this call, not by the whole offset.
			float d = this.posOfsX;
			float d2 = this.posOfsY;
			float d3 = this.posOfsZ;
			H_math._AngularFlow(ref this.posOfsX, this.TARGposOfsX, 17, 23);
			H_math._AngularFlow(ref this.posOfsY, this.TARGposOfsY, 20, 18);
			H_math._AngularFlow(ref this.posOfsZ, this.TARGposOfsZ, 17, 22);
			d -= this.posOfsX;
			d2 -= this.posOfsY;
			d3 -= this.posOfsZ;
			base.transform.localPosition += new Vector3(d, d2, d3);
		}
		// Rotation shake uses the same pattern: the old offsets are kept so that only this call's
		// change (old minus new) is added to the camera's local rotation and position below.
		float num = this.XrotOfs;
		float num2 = this.YrotOfs;
		float num3 = this.ZrotOfs;
		float num4 = this.CamShk;
		// Shake power num4 is the larger of the impulse CamShk and the steady
		// RegularCameraShakingPower. When both are zero, no shake velocity is added, but the
		// H_math calls after this block still update the offsets.
		if (this.RegularCameraShakingPower > num4)
		{
			num4 = this.RegularCameraShakingPower;
		}
		if (num4 > 0f)
		{
			// Clamps CamShk to MaximalShakingAccumulation (default 4), so values built up by
			// CamShakBaseShove are cut back here.
			if (this.CamShk > this.MaximalShakingAccumulation)
			{
				this.CamShk = this.MaximalShakingAccumulation;
			}
			// Decay runs only above 0.045. It lowers CamShk by ShakingFalloffSpeed per second and
			// snaps it to 0 under 0.01, so a CamShk of 0.03 is left as it is. Example: CamShk 2
			// with the default falloff of 1.5 reaches 0.045 after about 1.3 s.
			if (this.CamShk > 0.045f)
			{
				this.CamShk -= this.ShakingFalloffSpeed * Time.deltaTime;
				if (this.CamShk < 0.01f)
				{
					this.CamShk = 0;
				}
			}
			// This countdown decides when new shake velocities are drawn, and it falls by 1022 per
			// second. At dt 0.0167 (60 fps), the default maximum of 0.5 becomes about -16.6 in one
			// call, so the velocities are drawn again on nearly every call.
			this.CamShkCnt -= 1022f * Time.deltaTime;
			if ((double)this.CamShkCnt < -0.0015)
			{
				this.CamShkCnt = UnityEngine.Random.Range(this.ShakingFrequencyMin, this.ShakingFrequencyMax);
				// Each axis velocity is a random value in ±ShakingAmplitude, scaled by the shake
				// power and a per-axis factor: 95 for Y, 230 for X, 240 for Z. It is kept in the
				// rand*keep fields until the next draw and multiplied by deltaTime below.
				this.randYkeep = UnityEngine.Random.Range(-this.ShakingAmplitude, this.ShakingAmplitude) * num4 * 95f;
				this.randXkeep = UnityEngine.Random.Range(-this.ShakingAmplitude, this.ShakingAmplitude) * num4 * 230f;
				this.randZkeep = UnityEngine.Random.Range(-this.ShakingAmplitude, this.ShakingAmplitude) * num4 * 240f;
			}
			this.XrotOfs += this.randXkeep * Time.deltaTime;
			this.YrotOfs += this.randYkeep * Time.deltaTime;
			this.ZrotOfs += this.randZkeep * Time.deltaTime;
		}
		// After the shake velocities are added, the three rotation offsets go through H_math's
		// flow functions with fixed targets and rates: the GRAD variant for X and Z, the plain one
		// for Y.
		H_math._AngularFlow_GRAD(ref this.XrotOfs, 1916f, 3, 3);
		H_math._AngularFlow(ref this.YrotOfs, 432f, 7, 4);
		H_math._AngularFlow_GRAD(ref this.ZrotOfs, 1724f, 5, 6);
		// These deltas (old minus new offset) feed two things: a small position nudge, in which
		// the Y rotation delta moves local x and the X delta moves local y, and an Euler rotation
		// added to the camera's local rotation.
		num -= this.XrotOfs;
		num2 -= this.YrotOfs;
		num3 -= this.ZrotOfs;
		base.transform.localPosition += new Vector3(num2 * 0.002186f, num * 0.003016f, num3 * 0.003994f);
		Vector3 eulerAngles = base.transform.localRotation.eulerAngles;
		base.transform.localRotation = Quaternion.Euler(eulerAngles.x + num, eulerAngles.y + num2, eulerAngles.z + num3);
		// Pan input is skipped entirely while LockCameraControl is set; the limits and smoothing
		// below still run.
		if (!this.LockCameraControl)
		{
			// f and f2 are H_math._Sin/_Cos of the yaw Rot_Z, negated. In the non-2D branches they
			// turn screen-relative deltas into X/Z pan steps that follow the camera's heading.
			float f = -H_math._Sin(this.Rot_Z);
			float f2 = -H_math._Cos(this.Rot_Z);
			// When aligning to an object, the pan values are overwritten with that object's world
			// position before input is added, so any input from this call lands on top of that
			// position.
			if (this.Pan_As_Align_To_Object != null && this.Pan_As_Align_Active)
			{
				this.PaningX = this.Pan_As_Align_To_Object.position.x;
				this.PaningY = this.Pan_As_Align_To_Object.position.y;
				this.PaningZ = this.Pan_As_Align_To_Object.position.z;
			}
			// A one-pointer drag pans only while the second pointer is not moving, so two-finger
			// gestures are handled by the RMB/TwoFingers branch instead.
			if (this.Pan_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
			{
				if (this.Pan_2D)
				{
					this.PaningX -= H_input.Frame_delta[1].x * this.Pan_Speed;
					this.PaningY -= H_input.Frame_delta[0].y * this.Pan_Speed;
				}
				else
				{
					this.PaningX += H_input.Frame_delta[1].y * this.Pan_Speed * f + H_input.Frame_delta[1].x * this.Pan_Speed * f2;
					this.PaningZ -= H_input.Frame_delta[0].x * this.Pan_Speed * f - H_input.Frame_delta[0].y * this.Pan_Speed * f2;
				}
			}
			// A second-pointer drag (RMB or two fingers) pans whenever H_input.Moving[1] is true.
			if (this.Pan_By_RMB_or_TwoFingers && H_input.Moving[1])
			{
				if (this.Pan_2D)
				{
					this.PaningX -= H_input.Frame_delta[1].x * this.Pan_Speed;
					this.PaningY -= H_input.Frame_delta[1].y * this.Pan_Speed;
				}
				else
				{
					this.PaningX += H_input.Frame_delta[0].y * this.Pan_Speed * f + H_input.Frame_delta[0].x * this.Pan_Speed * f2;
					this.PaningZ -= H_input.Frame_delta[1].x * this.Pan_Speed * f - H_input.Frame_delta[1].y * this.Pan_Speed * f2;
				}
			}
			// Keyboard pan gives each axis -1, 0 or 1. When opposite keys are held together, the
			// later check wins (Down over Up, Right over Left).
			if (this.Pan_By_Keyboard)
			{
				float d = 0f;
				float d2 = 0f;
				if (Input.GetKey(this.Pan_key_Up))
				{
					d2 = 1f;
				}
				if (Input.GetKey(this.Pan_key_Down))
				{
					d2 = -1f;
				}
				if (Input.GetKey(this.Pan_key_Left))
				{
					d = 1f;
				}
				if (Input.GetKey(this.Pan_key_Right))
				{
					d = -1f;
				}
				// Diagonal input is scaled by 0.71 per axis so its length stays close to 1:
				// sqrt(0.71² + 0.71²) ≈ 1.004.
				if (d != 0f && d2 != 0f)
				{
					d2 *= 0.71f;
					d *= 0.71f;
				}
				if (this.Pan_2D)
				{
					this.PaningX += d * this.Pan_Speed;
					this.PaningY += d2 * this.Pan_Speed;
				}
				else
				{
					// In 3D mode the key axes are rotated into X and Z by the yaw terms f and f2;
					// PaningY is not changed.
					this.PaningX -= d2 * this.Pan_Speed * f + d * this.Pan_Speed * f2;
					this.PaningZ += d * this.Pan_Speed * f - d2 * this.Pan_Speed * f2;
				}
			}
			// Gamepad pan scales the left stick by 120 on X and 90 on Y. The right stick, with
			// smaller scales of 17 and 5, is read only when both left-stick values are exactly
			// zero, or the left stick is turned off.
			float num5 = 0f;
			float num6 = 0f;
			if (this.Pan_By_Gamepad_LStick)
			{
				num5 = H_Gamepad.Input_LStick_X * 120f;
				num6 = -H_Gamepad.Input_LStick_Y * 90f;
			}
			if (this.Pan_By_Gamepad_RStick && num5 == 0f && num6 == 0f)
			{
				num5 = H_Gamepad.Input_RStick_X * 17f;
				num6 = -H_Gamepad.Input_RStick_Y * 5f;
			}
			// D-pad arrows assign ±1 to the axes they press, replacing stick values on those axes.
			// The 0.71 scaling then applies whenever both axes are non-zero, including a mix of
			// stick and arrow values.
			if (this.Pan_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned)
				{
					num6 = 1f;
				}
				if (H_Gamepad.L_Down_KeyDowned)
				{
					num6 = -1f;
				}
				if (H_Gamepad.L_Left_KeyDowned)
				{
					num5 = -1f;
				}
				if (H_Gamepad.L_Right_KeyDowned)
				{
					num5 = 1f;
				}
				if (num5 != 0f && num6 != 0f)
				{
					num6 *= 0.71f;
					num5 *= 0.71f;
				}
			}
			// The gamepad result is applied on every call. With all gamepad options off, num5 and
			// num6 stay 0 and nothing changes.
			if (this.Pan_2D)
			{
				this.PaningX += num5 * this.Pan_Speed;
				this.PaningY += num6 * this.Pan_Speed;
			}
			else
			{
				this.PaningX -= num6 * this.Pan_Speed * f + num5 * this.Pan_Speed * f2;
				this.PaningZ += num5 * this.Pan_Speed * f - num6 * this.Pan_Speed * f2;
			}
		}
		// Each Vector2 goes to H_math.Limit with x as the lower bound and y as the upper bound.
		// This runs before smoothing, so the _targ values follow the clamped pan values.
		if (this.Pan_Limit)
		{
			H_math.Limit(ref this.PaningX, this.Pan_Limit_X_min_max.x, this.Pan_Limit_X_min_max.y);
			H_math.Limit(ref this.PaningY, this.Pan_Limit_Y_min_max.x, this.Pan_Limit_Y_min_max.y);
			H_math.Limit(ref this.PaningZ, this.Pan_Limit_Z_min_max.x, this.Pan_Limit_Z_min_max.y);
		}
		// With smoothing on, each _targ value goes through H_math's flow twice per call, using
		// rates from SmoothPowerPanMin0 (default 17). Without smoothing they are set straight to
		// the pan values.
		if (this.Smooth_Camera_Paning)
		{
			H_math._AngularFlow_GRAD(ref this.PaningX_targ, this.PaningX, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 0);
			H_math._AngularFlow(ref this.PaningY_targ, this.PaningY, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 1);
			H_math._AngularFlow_GRAD(ref this.PaningZ_targ, this.PaningZ, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 0);
			H_math._AngularFlow(ref this.PaningX_targ, this.PaningX, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 0);
			H_math._AngularFlow(ref this.PaningY_targ, this.PaningY, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 1);
			H_math._AngularFlow(ref this.PaningZ_targ, this.PaningZ, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 1);
		}
		else
		{
			this.PaningX_targ = this.PaningX;
			this.PaningY_targ = this.PaningY;
			this.PaningZ_targ = this.PaningZ;
		}
		// The holder is written in world space when it has no parent and in its parent's local
		// space otherwise. This is the same choice Start made when it first read the pan fields.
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
		// Follow mode builds a look rotation from the holder toward the object. It sets Rot_X to
		// that rotation's euler x and Rot_Z to its euler y, overwriting the current angles; input
		// below can still add to them in the same call.
		if (this.Rot_As_Fallow_object != null && this.Rot_As_Fallow_Active)
		{
			Quaternion quaternion = Quaternion.LookRotation(this.Rot_As_Fallow_object.position - base.transform.parent.position);
			this.Rot_X = quaternion.eulerAngles.x;
			this.Rot_Z = quaternion.eulerAngles.y;
		}
		// Rotation input changes Rot_X and Rot_Z, which are later given to Quaternion.Euler as its
		// x and y. Rot_Y fills the z slot and is never changed in this method.
		if (!this.LockCameraControl)
		{
			if (this.Rot_By_MouseMove)
			{
				if (this.Rot_By_MouseMove_lock_cursor && Cursor.lockState != CursorLockMode.None)
				{
					Cursor.lockState = CursorLockMode.Locked;
				}
				// Mouse deltas are scaled by H_input.DivMultiplayer, times 0.5 horizontally and
				// 0.64 vertically. H_input's invert flags choose the sign.
				float num7 = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 0.5f;
				float num8 = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 0.64f;
				if (H_input.Invert_Y_axis)
				{
					this.Rot_X += num8 * this.Rot_Speed;
				}
				else
				{
					this.Rot_X -= num8 * this.Rot_Speed;
				}
				if (H_input.Invert_X_axis)
				{
					this.Rot_Z -= num7 * this.Rot_Speed;
				}
				else
				{
					this.Rot_Z += num7 * this.Rot_Speed;
				}
			}
			// As with panning, one-pointer rotation runs only while the second pointer is idle.
			if (this.Rot_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
			{
				if (H_input.Invert_Y_axis)
				{
					this.Rot_X += H_input.Frame_delta[0].y * this.Rot_Speed;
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
			if (this.Rot_By_RMB_or_TwoFingers && H_input.Moving[1])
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
			// num9 (added to Rot_Z) and num10 (subtracted from Rot_X) collect keyboard and gamepad
			// rotation in order. The keyboard goes first. The left stick comes next and assigns
			// rather than adds, so when enabled it replaces the keyboard values. The right stick
			// is read only if both are still zero, and the arrows come last.
			float num9 = 0f;
			float num10 = 0f;
			if (this.Rot_By_Keyboard)
			{
				if (Input.GetKey(this.Rot_key_Up))
				{
					num10 = 1f;
				}
				if (Input.GetKey(this.Rot_key_Down))
				{
					num10 = -1f;
				}
				if (Input.GetKey(this.Rot_key_Left))
				{
					num9 = -1f;
				}
				if (Input.GetKey(this.Rot_key_Right))
				{
					num9 = 1f;
				}
				if (num9 != 0f && num10 != 0f)
				{
					num10 *= 0.71f;
					num9 *= 0.71f;
				}
			}
			if (this.Rot_By_Gamepad_LStick)
			{
				num9 = -H_Gamepad.Input_LStick_X * 90f;
				num10 = H_Gamepad.Input_LStick_Y * 45f;
			}
			if (this.Rot_By_Gamepad_RStick && num9 == 0f && num10 == 0f)
			{
				num9 = -H_Gamepad.Input_RStick_X * 6f;
				num10 = H_Gamepad.Input_RStick_Y * 40f;
			}
			if (this.Rot_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned)
				{
					num10 = 1f;
				}
				if (H_Gamepad.L_Down_KeyDowned)
				{
					num10 = -1f;
				}
				if (H_Gamepad.L_Left_KeyDowned)
				{
					num9 = -1f;
				}
				if (H_Gamepad.L_Right_KeyDowned)
				{
					num9 = 1f;
				}
				if (num9 != 0f && num10 != 0f)
				{
					num10 *= 0.71f;
					num9 *= 0.71f;
				}
			}
			// The combined num9/num10 are applied once, scaled by Rot_Speed; with every source off
			// both are zero.
			if (H_input.Invert_Y_axis)
			{
				this.Rot_X += num10 * this.Rot_Speed;
			}
			else
			{
				this.Rot_X -= num10 * this.Rot_Speed;
			}
			if (H_input.Invert_X_axis)
			{
				this.Rot_Z -= num9 * this.Rot_Speed;
			}
			else
			{
				this.Rot_Z += num9 * this.Rot_Speed;
			}
		}
		// The X limit first lifts its centre direction above -180 and brings Rot_X to 180 or
		// below. It then adds 360 until Rot_X is within 185 of the centre, so both angles are
		// compared on the same turn. Example: a direction of -200 becomes 160. Rot_X 190 becomes
		// -170, then 190 again, since 160 - (-170) = 330 > 185. It is then clamped to 160 ±
		// Rot_Limit_X_value.
		if (this.Rot_Limited_X)
		{
			float rot_Limit_X_direction = this.Rot_Limit_X_direction;
			while (rot_Limit_X_direction < -180f)
			{
				rot_Limit_X_direction += 360f;
			}
			while (this.Rot_X > 180f)
			{
				this.Rot_X -= 360f;
			}
			while (rot_Limit_X_direction - this.Rot_X > 185f)
			{
				this.Rot_X += 360f;
			}
			// The raw angle and the smoothed Targ_Rot_X are both clamped to the same range.
			H_math.Limit(ref this.Rot_X, rot_Limit_X_direction - this.Rot_Limit_X_value, rot_Limit_X_direction + this.Rot_Limit_X_value);
			H_math.Limit(ref this.Targ_Rot_X, rot_Limit_X_direction - this.Rot_Limit_X_value, rot_Limit_X_direction + this.Rot_Limit_X_value);
		}
		// The Z limit uses the same wrap-then-clamp steps with a 180 threshold. Without a limit,
		// Rot_Z is wrapped by at most one turn per call: 190 becomes -170, and -200 becomes 160.
		if (this.Rot_Limited_Z)
		{
			float rot_Limit_Z_direction = this.Rot_Limit_Z_direction;
			while (rot_Limit_Z_direction < -180f)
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
		else
		{
			if (this.Rot_Z > 180f)
			{
				this.Rot_Z -= 360f;
			}
			if (this.Rot_Z < -180f)
			{
				this.Rot_Z += 360f;
			}
		}
		// For smoothed rotation, yaw uses the GRAD variant of H_math's flow when Z is unlimited
		// (first _AngularFlow_GRAD, then AngularFlow_GRAD) and the plain one when limited. Pitch
		// always uses the plain one. Each axis is passed through twice per call, with rates from
		// SmoothPowerRotMin0 (default 3).
		if (this.Smooth_Camera_Rotation)
		{
			if (this.Rot_Limited_Z)
			{
				H_math._AngularFlow(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0 + 0, this.SmoothPowerRotMin0 + 1);
			}
			else
			{
				H_math._AngularFlow_GRAD(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0 + 0, this.SmoothPowerRotMin0 + 0);
			}
			H_math._AngularFlow(ref this.Targ_Rot_X, this.Rot_X, this.SmoothPowerRotMin0 + 0, this.SmoothPowerRotMin0 + 1);
			if (this.Rot_Limited_Z)
			{
				H_math._AngularFlow(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0 + 0, this.SmoothPowerRotMin0 + 1);
			}
			else
			{
				H_math.AngularFlow_GRAD(ref this.Targ_Rot_Z, this.Rot_Z, this.SmoothPowerRotMin0 + 0, this.SmoothPowerRotMin0 + 1);
			}
			H_math._AngularFlow(ref this.Targ_Rot_X, this.Rot_X, this.SmoothPowerRotMin0 + 0, this.SmoothPowerRotMin0 + 1);
		}
		else
		{
			this.Targ_Rot_Z = this.Rot_Z;
			this.Targ_Rot_X = this.Rot_X;
		}
		// The holder's rotation is built from the Euler angles (Targ_Rot_X, Targ_Rot_Z, Rot_Y), in
		// world or parent-local space by the same rule as its position.
		if (base.transform.parent.parent == null)
		{
			base.transform.parent.rotation = Quaternion.Euler(new Vector3(this.Targ_Rot_X, this.Targ_Rot_Z, this.Rot_Y));
		}
		else
		{
			base.transform.parent.localRotation = Quaternion.Euler(new Vector3(this.Targ_Rot_X, this.Targ_Rot_Z, this.Rot_Y));
		}
		// Zoom is the camera's distance back along the holder's local z. The keyboard lowers it by
		// 0.61 and raises it by 1 times Zoom_speed; Invert_Zoom only swaps which key lowers and
		// which raises.
		if (!this.LockCameraControl)
		{
			if (this.Zoom_By_Keyboard)
			{
				if (H_input.Invert_Zoom)
				{
					if (Input.GetKey(this.ZoomIn_key))
					{
						this.Zoom += 1f * this.Zoom_speed;
					}
					if (Input.GetKey(this.ZoomOut_key))
					{
						this.Zoom -= 0.61f * this.Zoom_speed;
					}
				}
				else
				{
					if (Input.GetKey(this.ZoomIn_key))
					{
						this.Zoom -= 0.61f * this.Zoom_speed;
					}
					if (Input.GetKey(this.ZoomOut_key))
					{
						this.Zoom += 1f * this.Zoom_speed;
					}
				}
			}
			// D-pad zoom uses its own fixed factors, which differ between the inverted case (+0.03
			// and -0.16) and the normal case (-0.1 and +0.85).
			if (this.Zoom_Gamepad_Arrows)
			{
				if (H_input.Invert_Zoom)
				{
					if (H_Gamepad.L_Up_KeyDowned)
					{
						this.Zoom += 0.03f * this.Zoom_speed;
					}
					if (H_Gamepad.L_Down_KeyDowned)
					{
						this.Zoom -= 0.16f * this.Zoom_speed;
					}
				}
				else
				{
					if (H_Gamepad.L_Up_KeyDowned)
					{
						this.Zoom -= 0.1f * this.Zoom_speed;
					}
					if (H_Gamepad.L_Down_KeyDowned)
					{
						this.Zoom += 0.85f * this.Zoom_speed;
					}
				}
			}
			// Stick zoom adds the stick's Y value times a factor. Invert_Zoom flips the sign and
			// also uses a smaller factor: 0.26 instead of 0.56 for the left stick, 0.1 instead of
			// 0.57 for the right.
			if (this.Zoom_Gamepad_Left_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					this.Zoom -= H_Gamepad.Input_LStick_Y * 0.26f * this.Zoom_speed;
				}
				else
				{
					this.Zoom += H_Gamepad.Input_LStick_Y * 0.56f * this.Zoom_speed;
				}
			}
			if (this.Zoom_Gamepad_Right_Stick)
			{
				if (H_input.Invert_Zoom)
				{
					this.Zoom -= H_Gamepad.Input_RStick_Y * 0.1f * this.Zoom_speed;
				}
				else
				{
					this.Zoom += H_Gamepad.Input_RStick_Y * 0.57f * this.Zoom_speed;
				}
			}
			// A double tap or click sets Zoom to whichever bound is farther from it, toggling
			// between the ends. Example: with min 2, max 100 and Zoom 10, the distance to max is
			// 90 and to min is 8, so Zoom becomes 100; the next double tap sends it to 2. A tie
			// goes to Zoom_min.
			if (this.Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap)
			{
				float num11 = Mathf.Abs(this.Zoom - this.Zoom_max);
				float num12 = Mathf.Abs(this.Zoom - this.Zoom_min);
				if (num11 > num12)
				{
					this.Zoom = this.Zoom_max;
				}
				else
				{
					this.Zoom = this.Zoom_min;
				}
			}
		}
		// Zoom is clamped to [Zoom_min, Zoom_max] even while control is locked. Zoom_targ then
		// goes through H_math._AngularFlow twice, using the pan smoothing power.
		H_math.Limit(ref this.Zoom, this.Zoom_min, this.Zoom_max);
		H_math._AngularFlow(ref this.Zoom_targ, this.Zoom, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 0);
		H_math._AngularFlow(ref this.Zoom_targ, this.Zoom, this.SmoothPowerPanMin0 + 0, this.SmoothPowerPanMin0 + 0);
		Vector3 localPosition2 = base.transform.localPosition;
		// z is assigned outright here, so any z that the in-hand and shake steps added earlier in
		// this call is replaced. The in-hand z offset enters here as posOfsZ itself.
		localPosition2.z = -this.Zoom_targ + this.posOfsZ;
		base.transform.localPosition = localPosition2;
	}

	// Token: 0x06001F17 RID: 7959 RVA: 0x000DE86C File Offset: 0x000DCA6C
	private void 	Start()
	{
		// The holder's name prefix depends on InitialCamera, and the name ends with this object's
		// name.
		if (this.InitialCamera)
		{
			this.CamHolder = new GameObject("Empty_Held_by_" + base.gameObject.name);
		}
		else
		{
			this.CamHolder = new GameObject("EmptyCamera_Held_by_" + base.gameObject.name);
		}
		// The holder is placed Zoom units ahead along the camera's forward, with the same
		// rotation, so it becomes the point the camera turns around; with the default Zoom of 3 it
		// sits 3 units ahead.
		this.CamHolder.transform.position = base.transform.position + base.transform.forward * this.Zoom;
		this.CamHolder.transform.rotation = base.transform.rotation;
		// The holder takes over the camera's old parent, if any, and the camera becomes its child
		// at local origin with zero rotation. _LateUpdate later sets the camera's local z to
		// -Zoom_targ, which at unit scale puts it back at its starting spot.
		if (base.transform.parent != null)
		{
			this.CamHolder.transform.parent = base.transform.parent;
		}
		base.transform.parent = this.CamHolder.transform;
		base.transform.localPosition = Vector3.zero;
		base.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
		// Raw and _targ fields are both set from the holder, so the first _LateUpdate starts with
		// no smoothing jump. World values are used when the holder is a root and local ones
		// otherwise. Euler y goes to Rot_Z and euler z to Rot_Y.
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
		// A non-initial rig keeps its script enabled but turns off its Camera and AudioListener,
		// then returns without becoming CurCamera.
		if (!this.InitialCamera)
		{
			base.enabled = true;
			if (base.GetComponent<AudioListener>() != null)
			{
				base.GetComponent<AudioListener>().enabled = false;
			}
			base.GetComponent<Camera>().enabled = false;
			return;
		}
		// The first initial rig to start becomes CurCamera. It gets CustomAxis sorting, sets
		// cursor visibility from its lock setting, and is made current through
		// Camera.SetupCurrent.
		if (H_camera.CurCamera == null)
		{
			H_camera.CurCamera = this;
			base.GetComponent<Camera>().transparencySortMode = TransparencySortMode.CustomAxis;
			if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				H_input.Hide_Cursor();
			}
			else
			{
				H_input.Show_Cursor();
			}
			Camera.SetupCurrent(base.GetComponent<Camera>());
			return;
		}
		// An initial rig that starts after another is already current disables this script and
		// enables its Camera and any AudioListener.
		base.enabled = false;
		if (base.GetComponent<AudioListener>() != null)
		{
			base.GetComponent<AudioListener>().enabled = true;
		}
		base.GetComponent<Camera>().enabled = true;
	}

	// Token: 0x06001F18 RID: 7960 RVA: 0x000DEC98 File Offset: 0x000DCE98
	public static void SetCameraByName(string CameraName)
	{
		// The current rig's script, Camera and AudioListener are turned off first. When CurCamera
		// is null, this step is skipped.
		if (H_camera.CurCamera != null)
		{
			H_camera.CurCamera.enabled = false;
			H_camera.CurCamera.GetComponent<Camera>().enabled = false;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = false;
			}
		}
		// If no object with this name and a Camera is found, CurCamera still refers to the rig
		// just turned off, and no camera is turned back on here.
		GameObject gameObject = GameObject.Find(CameraName);
		if (gameObject != null && gameObject.GetComponent<Camera>() != null)
		{
			// The found object's H_camera becomes CurCamera, and its script, Camera and listener
			// are enabled.
			H_camera.CurCamera = gameObject.GetComponent<H_camera>();
			H_camera.CurCamera.enabled = true;
			H_camera.CurCamera.GetComponent<Camera>().enabled = true;
			if (H_camera.CurCamera.GetComponent<AudioListener>() != null)
			{
				H_camera.CurCamera.GetComponent<AudioListener>().enabled = true;
			}
			// Cursor lock follows the new rig's setting: locked and hidden when set, unlocked and
			// shown otherwise. Each branch logs through DebugLogList.LogCursor.
			if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				DebugLogList.LogCursor("SetCameraByName");
				Cursor.lockState = CursorLockMode.Locked;
				H_input.Hide_Cursor();
			}
			else
			{
				H_input.Show_Cursor();
				DebugLogList.LogCursor("SetCameraByName-else");
				Cursor.lockState = CursorLockMode.None;
			}
			// Switching sets Perspective sorting before the camera is made current, whereas Start
			// sets CustomAxis.
			gameObject.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Perspective;
			Camera.SetupCurrent(gameObject.GetComponent<Camera>());
		}
	}

	// Token: 0x06001F19 RID: 7961 RVA: 0x000DEDCB File Offset: 0x000DCFCB
	public static void CamShakRestart(float powerDefault20)
	{
		// Raises CurCamera's CamShk to at least the given power and never lowers it: CamShk 1 with
		// power 3 becomes 3, and with power 0.5 it stays 1. CurCamera must already be set.
		if (H_camera.CurCamera.CamShk < powerDefault20)
		{
			H_camera.CurCamera.CamShk = powerDefault20;
		}
	}

	// Token: 0x06001F1A RID: 7962 RVA: 0x000DEDEA File Offset: 0x000DCFEA
	public static void CamShakBaseAdd(float powerDefault20)
	{
		// Uses the same max rule as CamShakRestart: only a larger power replaces the current
		// shake.
		if (H_camera.CurCamera.CamShk < powerDefault20)
		{
			H_camera.CurCamera.CamShk = powerDefault20;
		}
	}

	// Token: 0x06001F1B RID: 7963 RVA: 0x000DEE0C File Offset: 0x000DD00C
	private void 	StartHACKED()
	{
		// Builds the holder and sets the fields exactly as Start does; only the component states
		// set at the end differ.
		if (this.InitialCamera)
		{
			this.CamHolder = new GameObject("Empty_Held_by_" + base.gameObject.name);
		}
		else
		{
			this.CamHolder = new GameObject("EmptyCamera_Held_by_" + base.gameObject.name);
		}
		this.CamHolder.transform.position = base.transform.position + base.transform.forward * this.Zoom;
		this.CamHolder.transform.rotation = base.transform.rotation;
		if (base.transform.parent != null)
		{
			this.CamHolder.transform.parent = base.transform.parent;
		}
		base.transform.parent = this.CamHolder.transform;
		base.transform.localPosition = Vector3.zero;
		base.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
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
		// Here a non-initial rig keeps its Camera enabled, while its AudioListener is still turned
		// off.
		if (!this.InitialCamera)
		{
			base.enabled = true;
			if (base.GetComponent<AudioListener>() != null)
			{
				base.GetComponent<AudioListener>().enabled = false;
			}
			base.GetComponent<Camera>().enabled = true;
			return;
		}
		if (H_camera.CurCamera == null)
		{
			H_camera.CurCamera = this;
			// Sets the sort mode from a cast number rather than the CustomAxis used in Start.
			base.GetComponent<Camera>().transparencySortMode = (TransparencySortMode)7;
			if (H_camera.CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				H_input.Hide_Cursor();
			}
			else
			{
				H_input.Show_Cursor();
			}
			Camera.SetupCurrent(base.GetComponent<Camera>());
			return;
		}
		// An initial rig that is not first turns off its script, AudioListener and Camera.
		base.enabled = false;
		if (base.GetComponent<AudioListener>() != null)
		{
			base.GetComponent<AudioListener>().enabled = false;
		}
		base.GetComponent<Camera>().enabled = false;
	}

	// Token: 0x06001F1C RID: 7964 RVA: 0x000DE766 File Offset: 0x000DC966
	public static void CamShakBaseShove(float powerDefault30)
	{
		// Adds to CamShk with no bound; the next _LateUpdate clamps it. Example: CamShk 3 plus 30
		// gives 33, which becomes 4 with the default MaximalShakingAccumulation.
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	// Token: 0x04001DAB RID: 7595
	public bool InitialCamera;

	// Token: 0x04001DAC RID: 7596
	public bool LockCameraControl;

	// Token: 0x04001DAD RID: 7597
	public static H_camera CurCamera;

	// Token: 0x04001DB0 RID: 7600
	public GameObject CamHolder;

	// Token: 0x04001DB1 RID: 7601
	public bool Smooth_Camera_Paning = true;

	// Token: 0x04001DB2 RID: 7602
	public bool Smooth_Camera_Rotation;

	// Token: 0x04001DB3 RID: 7603
	public bool InHand_Mode;

	// Token: 0x04001DB4 RID: 7604
	public bool Pan_2D;

	// Token: 0x04001DB5 RID: 7605
	public Transform Pan_As_Align_To_Object;

	// Token: 0x04001DB6 RID: 7606
	public bool Pan_By_LMB_or_Finger;

	// Token: 0x04001DB7 RID: 7607
	public bool Pan_By_RMB_or_TwoFingers;

	// Token: 0x04001DB8 RID: 7608
	public bool Pan_By_Gamepad_Arrows;

	// Token: 0x04001DB9 RID: 7609
	public bool Pan_By_Gamepad_LStick;

	// Token: 0x04001DBA RID: 7610
	public bool Pan_By_Gamepad_RStick;

	// Token: 0x04001DBB RID: 7611
	public bool Pan_By_Keyboard;

	// Token: 0x04001DBC RID: 7612
	public KeyCode Pan_key_Up = KeyCode.E;

	// Token: 0x04001DBD RID: 7613
	public KeyCode Pan_key_Down = KeyCode.D;

	// Token: 0x04001DBE RID: 7614
	public KeyCode Pan_key_Left = KeyCode.S;

	// Token: 0x04001DBF RID: 7615
	public KeyCode Pan_key_Right = KeyCode.F;

	// Token: 0x04001DC0 RID: 7616
	public bool Pan_Limit;

	// Token: 0x04001DC1 RID: 7617
	public Vector2 Pan_Limit_X_min_max;

	// Token: 0x04001DC2 RID: 7618
	public Vector2 Pan_Limit_Y_min_max;

	// Token: 0x04001DC3 RID: 7619
	public Vector2 Pan_Limit_Z_min_max;

	// Token: 0x04001DC4 RID: 7620
	public Transform Rot_As_Fallow_object;

	// Token: 0x04001DC5 RID: 7621
	public bool Rot_Limited_X;

	// Token: 0x04001DC6 RID: 7622
	public float Rot_Limit_X_direction;

	// Token: 0x04001DC7 RID: 7623
	public float Rot_Limit_X_value;

	// Token: 0x04001DC8 RID: 7624
	public bool Rot_Limited_Z;

	// Token: 0x04001DC9 RID: 7625
	public float Rot_Limit_Z_direction;

	// Token: 0x04001DCA RID: 7626
	public float Rot_Limit_Z_value;

	// Token: 0x04001DCB RID: 7627
	public bool Rot_By_MouseMove;

	// Token: 0x04001DCC RID: 7628
	public bool Rot_By_MouseMove_lock_cursor = true;

	// Token: 0x04001DCD RID: 7629
	public bool Rot_By_LMB_or_Finger;

	// Token: 0x04001DCE RID: 7630
	public bool Rot_By_RMB_or_TwoFingers;

	// Token: 0x04001DCF RID: 7631
	public bool Rot_By_Gamepad_Arrows;

	// Token: 0x04001DD0 RID: 7632
	public bool Rot_By_Gamepad_LStick;

	// Token: 0x04001DD1 RID: 7633
	public bool Rot_By_Gamepad_RStick;

	// Token: 0x04001DD2 RID: 7634
	public bool Rot_By_Keyboard;

	// Token: 0x04001DD3 RID: 7635
	public KeyCode Rot_key_Up = KeyCode.UpArrow;

	// Token: 0x04001DD4 RID: 7636
	public KeyCode Rot_key_Down = KeyCode.DownArrow;

	// Token: 0x04001DD5 RID: 7637
	public KeyCode Rot_key_Left = KeyCode.LeftArrow;

	// Token: 0x04001DD6 RID: 7638
	public KeyCode Rot_key_Right = KeyCode.RightArrow;

	// Token: 0x04001DD7 RID: 7639
	public bool Zoom_By_Keyboard;

	// Token: 0x04001DD8 RID: 7640
	public bool Zoom_By_Doubletap_or_Click;

	// Token: 0x04001DD9 RID: 7641
	public KeyCode ZoomIn_key = KeyCode.Z;

	// Token: 0x04001DDA RID: 7642
	public KeyCode ZoomOut_key = KeyCode.X;

	// Token: 0x04001DDB RID: 7643
	public bool Zoom_Gamepad_Arrows;

	// Token: 0x04001DDC RID: 7644
	public bool Zoom_Gamepad_Left_Stick;

	// Token: 0x04001DDD RID: 7645
	public bool Zoom_Gamepad_Right_Stick;

	// Token: 0x04001DDE RID: 7646
	public float Zoom = 3f;

	// Token: 0x04001DDF RID: 7647
	public float Zoom_min = 2f;

	// Token: 0x04001DE0 RID: 7648
	public float RegularCameraShakingPower;

	// Token: 0x04001DE1 RID: 7649
	public float PaningX;

	// Token: 0x04001DE2 RID: 7650
	public float PaningY;

	// Token: 0x04001DE3 RID: 7651
	public float PaningZ;

	// Token: 0x04001DE4 RID: 7652
	public float Rot_X;

	// Token: 0x04001DE5 RID: 7653
	public float Rot_Z;

	// Token: 0x04001DE6 RID: 7654
	public float Rot_Y;

	// Token: 0x04001DE7 RID: 7655
	private float Zoom_targ;

	// Token: 0x04001DE8 RID: 7656
	private float PaningX_targ;

	// Token: 0x04001DE9 RID: 7657
	private float PaningY_targ;

	// Token: 0x04001DEA RID: 7658
	private float PaningZ_targ;

	// Token: 0x04001DEB RID: 7659
	private float CalcValue;

	// Token: 0x04001DEC RID: 7660
	private float TARGposOfsX;

	// Token: 0x04001DED RID: 7661
	private float TARGposOfsY;

	// Token: 0x04001DEE RID: 7662
	private float TARGposOfsZ;

	// Token: 0x04001DEF RID: 7663
	private float posOfsX;

	// Token: 0x04001DF0 RID: 7664
	private float posOfsY;

	// Token: 0x04001DF1 RID: 7665
	private float posOfsZ;

	// Token: 0x04001DF2 RID: 7666
	private float CamShk;

	// Token: 0x04001DF3 RID: 7667
	private float CamShkCnt;

	// Token: 0x04001DF4 RID: 7668
	private float randYkeep;

	// Token: 0x04001DF5 RID: 7669
	private float randXkeep;

	// Token: 0x04001DF6 RID: 7670
	private float randZkeep;

	// Token: 0x04001DF7 RID: 7671
	private float YrotOfs;

	// Token: 0x04001DF8 RID: 7672
	private float XrotOfs;

	// Token: 0x04001DF9 RID: 7673
	private float ZrotOfs;

	// Token: 0x04001DFA RID: 7674
	private float Targ_Rot_X;

	// Token: 0x04001DFB RID: 7675
	private float Targ_Rot_Z;

	// Token: 0x04001DFC RID: 7676
	public int SmoothPowerPanMin0 = 17;

	// Token: 0x04001DFD RID: 7677
	public int SmoothPowerRotMin0 = 3;

	// Token: 0x04001DFE RID: 7678
	public float InHand_Amplituda = 110f;

	// Token: 0x04001DFF RID: 7679
	public float Pan_Speed = 3f;

	// Token: 0x04001E00 RID: 7680
	public bool Pan_As_Align_Active;

	// Token: 0x04001E01 RID: 7681
	public float Rot_Speed = 1f;

	// Token: 0x04001E02 RID: 7682
	public bool Rot_As_Fallow_Active;

	// Token: 0x04001E03 RID: 7683
	public float Zoom_speed = 1f;

	// Token: 0x04001E04 RID: 7684
	public float Zoom_max = 100f;

	// Token: 0x04001E05 RID: 7685
	public float MaximalShakingAccumulation = 4f;

	// Token: 0x04001E06 RID: 7686
	public float ShakingFalloffSpeed = 1.5f;

	// Token: 0x04001E07 RID: 7687
	public float ShakingAmplitude = 1f;

	// Token: 0x04001E08 RID: 7688
	public float ShakingFrequencyMin = 0.008f;

	// Token: 0x04001E09 RID: 7689
	public float ShakingFrequencyMax = 0.5f;
}
