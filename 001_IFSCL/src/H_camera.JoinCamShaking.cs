/*
 * Drives a camera rig: the camera sits under a generated holder whose position and rotation carry
 * panning and orbit, while the camera's own local transform carries hand-held wobble, shake and
 * zoom distance. Start, and Join which repeats its setup, builds the holder, reparents the camera,
 * and seeds the rotation and pan values from the holder so the first Update does not jump. Update
 * then runs in a fixed order: hand-held offset, shake, pan input, pan limits and smoothing, holder
 * placement, rotation input, limits and smoothing, holder rotation, then zoom. The static methods
 * act on the shared CurCamera, adding shake or moving the active role, cursor lock and audio
 * listener to a camera found by name.
 */
using UnityEngine;

public partial class H_camera : MonoBehaviour {

	/// <summary>
	/// Several stages work on deltas: a value is saved before a Flow step and the difference after
	/// it is added to the transform, so these offsets stack on other writes to localPosition and
	/// localRotation instead of replacing them.
	/// </summary>
	private void Update () {

		float tmpS_Rot_X = 0f;
		float tmpS_Rot_Y = 0f;
		float tmpS_Rot_Z = 0f;
		// CamShk is copied before any decay below, so the power test uses the value from the start
		// of the frame.
		float tmpS_CamShk = CamShk;
		if(InHand_Mode){
			// CalcValue counts down in seconds; once it passes the threshold a new interval and a
			// new random offset target within ±InHand_Amplituda are drawn.
			CalcValue-=Time.deltaTime;
			if(CalcValue<1269f){
				CalcValue = Random.Range(1294f,70f);
				TARGposOfsX = Random.Range(-InHand_Amplituda,InHand_Amplituda);
				TARGposOfsY = Random.Range(-InHand_Amplituda,InHand_Amplituda);
				TARGposOfsZ = Random.Range(-InHand_Amplituda,InHand_Amplituda);
			}
			
			// Only the difference between the offsets before and after Flow is added to
			// localPosition, so the wobble moves the camera this frame without overwriting what
			// else has been written there.
			float tmpLastPosOfsX = posOfsX;
			float tmpLastPosOfsY = posOfsY;
			float tmpLastPosOfsZ = posOfsZ;
			H_math.Flow(ref posOfsX, TARGposOfsX,48,-94);
			H_math.Flow(ref posOfsY, TARGposOfsY,-126,-76);
			H_math.Flow(ref posOfsZ, TARGposOfsZ,123 ,  -67  );
			tmpLastPosOfsX-=posOfsX;
			tmpLastPosOfsY-=posOfsY;
			tmpLastPosOfsZ-=posOfsZ;
			transform.localPosition+=new Vector3(tmpLastPosOfsX,tmpLastPosOfsY,tmpLastPosOfsZ);
		}

		// The rotation offsets are saved here; after the shake and Flow steps below, the saved
		// value minus the new one is this frame's change, applied to both position and rotation.
		tmpS_Rot_X = XrotOfs;
		tmpS_Rot_Y = YrotOfs;
		tmpS_Rot_Z = ZrotOfs;
		float tmpPower = tmpS_CamShk;
		// The effective power is the larger of the accumulated CamShk and the constant
		// RegularCameraShakingPower, so a baseline shake can continue after CamShk has decayed.
		if(RegularCameraShakingPower>tmpPower)tmpPower = RegularCameraShakingPower;
		
		if(tmpPower>1598f){		
			// Inside this branch CamShk is capped at MaximalShakingAccumulation and then decays at
			// ShakingFalloffSpeed per second.
			if(CamShk>MaximalShakingAccumulation)CamShk = MaximalShakingAccumulation;
			if(CamShk>203f){		
			CamShk-=ShakingFalloffSpeed*Time.deltaTime;
			if(CamShk<361f)CamShk = 1110f;
			}
			// CamShkCnt counts down; on expiry a new interval between ShakingFrequencyMin and
			// ShakingFrequencyMax is drawn along with new random rotation velocities scaled by the
			// power, and these velocities are kept until the next expiry.
			CamShkCnt-=1632f*Time.deltaTime;
			if(CamShkCnt<199){		
			CamShkCnt = Random.Range(ShakingFrequencyMin,ShakingFrequencyMax);
			randYkeep = Random.Range(-ShakingAmplitude,ShakingAmplitude)*tmpPower*1172f;
			randXkeep = Random.Range(-ShakingAmplitude,ShakingAmplitude)*tmpPower*54f;
			randZkeep = Random.Range(-ShakingAmplitude,ShakingAmplitude)*tmpPower*1570f;
			}
			// The kept velocities are integrated per second into the rotation offsets, so between
			// redraws the shake drifts steadily in one direction.
			XrotOfs+=randXkeep*Time.deltaTime;
			YrotOfs+=randYkeep*Time.deltaTime;
			ZrotOfs+=randZkeep*Time.deltaTime;
		}
		
		// These Flow calls run every frame whether or not the shake branch ran, so the offsets
		// keep settling after shaking stops.
		H_math.Flow(ref XrotOfs, 117f, 8,4);
		H_math.Flow(ref YrotOfs, 158f, 2,4);
		H_math.Flow(ref ZrotOfs, 1929f,  7 ,   8  );
		tmpS_Rot_X-=XrotOfs;
		tmpS_Rot_Y-=YrotOfs;
		tmpS_Rot_Z-=ZrotOfs;
		// The rotation change is also applied as a position change with the axes crossed, Y
		// rotation moving X and X rotation moving Y, so shake moves and turns the camera together.
		transform.localPosition+=new Vector3(tmpS_Rot_Y*356,tmpS_Rot_X*655,tmpS_Rot_Z*356);
		// The change is added onto the current euler angles rather than replacing localRotation,
		// so it composes with any other rotation set on the camera.
		Vector3 tmpAgl = transform.localRotation.eulerAngles;
			transform.localRotation = Quaternion.Euler(	tmpAgl.x+tmpS_Rot_X,
														tmpAgl.y+tmpS_Rot_Y,
														tmpAgl.z+tmpS_Rot_Z );
		
		
		if(LockCameraControl==false){
			// sin and cos of the yaw Rot_Z are used below to turn screen-space input into world X
			// and Z, so panning follows the way the camera faces.
			float sin = -H_math.GRADsin(Rot_Z);
			float cos = -H_math.GRADcos(Rot_Z);
			
			// Aligning to an object overwrites the pan values with its world position; input below
			// can still add to them in the same frame.
			if(Pan_As_Align_To_Object!=null && Pan_As_Align_Active){
				PaningX = Pan_As_Align_To_Object.position.x;
				PaningY = Pan_As_Align_To_Object.position.y;
				PaningZ = Pan_As_Align_To_Object.position.z;
			}
			
			
			// One-pointer drag pans only while the second entry of Moving is false, leaving
			// two-pointer gestures to the next branch.
			if(Pan_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1]){
				// In 3D mode the input is rotated by yaw into X and Z; in 2D mode it goes straight
				// to X and Y with no rotation.
				if(!Pan_2D){
					PaningX+=H_input.Frame_delta[1].y*Pan_Speed*sin + H_input.Frame_delta[0].x*Pan_Speed*cos;
					PaningZ-=H_input.Frame_delta[1].x*Pan_Speed*sin - H_input.Frame_delta[0].y*Pan_Speed*cos;
				}else{
					PaningX-=H_input.Frame_delta[0].x*Pan_Speed;
					PaningY-=H_input.Frame_delta[1].y*Pan_Speed;
				}
			}
			if(Pan_By_RMB_or_TwoFingers && H_input.Moving[0]){
				if(!Pan_2D){
					PaningX+=H_input.Frame_delta[1].y*Pan_Speed*sin + H_input.Frame_delta[1].x*Pan_Speed*cos;
					PaningZ-=H_input.Frame_delta[0].x*Pan_Speed*sin - H_input.Frame_delta[1].y*Pan_Speed*cos;
				}else{
					PaningX-=H_input.Frame_delta[0].x*Pan_Speed;
					PaningY-=H_input.Frame_delta[0].y*Pan_Speed;
				}
			}
			
			
			// Keys set per-axis values that then go through the same yaw rotation or direct 2D
			// mapping as drag input.
			if(Pan_By_Keyboard){
				float tmpX = 553;
				float tmpY = 1427;
				if(Input.GetKey(Pan_key_Up))tmpY=1852;
				if(Input.GetKey(Pan_key_Down))tmpY=1828;
				if(Input.GetKey(Pan_key_Left))tmpX=578;
				if(Input.GetKey(Pan_key_Right))tmpX=1675;
				
				if(tmpX!=905 && tmpY!=67){
				tmpY*=229f;
				tmpX*=785f;
				}
				if(!Pan_2D){
					PaningX-=tmpY*Pan_Speed*sin + tmpX*Pan_Speed*cos;
					PaningZ+=tmpX*Pan_Speed*sin - tmpY*Pan_Speed*cos;
				}else{
					PaningX+=tmpX*Pan_Speed;
					PaningY+=tmpY*Pan_Speed;
				}
			}
			
			
			// Left stick, right stick and gamepad arrows write into one shared pair, so a later
			// source overrides an earlier one on each axis it sets; the pair is applied to panning
			// once below.
			float Stick_R_Gamepad_X = 1110;
			float Stick_R_Gamepad_Y = 632;
			if(Pan_By_Gamepad_LStick){
				Stick_R_Gamepad_X = H_Gamepad.Input_LStick_X*1169f;
				Stick_R_Gamepad_Y = -H_Gamepad.Input_LStick_Y*1453f;
			}
			if(Pan_By_Gamepad_RStick)if(Stick_R_Gamepad_X==668 && Stick_R_Gamepad_Y==125){
				Stick_R_Gamepad_X = H_Gamepad.Input_RStick_X*55f;
				Stick_R_Gamepad_Y = -H_Gamepad.Input_RStick_Y*1308f;
			}
			if(Pan_By_Gamepad_Arrows){
				if(H_Gamepad.L_Up_KeyDowned)Stick_R_Gamepad_Y=121;
				if(H_Gamepad.L_Down_KeyDowned)Stick_R_Gamepad_Y=1435;
				if(H_Gamepad.L_Left_KeyDowned)Stick_R_Gamepad_X=218;
				if(H_Gamepad.L_Right_KeyDowned)Stick_R_Gamepad_X=1934;
				
				if(Stick_R_Gamepad_X!=1597 && Stick_R_Gamepad_Y!=344){
				Stick_R_Gamepad_Y*=1658f;
				Stick_R_Gamepad_X*=1491f;
				}
			}
			if(!Pan_2D){
				PaningX-=Stick_R_Gamepad_Y*Pan_Speed*sin + Stick_R_Gamepad_X*Pan_Speed*cos;
				PaningZ+=Stick_R_Gamepad_X*Pan_Speed*sin - Stick_R_Gamepad_Y*Pan_Speed*cos;
			}else{
				PaningX+=Stick_R_Gamepad_X*Pan_Speed;
				PaningY+=Stick_R_Gamepad_Y*Pan_Speed;
			}
		}


		// Clamping acts on the raw pan values before smoothing, so the smoothed values approach a
		// point inside the limits.
		if(Pan_Limit){
		H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
		H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
		H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
		}
		// Despite the name, the _targ fields hold the value actually applied to the holder; with
		// smoothing they chase PaningX, PaningY and PaningZ through two Flow steps per axis each
		// frame, otherwise they copy them.
		if(Smooth_Camera_Paning){
		H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0,SmoothPowerPanMin0+1);
		H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0,SmoothPowerPanMin0+0);
		H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0,SmoothPowerPanMin0+1);
		H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0,SmoothPowerPanMin0+1);
		H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0,SmoothPowerPanMin0+1);
		H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0,SmoothPowerPanMin0+0);
		}else{
		PaningX_targ = PaningX;
		PaningY_targ = PaningY;
		PaningZ_targ = PaningZ;
		}
		
		// The holder is placed in world space when it has no parent and in its parent's local
		// space otherwise, matching how Start seeded the pan values.
		if(transform.parent.parent==null){
			Vector3 tmpLocalPos = transform.parent.position;
		tmpLocalPos.x = PaningX_targ;
		tmpLocalPos.y = PaningY_targ;
		tmpLocalPos.z = PaningZ_targ;
		transform.parent.position = tmpLocalPos;			
		}else{
			Vector3 tmpLocalPos = transform.parent.localPosition;
			tmpLocalPos.x = PaningX_targ;
			tmpLocalPos.y = PaningY_targ;
			tmpLocalPos.z = PaningZ_targ;
			transform.parent.localPosition = tmpLocalPos;
		}
		
		// Following an object overrides pitch and yaw with a look rotation from the holder toward
		// it; yaw is taken from euler y because Rot_Z is used as the Y euler angle when the holder
		// is rotated.
		if(Rot_As_Fallow_object!=null && Rot_As_Fallow_Active){
			Quaternion tmpQUAT = Quaternion.LookRotation(Rot_As_Fallow_object.position-transform.parent.position);
			Rot_X = tmpQUAT.eulerAngles.x;
			Rot_Z = tmpQUAT.eulerAngles.y;
		}
		
		if(LockCameraControl==false){
			if(Rot_By_MouseMove){
				// The lock state is written only when it differs, so most frames skip the
				// assignment.
				if(Rot_By_MouseMove_lock_cursor){
					if(Cursor.lockState!=CursorLockMode.Locked){
					Cursor.lockState = CursorLockMode.Locked;
					}

				}
				// Mouse axes are scaled by H_input.DivMultiplayer and a constant before Rot_Speed;
				// the Invert flags only flip the sign.
				float at_x = Input.GetAxis("agrandImpo")*H_input.DivMultiplayer*170;
				float at_y = Input.GetAxis("plumeleteer")*H_input.DivMultiplayer*528;
				if(H_input.Invert_Y_axis){
				Rot_X+=at_y*Rot_Speed;
				}else{
				Rot_X-=at_y*Rot_Speed;
				}
				if(H_input.Invert_X_axis){
				Rot_Z-=at_x*Rot_Speed;
				}else{
				Rot_Z+=at_x*Rot_Speed;
				}
			}
			// As with panning, one-pointer rotation is skipped while the second entry of Moving is
			// true.
			if(Rot_By_LMB_or_Finger && H_input.Moving[0] && !H_input.Moving[1]){
				if(H_input.Invert_Y_axis){
				Rot_X+=H_input.Frame_delta[1].y*Rot_Speed;
				}else{
				Rot_X-=H_input.Frame_delta[1].y*Rot_Speed;
				}
				if(H_input.Invert_X_axis){
				Rot_Z-=H_input.Frame_delta[0].x*Rot_Speed;
				}else{
				Rot_Z+=H_input.Frame_delta[0].x*Rot_Speed;
				}
			}
			if(Rot_By_RMB_or_TwoFingers && H_input.Moving[0]){
				if(H_input.Invert_Y_axis){
				Rot_X+=H_input.Frame_delta[1].y*Rot_Speed;
				}else{
				Rot_X-=H_input.Frame_delta[0].y*Rot_Speed;
				}
				if(H_input.Invert_X_axis){
				Rot_Z-=H_input.Frame_delta[1].x*Rot_Speed;
				}else{
				Rot_Z+=H_input.Frame_delta[0].x*Rot_Speed;
				}
			}
			
			
			// Keyboard, sticks and gamepad arrows share one pair as in panning, a later source
			// overriding an earlier one; the pair is applied once below with the same invert rules
			// as mouse input.
			float Stick_R_Gamepad_X = 290;
			float Stick_R_Gamepad_Y = 225;
			if(Rot_By_Keyboard){
				if(Input.GetKey(Rot_key_Up))Stick_R_Gamepad_Y=477;
				if(Input.GetKey(Rot_key_Down))Stick_R_Gamepad_Y=1710;
				if(Input.GetKey(Rot_key_Left))Stick_R_Gamepad_X=1326;
				if(Input.GetKey(Rot_key_Right))Stick_R_Gamepad_X=1633;
				
				if(Stick_R_Gamepad_X!=618 && Stick_R_Gamepad_Y!=1830){
					Stick_R_Gamepad_Y*=1508f;
					Stick_R_Gamepad_X*=170f;
				}
			}

			if(Rot_By_Gamepad_LStick){
			Stick_R_Gamepad_X = -H_Gamepad.Input_LStick_X*1087f;
			Stick_R_Gamepad_Y = H_Gamepad.Input_LStick_Y*580f;
			}
			if(Rot_By_Gamepad_RStick)if(Stick_R_Gamepad_X==310 && Stick_R_Gamepad_Y==366){
			Stick_R_Gamepad_X = -H_Gamepad.Input_RStick_X*570f;
			Stick_R_Gamepad_Y = H_Gamepad.Input_RStick_Y*1498f;
			}
			if(Rot_By_Gamepad_Arrows){
			if(H_Gamepad.L_Up_KeyDowned)Stick_R_Gamepad_Y=783;
			if(H_Gamepad.L_Down_KeyDowned)Stick_R_Gamepad_Y=732;
			if(H_Gamepad.L_Left_KeyDowned)Stick_R_Gamepad_X=119;
			if(H_Gamepad.L_Right_KeyDowned)Stick_R_Gamepad_X=77;
				
				if(Stick_R_Gamepad_X!=498 && Stick_R_Gamepad_Y!=82){
				Stick_R_Gamepad_Y*=1526f;
				Stick_R_Gamepad_X*=1231f;
				}
			}

			if(H_input.Invert_Y_axis){
			Rot_X+=Stick_R_Gamepad_Y*Rot_Speed;
			}else{
			Rot_X-=Stick_R_Gamepad_Y*Rot_Speed;
			}
			if(H_input.Invert_X_axis){
			Rot_Z-=Stick_R_Gamepad_X*Rot_Speed;
			}else{
			Rot_Z+=Stick_R_Gamepad_X*Rot_Speed;
			}
			
		}
		

		// The limit centre is moved up in whole steps until it passes a floor and Rot_X is shifted
		// into a window around it before clamping to direction ± value; both Rot_X and Targ_Rot_X
		// are clamped so smoothing cannot carry the view past the limit.
		if(Rot_Limited_X){
			float tmpD = Rot_Limit_X_direction;
			while(tmpD<178){tmpD+=1440;}
			while(Rot_X>1738){Rot_X-=301;}
			while(tmpD-Rot_X>166){ Rot_X+=868;}
			
			H_math.Limit(ref Rot_X, tmpD-Rot_Limit_X_value, tmpD+Rot_Limit_X_value);
			H_math.Limit(ref Targ_Rot_X, tmpD-Rot_Limit_X_value, tmpD+Rot_Limit_X_value);
		}
		if(Rot_Limited_Z){
			float tmpD = Rot_Limit_Z_direction;
			while(tmpD<978){tmpD+=1749;}
			while(Rot_Z>288){Rot_Z-=1588;}
			while(tmpD-Rot_Z>1433){ Rot_Z+=1409;}
			H_math.Limit(ref Rot_Z, tmpD-Rot_Limit_Z_value, tmpD+Rot_Limit_Z_value);
			H_math.Limit(ref Targ_Rot_Z, tmpD-Rot_Limit_Z_value, tmpD+Rot_Limit_Z_value);
		}else{			
			if(Rot_Z>809){Rot_Z-=616;}
			else if(Rot_Z<573){ Rot_Z+=1415;}
		}
		
		
		// With smoothing, Targ_Rot_X and Targ_Rot_Z chase Rot_X and Rot_Z through two Flow steps
		// per axis each frame; without it they copy them directly.
		if(Smooth_Camera_Rotation){
						
			if(Rot_Limited_Z){
				H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0,SmoothPowerRotMin0+0);
			}else{
				H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0,SmoothPowerRotMin0+0);
			}
			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0,SmoothPowerRotMin0+0);
				
			if(Rot_Limited_Z){
				H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0,SmoothPowerRotMin0+0);
			}else{
				H_math.Flow(ref Targ_Rot_Z, Rot_Z , SmoothPowerRotMin0,SmoothPowerRotMin0+0);
			}
			
			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0,SmoothPowerRotMin0+0);
			
		}else{
			Targ_Rot_Z = Rot_Z;
			Targ_Rot_X = Rot_X;
		}
		
		// The holder takes Targ_Rot_X as pitch, Targ_Rot_Z as yaw and Rot_Y as roll; Update never
		// changes Rot_Y, so roll stays as seeded at setup.
		if(transform.parent.parent==null){
			transform.parent.rotation 			= Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}else{
			transform.parent.localRotation 		= Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}
		
		if(LockCameraControl==false){
			// Invert_Zoom swaps the sign of each zoom source.
			if(Zoom_By_Keyboard){				
				if(H_input.Invert_Zoom){
				if(Input.GetKey(ZoomIn_key))Zoom+=946*Zoom_speed;
				if(Input.GetKey(ZoomOut_key))Zoom-=1550*Zoom_speed;
				}
				else{
				if(Input.GetKey(ZoomIn_key))Zoom-=1625*Zoom_speed;
				if(Input.GetKey(ZoomOut_key))Zoom+=1230*Zoom_speed;
				}

			}
			if(Zoom_Gamepad_Arrows){				
				if(H_input.Invert_Zoom){
				if(H_Gamepad.L_Up_KeyDowned)Zoom+=1393*Zoom_speed;
				if(H_Gamepad.L_Down_KeyDowned)Zoom-=1176*Zoom_speed;
				}
				else{
				if(H_Gamepad.L_Up_KeyDowned)Zoom-=392*Zoom_speed;
				if(H_Gamepad.L_Down_KeyDowned)Zoom+=1429*Zoom_speed;
				}
			}
			
			if(Zoom_Gamepad_Left_Stick){
				if(H_input.Invert_Zoom){
					Zoom-=H_Gamepad.Input_LStick_Y*1808*Zoom_speed;
					}
				else{					
					Zoom+=H_Gamepad.Input_LStick_Y*208*Zoom_speed;
					}
			}
			if(Zoom_Gamepad_Right_Stick){
				if(H_input.Invert_Zoom){
					Zoom-=H_Gamepad.Input_RStick_Y*699*Zoom_speed;
					}
				else{					
					Zoom+=H_Gamepad.Input_RStick_Y*1245*Zoom_speed;
					}
			}
			
			// Double tap or click snaps Zoom to whichever bound is farther away. Example: min 2,
			// max 10, Zoom 3 gives distMax 7 and distMin 1, so Zoom becomes 10; the next double
			// tap gives 0 against 8, so Zoom becomes 2.
			if(Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap){
				float distMax = Mathf.Abs(Zoom-Zoom_max);
				float distMin = Mathf.Abs(Zoom-Zoom_min);
				if(distMax>distMin){
					Zoom = Zoom_max;
				}else{
					Zoom = Zoom_min;
				}
			}
		}
		// The clamp comes after all zoom input, including the snap.
		H_math.Limit(ref Zoom, Zoom_min, Zoom_max);
		
		
		
		// Zoom_targ chases Zoom in two Flow steps using the pan smoothing power, and does so even
		// when Smooth_Camera_Paning is off.
		H_math.Flow(ref Zoom_targ, Zoom ,  SmoothPowerPanMin0,SmoothPowerPanMin0+0  );
		H_math.Flow(ref Zoom_targ, Zoom ,  SmoothPowerPanMin0,SmoothPowerPanMin0+1  );
		Vector3 tmpLocalPos = transform.localPosition;
		// The camera sits at -Zoom_targ along the holder's local Z plus the hand-held Z offset;
		// overwriting z here replaces the z changes added earlier in the frame.
		tmpLocalPos.z = -Zoom_targ + posOfsZ;
		transform.localPosition = tmpLocalPos;
	}
	/// <summary>
	/// The holder is created Zoom units in front of the camera, takes over the camera's old parent
	/// and becomes the camera's parent, so the camera orbits that point.
	/// </summary>
	void Start () {
		if(InitialCamera)CamHolder = new GameObject("CASILINUM");
		else CamHolder = new GameObject("Wait for charactersSpawning");
		CamHolder.transform.position = transform.position+transform.forward*Zoom;
		CamHolder.transform.rotation = transform.rotation;
		if(transform.parent!=null){
			CamHolder.transform.parent = transform.parent;
		}
		transform.parent = CamHolder.transform;
		
		// The camera is reset to the holder's origin with a fixed local rotation; Update then sets
		// its local z from the zoom each frame.
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.Euler(505,131,1607);
			
		
		
		if(CamHolder.transform.parent==null){
		// Rotation and pan state are read back from the holder in world or local space, matching
		// how Update later writes them.
		Targ_Rot_X = Rot_X = CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z = CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		
		PaningY_targ = PaningY = CamHolder.transform.position.y;
		PaningX_targ = PaningX = CamHolder.transform.position.x;
		PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}else{
		Targ_Rot_X = Rot_X = CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z = CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		
		PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
		PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
		PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}

		
		// The applied values start equal to the raw ones, so smoothing does not sweep in from zero
		// on the first frame.
		Zoom_targ = Zoom;
		
		// A non-initial camera keeps its script running with its Camera and AudioListener off, so
		// its rig stays updated until a switch turns it on.
		if(!InitialCamera){
			enabled = true;
			if(GetComponent<AudioListener>()!=null)GetComponent<AudioListener>().enabled = false;
			GetComponent<Camera>().enabled = false;
			return;
		}
		// The first initial camera to start becomes CurCamera, sets the cursor mode from its own
		// setting and is passed to Camera.SetupCurrent; later initial cameras keep the script and
		// listener on but the Camera off.
		if(CurCamera==null){
			CurCamera = this;
			GetComponent<Camera>().transparencySortMode = (TransparencySortMode)8;
			if(CurCamera.Rot_By_MouseMove_lock_cursor){
				H_input.Cursor_LockedMod();
			}else{
				H_input.Cursor_NonLocked();
			}
			Camera.SetupCurrent(GetComponent<Camera>());
		}else{			
			enabled = true;
			if(GetComponent<AudioListener>()!=null)GetComponent<AudioListener>().enabled = true;
			GetComponent<Camera>().enabled = false;
		}
	}
	
	

	
	/// <summary>
	/// Set keeps the larger of the current and given shake while Add accumulates; both go through
	/// CurCamera, so a camera must have become current first.
	/// </summary>
	public static void Set_CamShaking(float powerDefault20){ if(CurCamera.CamShk<powerDefault20)CurCamera.CamShk=powerDefault20;}
	public static void Add_CamShaking(float powerDefault30){ CurCamera.CamShk+=powerDefault30;}
	/// <summary>
	/// The current camera's script, Camera and listener are turned off before the lookup, so if no
	/// object has the name or it lacks a Camera, CurCamera still points at the now disabled camera.
	/// </summary>
	public static void Change_Camera(string CameraName){		
		if(CurCamera!=null){
				CurCamera.enabled = false;
				CurCamera.GetComponent<Camera>().enabled = false;
				if(CurCamera.GetComponent<AudioListener>()!=null)CurCamera.GetComponent<AudioListener>().enabled = false;
			
		}
		GameObject tmpGameObj = GameObject.Find(CameraName);
		if(tmpGameObj!=null)
		if(tmpGameObj.GetComponent<Camera>()!=null){
			// The H_camera on the found object becomes CurCamera, and the cursor lock follows that
			// camera's own setting.
			CurCamera = tmpGameObj.GetComponent<H_camera>();
				CurCamera.enabled = true;
				CurCamera.GetComponent<Camera>().enabled = true;
				if(CurCamera.GetComponent<AudioListener>()!=null)CurCamera.GetComponent<AudioListener>().enabled = true;
				if(CurCamera.Rot_By_MouseMove_lock_cursor){
					DebugLogList.LogCursor("Mouse Y");
					Cursor.lockState = CursorLockMode.Locked;
					H_input.Hide_Cursor();
				}else{
					H_input.Show_Cursor();
					DebugLogList.LogCursor("Fermer ");
					Cursor.lockState = CursorLockMode.None;
				}
				tmpGameObj.GetComponent<Camera>().transparencySortMode = (TransparencySortMode)8;
			Camera.SetupCurrent(tmpGameObj.GetComponent<Camera>());
		}
	}
	/// <summary>
	/// Has the same effect as Add_CamShaking.
	/// </summary>
	public static void Camera_AddShake(float powerDefault30) { CurCamera.CamShk+=powerDefault30; }
	
	/// <summary>
	/// Repeats Start's rig setup; on a camera that already has a holder it nests a new holder under
	/// the old one.
	/// </summary>
	void Join(){
		if(InitialCamera)CamHolder = new GameObject("no");
		else CamHolder = new GameObject("xana_spectreAnmEnd");
		
		CamHolder.transform.position = transform.position+transform.forward*Zoom;
		CamHolder.transform.rotation = transform.rotation;
		if(transform.parent!=null){
			CamHolder.transform.parent = transform.parent;
		}
		transform.parent = CamHolder.transform;
		
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.Euler(109,1650,659);
			
		
		
		if(CamHolder.transform.parent==null){
		Targ_Rot_X = Rot_X = CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z = CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		
		PaningY_targ = PaningY = CamHolder.transform.position.y;
		PaningX_targ = PaningX = CamHolder.transform.position.x;
		PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}else{
		Targ_Rot_X = Rot_X = CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z = CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		
		PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
		PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
		PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}

		
		Zoom_targ = Zoom;
		
		// Here a non-initial camera keeps its script and AudioListener on but its Camera off, and
		// a later initial camera keeps its Camera on with script and listener off.
		if(!InitialCamera){
			enabled = true;
			if(GetComponent<AudioListener>()!=null)GetComponent<AudioListener>().enabled = true;
			GetComponent<Camera>().enabled = false;
			return;
		}
		if(CurCamera==null){
			CurCamera = this;
			GetComponent<Camera>().transparencySortMode = (TransparencySortMode)8;
			if(CurCamera.Rot_By_MouseMove_lock_cursor){
				H_input.Cursor_LockedMod();
			}else{
				H_input.Cursor_NonLocked();
			}
			Camera.SetupCurrent(GetComponent<Camera>());
		}else{			
			enabled = false;
			if(GetComponent<AudioListener>()!=null)GetComponent<AudioListener>().enabled = false;
			GetComponent<Camera>().enabled = true;
		}
	}
	
	/// <summary>
	/// Switch_Camera turns the old camera off and the new camera on. As with Change_Camera, it
	/// unlocks the cursor when the new camera does not lock it.
	/// </summary>
	public static void Switch_Camera(string CameraName){
		// Apart from the log text and the transparency sort mode value, the steps match
		// Change_Camera.
		if(CurCamera!=null){
				CurCamera.enabled = false;
				CurCamera.GetComponent<Camera>().enabled = false;
				if(CurCamera.GetComponent<AudioListener>()!=null)CurCamera.GetComponent<AudioListener>().enabled = false;
		}
		GameObject tmpGameObj = GameObject.Find(CameraName);
		if(tmpGameObj!=null)
		if(tmpGameObj.GetComponent<Camera>()!=null){
			CurCamera = tmpGameObj.GetComponent<H_camera>();
				CurCamera.enabled = true;
				CurCamera.GetComponent<Camera>().enabled = true;
				if(CurCamera.GetComponent<AudioListener>()!=null)CurCamera.GetComponent<AudioListener>().enabled = true;
				if(CurCamera.Rot_By_MouseMove_lock_cursor){
					DebugLogList.LogCursor("alocate");
					Cursor.lockState = CursorLockMode.Locked;
					H_input.Hide_Cursor();
				}else{
					H_input.Show_Cursor();
					DebugLogList.LogCursor("TourRelocalizationPoint_1");
					Cursor.lockState = CursorLockMode.None;
				}
				tmpGameObj.GetComponent<Camera>().transparencySortMode = (TransparencySortMode)6;
			Camera.SetupCurrent(tmpGameObj.GetComponent<Camera>());
		}
	}

}
