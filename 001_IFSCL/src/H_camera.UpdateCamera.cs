/*
 * Runs one frame of an orbit-style camera rig. It adds hand-held sway and shake to the camera's
 * own local position and rotation, then moves and turns the camera's parent pivot from pan,
 * rotation and zoom input. Mouse or touch (H_input), keyboard and gamepad (H_Gamepad) input
 * changes the raw fields PaningX/Y/Z, Rot_X, Rot_Z and Zoom. Limits are applied to those fields,
 * then the *_targ and Targ_ fields are smoothed toward them through H_math and written to the
 * pivot and to the camera's local z. LockCameraControl skips only the input blocks, so rotation
 * follow, limits and smoothing still run while it is set.
 */
using UnityEngine;

public partial class H_camera : MonoBehaviour {
	
	void UpdateCamera()
	{
		if(InHand_Mode)
		{
			// CalcValue is a countdown in seconds. When it drops below zero, a new target offset
			// is picked on each axis within ±InHand_Amplituda, and the next pick is scheduled 0.5
			// to 1.5 seconds later.
			CalcValue -= Time.deltaTime;
			
			if(CalcValue < 0)
			{
				CalcValue = UnityEngine.Random.Range(0.5f,1.5f);
				
				TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda,InHand_Amplituda);
				TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda,InHand_Amplituda);
				TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda,InHand_Amplituda);
			}
			
			// Each axis keeps its value from before the H_math call and subtracts the new value,
			// so localPosition is shifted by old minus new rather than set, and other changes to
			// localPosition survive. Example: posOfsX going from 0.20 to 0.15 adds 0.05 to x.
			float KeepposOfsX = posOfsX;
			H_math.Approach(ref posOfsX,TARGposOfsX,0,1);
			KeepposOfsX -= posOfsX;
			
			float KeepposOfsY = posOfsY;
			H_math.Follow(ref posOfsY,TARGposOfsY,0,2);
			KeepposOfsY -= posOfsY;
			
			float KeepposOfsZ = posOfsZ;
			H_math.Follow(ref posOfsZ,TARGposOfsZ,0,3);
			KeepposOfsZ -= posOfsZ;
			
			transform.localPosition += new Vector3(KeepposOfsX,KeepposOfsY,KeepposOfsZ);
		}
		
		float KeepXrotOfs = XrotOfs;
		float KeepYrotOfs = YrotOfs;
		float KeepZrotOfs = ZrotOfs;
		// Shake strength is the larger of the accumulated CamShk and RegularCameraShakingPower, so
		// a regular shake keeps running after CamShk has decayed to zero.
		float RSpw = CamShk;
		if(RegularCameraShakingPower > RSpw)RSpw = RegularCameraShakingPower;
		
		if(RSpw > 0)
		{
			// CamShk is capped at MaximalShakingAccumulation, then decays by ShakingFalloffSpeed
			// per second. It snaps to zero below 0.001 so that it ends instead of shrinking
			// forever.
			if(CamShk>MaximalShakingAccumulation)CamShk = MaximalShakingAccumulation;
			if(CamShk>0){CamShk-= ShakingFalloffSpeed * Time.deltaTime;if(CamShk<0.001f){CamShk = 0.0f;}}
			
			// CamShkCnt drops by 0.06 per second. When it runs out, it draws a new interval from
			// ShakingFrequencyMin..ShakingFrequencyMax and new per-axis rotation rates scaled by
			// RSpw, which stay fixed until the next draw.
			CamShkCnt -= 0.001f * 60f * Time.deltaTime;
			if(CamShkCnt < 0)
			{
				CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin,ShakingFrequencyMax);
				randYkeep = UnityEngine.Random.Range(-ShakingAmplitude,ShakingAmplitude) * RSpw*100*85/15;
				randXkeep = UnityEngine.Random.Range(-ShakingAmplitude,ShakingAmplitude) * RSpw*50/95*11;
				randZkeep = UnityEngine.Random.Range(-ShakingAmplitude,ShakingAmplitude) * RSpw*100/12/2;
			}
			
			XrotOfs += randXkeep*Time.deltaTime;
			YrotOfs += randYkeep*Time.deltaTime;
			ZrotOfs += randZkeep*Time.deltaTime;
		}
		
		// These calls run every frame, whether or not the camera is shaking, and update each
		// rotation offset in place with a target of zero.
		H_math.Damp(ref XrotOfs,0.0f,1,2);
		H_math.Ease(ref YrotOfs,0.0f,3,0);
		H_math.Follow(ref ZrotOfs,0.0f,0,4);
		
		// As with the hand-held offsets, only this frame's change (old minus new) is applied: to
		// position with fixed scale factors, and to the local Euler angles. Rotation set elsewhere
		// is therefore added to rather than overwritten.
		KeepXrotOfs -= XrotOfs;
		KeepYrotOfs -= YrotOfs;
		KeepZrotOfs -= ZrotOfs;
		transform.localPosition += new Vector3(KeepYrotOfs/1*100/12*85+KeepYrotOfs/1*100/85*13-KeepYrotOfs/1*53/88*51,KeepXrotOfs/3/2+KeepXrotOfs/4*39/3*85,KeepZrotOfs/3/4*49/55*51);
		
		var localRot = transform.localRotation.eulerAngles;
		transform.localRotation = Quaternion.Euler(localRot.x + KeepXrotOfs,localRot.y + KeepYrotOfs,localRot.z + KeepZrotOfs);
		
		if (!LockCameraControl)
		{
			//clac pan plane rotation
			float Pln_sin = -H_math.GRADsin(Rot_Z);
			// Pln_sin and Pln_cos come from Rot_Z, which drives yaw. They turn 3D pan input into
			// X/Z motion relative to the direction the pivot faces.
			float Pln_cos = -H_math.GRADcos(Rot_Z);
			
			
			//Pan As_Align_To_Object
			if(Pan_As_Align_To_Object != null && Pan_As_Align_Active)
			{
				// The align object sets the pan position outright. The input blocks below then add
				// to it, and while align is active the next frame overwrites it again.
				PaningX = Pan_As_Align_To_Object.position.x;
				PaningY = Pan_As_Align_To_Object.position.y;
				PaningZ = Pan_As_Align_To_Object.position.z;
			}

			//Pan by LMB
			if(Pan_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
			{
				// With Pan_2D the drag moves on X/Y; otherwise it moves on X/Z, rotated by the
				// plane sine and cosine.
				if(Pan_2D)
				{
					PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
					PaningY -= H_input.Frame_delta[0].y * Pan_Speed;
				}
				else
				{
					PaningX += H_input.Frame_delta[0].y * Pan_Speed * Pln_sin + H_input.Frame_delta[0].x * Pan_Speed * Pln_cos;
					PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * Pln_sin - H_input.Frame_delta[1].y * Pan_Speed * Pln_cos;
				}
			}

			if(Pan_By_RMB_or_TwoFingers && H_input.Moving[0])
			{
				if(Pan_2D)
				{
					PaningX -= H_input.Frame_delta[0].x * Pan_Speed;
					PaningY -= H_input.Frame_delta[1].y * Pan_Speed;
				}
				else
				{
					PaningX += H_input.Frame_delta[0].y * Pan_Speed * Pln_sin + H_input.Frame_delta[0].x * Pan_Speed * Pln_cos;
					PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * Pln_sin - H_input.Frame_delta[1].y * Pan_Speed * Pln_cos;
				}
			}
			
			//Pan by Keyboard
			if (Pan_By_Keyboard)
			{
				float x = 0;
				float y = 0;
				// When opposite keys are held, the later check wins: Down over Up, Right over
				// Left.
				if ( Input.GetKey(Pan_key_Up) )   { y = 1; }
				if ( Input.GetKey(Pan_key_Down) ) { y = -1; }
				if ( Input.GetKey(Pan_key_Left) ) { x = -1; }
				if ( Input.GetKey(Pan_key_Right) ){ x= 1; }
			
				if (x!=0 && y!=0)
				{
					// Scaling both axes by about 1/√2 keeps a diagonal at unit length, so (1,1)
					// becomes (0.707,0.707) and diagonal panning is no faster than straight
					// panning.
					y *= 0.707106f; 
					x *= 0.707106f;
				}
			
				if(Pan_2D)
				{
					PaningX += x * Pan_Speed;
					PaningY += y * Pan_Speed;
				}
				else
				{
					PaningX -= y * Pan_Speed * Pln_sin + x * Pan_Speed * Pln_cos;
					PaningZ += x * Pan_Speed * Pln_sin - y * Pan_Speed * Pln_cos;
				}
			}
			
			//Pan by Gamepad
			float gm_x = 0;
			float gm_y = 0;
			
			// The right stick is read only when the left stick is disabled or exactly at rest.
			// Held D-pad directions then replace the stick value on their axis. Stick Y is
			// negated.
			if (Pan_By_Gamepad_LStick)
			{
				gm_x = H_Gamepad.Input_LStick_X * 1;
				gm_y = -H_Gamepad.Input_LStick_Y * 1;
			} 
			if (Pan_By_Gamepad_RStick && gm_x == 0 && gm_y == 0)
			{
				gm_x = H_Gamepad.Input_RStick_X * 1;
				gm_y = -H_Gamepad.Input_RStick_Y * 1;
			} 
			if (Pan_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) 	 {gm_y = 1;}
				if (H_Gamepad.L_Down_KeyDowned)  {gm_y = -1;}
				if (H_Gamepad.L_Left_KeyDowned)  {gm_x = -1;}
				if (H_Gamepad.L_Right_KeyDowned) {gm_x= 1;}
				if (gm_x!=0 && gm_y!=0)
				{
					gm_y *= 0.707106f; 
					gm_x *= 0.707106f;
				}
			}
			// Gamepad pan is applied even when no input was read; zero values leave the position
			// unchanged.
			if(Pan_2D)
			{
				PaningX += gm_x * Pan_Speed;
				PaningY += gm_y * Pan_Speed;
			}
			else
			{
				PaningX -= gm_y * Pan_Speed * Pln_sin + gm_x * Pan_Speed * Pln_cos;
				PaningZ += gm_x * Pan_Speed * Pln_sin - gm_y * Pan_Speed * Pln_cos;
			}
			
		}
		// The limits sit outside the lock block, so they also constrain the align object's
		// position and apply while input is locked.
		if(Pan_Limit)
		{
			H_math.Clamp(ref PaningX,Pan_Limit_X_min_max.x,Pan_Limit_X_min_max.y);
			H_math.Clamp(ref PaningY,Pan_Limit_Y_min_max.x,Pan_Limit_Y_min_max.y);
			H_math.Clamp(ref PaningZ,Pan_Limit_Z_min_max.x,Pan_Limit_Z_min_max.y);
		}

		// The *_targ fields trail the raw pan values through two H_math passes per axis. Without
		// smoothing, they copy the raw values directly.
		if(Smooth_Camera_Paning)
		{
			H_math.Flow(ref PaningX_targ,PaningX,SmoothPowerPanMin0,SmoothPowerPanMin0+0);
			H_math.Approach(ref PaningY_targ,PaningY,SmoothPowerPanMin0,SmoothPowerPanMin0+1);
			H_math.Damp(ref PaningZ_targ,PaningZ,SmoothPowerPanMin0,SmoothPowerPanMin0+0);
			
			H_math.Ease(ref PaningX_targ,PaningX,SmoothPowerPanMin0,SmoothPowerPanMin0+0);
			H_math.Follow(ref PaningY_targ,PaningY,SmoothPowerPanMin0,SmoothPowerPanMin0+1);
			H_math.Flow(ref PaningZ_targ,PaningZ,SmoothPowerPanMin0,SmoothPowerPanMin0+0);
		}
		else
		{
			PaningX_targ = PaningX;
			PaningY_targ = PaningY;
			PaningZ_targ = PaningZ;
		}
		
		// A top-level pivot gets a world position; a nested pivot gets a local position, so it
		// moves within its own parent.
		if(transform.parent.parent == null)
		{
			Vector3 keepPanPositon = transform.parent.position;
			keepPanPositon.x = PaningX_targ;
			keepPanPositon.y = PaningY_targ;
			keepPanPositon.z = PaningZ_targ;
			transform.parent.position = keepPanPositon;
		}else{
			Vector3 keepPanlocalPositon = transform.parent.localPosition;
			keepPanlocalPositon.x = PaningX_targ;
			keepPanlocalPositon.y = PaningY_targ;
			keepPanlocalPositon.z = PaningZ_targ;
			transform.parent.localPosition = keepPanlocalPositon;
		}
		
		//Rot As_Fallow_object
		
		if(Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
		{
			// The look direction runs from the pivot to the followed object. Its Euler x becomes
			// Rot_X and its Euler y becomes Rot_Z. Because this is set every frame, rotation input
			// does not accumulate across frames while follow is active.
			Quaternion dirRot = Quaternion.LookRotation(Rot_As_Fallow_object.position-transform.parent.position);
			Rot_X = dirRot.eulerAngles.x;
			Rot_Z = dirRot.eulerAngles.y;
		}
		
		if (!LockCameraControl)
		{
			//Rot by Mouse Move
			if(Rot_By_MouseMove)
			{
				// The cursor is only ever locked here; nothing in this method releases it.
				if(Rot_By_MouseMove_lock_cursor)
				{
					if(Cursor.lockState != CursorLockMode.Locked)
					{
						Cursor.lockState = CursorLockMode.Locked;
					}
				}
				// Mouse axes are scaled by H_input.DivMultiplayer. By default, moving the mouse up
				// lowers Rot_X and moving it right raises Rot_Z.
				float X_axis = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 1; 
				float Y_axis = Input.GetAxis("Mouse Y") * H_input.DivMultiplayer * 1;
				
				if(H_input.Invert_Y_axis)
				{
					Rot_X += Y_axis * Rot_Speed;
				}
				else
				{
					Rot_X += -Y_axis * Rot_Speed;
				}
				if(H_input.Invert_X_axis)
				{
					Rot_Z += -X_axis * Rot_Speed;
				}else
				{
					Rot_Z += X_axis * Rot_Speed;
				}
			}
			
			//Rot by LMB
			if(Rot_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1])
			{
				if(H_input.Invert_Y_axis)
				{
					Rot_X += H_input.Frame_delta[1].y * Rot_Speed;
				}else
				{
					Rot_X += -H_input.Frame_delta[0].y * Rot_Speed;
				}
				
				
				if(H_input.Invert_X_axis)
				{
					Rot_Z += -H_input.Frame_delta[1].x * Rot_Speed;
				}else
				{
					Rot_Z += H_input.Frame_delta[1].x * Rot_Speed;
				}
			}

			if(Rot_By_RMB_or_TwoFingers && H_input.Moving[0])
			{
				if(H_input.Invert_Y_axis)
				{
					Rot_X += H_input.Frame_delta[0].y * Rot_Speed;
				}else
				{
					Rot_X += -H_input.Frame_delta[0].y * Rot_Speed;
				}
				
				
				if(H_input.Invert_X_axis)
				{
					Rot_Z += -H_input.Frame_delta[1].x * Rot_Speed;
				}else
				{
					Rot_Z += H_input.Frame_delta[1].x * Rot_Speed;
				}
			}
			
			// x and y gather keyboard and gamepad rotation for one shared apply step below. They
			// follow the same last-key-wins and diagonal scaling rules as panning.
			float x = 0;
			float y = 0;
			//Rot By Keyboard
			if (Rot_By_Keyboard)
			{
				if (Input.GetKey(Rot_key_Up)) 	 {y = 1;}
				if (Input.GetKey(Rot_key_Down))  {y = -1;}
				if (Input.GetKey(Rot_key_Left))  {x = 1;}
				if (Input.GetKey(Rot_key_Right)) {x = -1;}
			
				if (x!=0 && y!=0)
				{
					y *= 0.707106f; 
					x *= 0.707106f;
				}
			}
			
			//Rot By Gamepad
			if (Rot_By_Gamepad_LStick)
			{
				// These lines assign rather than add, so with the left stick enabled its value
				// replaces any keyboard direction set above, even when the stick is at rest.
				x= -H_Gamepad.Input_LStick_X * 1;
				y= H_Gamepad.Input_LStick_Y * 1;
			} 
			if (Rot_By_Gamepad_RStick && x == 0 && y == 0)
			{
				x = -H_Gamepad.Input_RStick_X * 1;
				y = H_Gamepad.Input_RStick_Y * 1;
			} 
			if (Rot_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) 	 {y = 1;}
				if (H_Gamepad.L_Down_KeyDowned)  {y = -1;}
				if (H_Gamepad.L_Left_KeyDowned)  {x = 1;}
				if (H_Gamepad.L_Right_KeyDowned) {x= -1;}
				if (x!=0 && y!=0)
				{
					y *= 0.707106f; 
					x *= 0.707106f;
				}
			}
			if(H_input.Invert_Y_axis)
			{
				Rot_X += y * Rot_Speed;
			}else
			{
				Rot_X += -y * Rot_Speed;
			}
			
			if(H_input.Invert_X_axis)
			{
				Rot_Z += -x * Rot_Speed;
			}else
			{
				Rot_Z += x * Rot_Speed;
			}
		}
		if(Rot_Limited_X)
		{
			// RLD is shifted to be non-negative. Rot_X is brought down to at most 180, then raised
			// in 360 steps until RLD minus Rot_X is at most 180, so both values are compared on
			// the same turn. Example: RLD 350 and Rot_X 10 gives 370, which is then held within
			// 350±Rot_Limit_X_value.
			float RLD = Rot_Limit_X_direction;
			while(RLD<0){RLD+=360;}
			
			while(Rot_X > 180){Rot_X-=360;}
			while(RLD-Rot_X > 180){Rot_X+=360;}
			
			H_math.Limit(ref Rot_X,RLD-Rot_Limit_X_value,RLD + Rot_Limit_X_value);
			H_math.Limit(ref Targ_Rot_X,RLD-Rot_Limit_X_value,RLD + Rot_Limit_X_value);
		}
		//Limits
		if(Rot_Limited_Z)
		{
			float RLD = Rot_Limit_Z_direction;
			while(RLD<0){RLD+=360;}
			
			while(Rot_Z > 180){Rot_Z-=360;}
			while(RLD-Rot_Z > 180){Rot_Z+=360;}
			
			H_math.Limit(ref Rot_Z,RLD-Rot_Limit_Z_value,RLD + Rot_Limit_Z_value);
			H_math.Clamp(ref Targ_Rot_Z,RLD-Rot_Limit_Z_value,RLD + Rot_Limit_Z_value);
		}
		else
		{
			// Without a Z limit, yaw is wrapped into -180..180 with at most one 360 step per
			// frame.
			if(Rot_Z>180){Rot_Z-=360;}
			else if(Rot_Z<-180){Rot_Z+=360;}
		}
		
		if(Smooth_Camera_Rotation)
		{			
			// When Rot_Z is wrapped rather than limited, the Angle variants of the H_math calls
			// are used for yaw.
			if(Rot_Limited_Z)
			{
				H_math.Flow(ref Targ_Rot_Z,Rot_Z,SmoothPowerRotMin0,SmoothPowerRotMin0+1);
			}
			else
			{
				H_math.FlowAngle(ref Targ_Rot_Z,Rot_Z,SmoothPowerRotMin0,SmoothPowerRotMin0+0);
			}
			H_math.Approach(ref Targ_Rot_X,Rot_X,SmoothPowerRotMin0,SmoothPowerRotMin0+1);
			if(Rot_Limited_Z)
			{
				H_math.Damp(ref Targ_Rot_Z,Rot_Z,SmoothPowerRotMin0,SmoothPowerRotMin0+1);
			}
			else
			{
				H_math.DampAngle(ref Targ_Rot_Z,Rot_Z,SmoothPowerRotMin0,SmoothPowerRotMin0+1);
			}
			H_math.Ease(ref Targ_Rot_X,Rot_X,SmoothPowerRotMin0,SmoothPowerRotMin0+1);
		}
		else
		{
			Targ_Rot_Z = Rot_Z;
			Targ_Rot_X = Rot_X;
		}
		
		
		if(transform.parent.parent == null)
		{
			// Rot_Z feeds Euler y (yaw) and Rot_Y feeds Euler z (roll).
			transform.parent.rotation = Quaternion.Euler(Targ_Rot_X,Targ_Rot_Z,Rot_Y);
		}
		else
		{
			transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X,Targ_Rot_Z,Rot_Y);
		}
		
		//Zoom
		if (!LockCameraControl)
		{
			//Zoom by Keyboard
			if (Zoom_By_Keyboard)
			{
				if(H_input.Invert_Zoom)
				{
					// Holding both zoom keys cancels out, and H_input.Invert_Zoom swaps their
					// directions.
					if (Input.GetKey(ZoomIn_key)) 	{Zoom+= 1 * Zoom_speed;}
					if (Input.GetKey(ZoomOut_key)) 	{Zoom-= 1 * Zoom_speed;}
				}
				else
				{
					if (Input.GetKey(ZoomIn_key)) 	{Zoom-= 1 * Zoom_speed;}
					if (Input.GetKey(ZoomOut_key)) 	{Zoom+= 1 * Zoom_speed;}
				}
			}
			
			//Zoom by gamepad
			if (Zoom_Gamepad_Arrows)
			{
				if(H_input.Invert_Zoom)
				{
					if (H_Gamepad.L_Up_KeyDowned) 		{Zoom+= 1 * Zoom_speed;}
					if (H_Gamepad.L_Down_KeyDowned) 	{Zoom-= 1 * Zoom_speed;}
				}
				else
				{
					if (H_Gamepad.L_Up_KeyDowned) 		{Zoom-= 1 * Zoom_speed;}
					if (H_Gamepad.L_Down_KeyDowned) 	{Zoom+= 1 * Zoom_speed;}
				}
			}
			if (Zoom_Gamepad_Left_Stick)
			{
				if(H_input.Invert_Zoom)
				{
					Zoom-= H_Gamepad.Input_LStick_Y * 1 * Zoom_speed;
				}
				else
				{
					Zoom+= H_Gamepad.Input_LStick_Y * 1 * Zoom_speed;
				}
			}
			if (Zoom_Gamepad_Right_Stick)
			{
				if(H_input.Invert_Zoom)
				{
					Zoom-= H_Gamepad.Input_RStick_Y * 1 * Zoom_speed;
				}
				else
				{
					Zoom+= H_Gamepad.Input_RStick_Y * 1 * Zoom_speed;
				}
			}
			
			
			//Toggle Zoom by doubletap
			if(Zoom_By_Doubletap_or_Click)
			{
				if(H_input.DoubleClickTap)
				{
					// A double click or tap jumps to whichever end is farther from the current
					// zoom. Example: with Zoom_min 2, Zoom_max 10 and Zoom 4, dist1 is 6 and dist0
					// is 2, so Zoom becomes 10.
					float dist1 = Mathf.Abs(Zoom-Zoom_max);
					float dist0 = Mathf.Abs(Zoom-Zoom_min);
					if(dist1>dist0)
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
		// The clamp sits outside the lock block, so a locked camera also stays in range. Zoom_targ
		// is smoothed with the pan smoothing power.
		H_math.Clamp(ref Zoom,Zoom_min,Zoom_max);
		
		//smooth
		H_math.Smooth(ref Zoom_targ,Zoom,SmoothPowerPanMin0,SmoothPowerPanMin0+0);
		H_math.Approach(ref Zoom_targ,Zoom,SmoothPowerPanMin0,SmoothPowerPanMin0+0);	
		
		// The camera sits Zoom_targ units behind the pivot along local z, plus the hand-held
		// posOfsZ. Setting z outright replaces any z change added to localPosition earlier in this
		// frame.
		Vector3 kp_zoom = transform.localPosition;
		kp_zoom.z = -Zoom_targ + posOfsZ;
		transform.localPosition = kp_zoom;
	}
}
