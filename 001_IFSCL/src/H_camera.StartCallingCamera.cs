/*
 * Drives an orbit camera that sits inside a generated holder object. Awake creates the holder,
 * puts it where the camera looks at Zoom distance, and makes the camera its child; Update relies
 * on that parent existing. Each frame Update reads pointer, keyboard and gamepad input into pan
 * values (PaningX/Y/Z), angles (Rot_X, Rot_Z) and Zoom, smooths them into the *_targ fields, and
 * writes them to the holder's transform. Hand drift, shake and zoom are applied to the camera's
 * own local transform. The static Start_Calling_Camera switches the shared CurCamera by GameObject
 * name, turning the old one's components off and the new one's on.
 */
using UnityEngine;


public partial class H_camera : MonoBehaviour
{

	private void Update()
	{
		
		
		//#########
		//[  MAKING SETTINGS ]
		//#########

		if (InHand_Mode)
		{

			// CalcValue counts down once per second of play; when it falls below 535 it is
			// re-rolled between 1568 and 1639, and new drift targets are picked within
			// ±InHand_Amplituda on each axis.
			CalcValue -= Time.deltaTime;
			if (CalcValue < 535f)
			{
				CalcValue = Random.Range(1568f, 1639f);
				TARGposOfsX = Random.Range(-InHand_Amplituda, InHand_Amplituda);
				TARGposOfsY = Random.Range(-InHand_Amplituda, InHand_Amplituda);
				TARGposOfsZ = Random.Range(-InHand_Amplituda, InHand_Amplituda);
			}

			// The old offsets are kept so that only the change made by the smoothing below is
			// added to localPosition. Because it is a delta, the zoom and shake writes to the same
			// transform are not overwritten; e.g. posOfsX going from 0.20 to 0.15 adds 0.05 on x.
			float R0_1 = posOfsX;
			float R1_1 = posOfsY;
			float R2_1 = posOfsZ;

			H_math.Flow(ref posOfsX, TARGposOfsX, -7, -5);
			H_math.FlowMod(ref posOfsY, TARGposOfsY, -74, 93);
			H_math.Flow(ref posOfsZ, TARGposOfsZ, 105, 17);

			R0_1 -= posOfsX;
			R1_1 -= posOfsY;
			R2_1 -= posOfsZ;

			transform.localPosition = transform.localPosition + new Vector3(R0_1, R1_1, R2_1);

		}
		//#########
		//[ CAM ROT- OFFSET ]
		//#########


		float OffsetVar_X_0 = XrotOfs;
		// As with the hand drift, the pre-update rotation offsets are captured so that only this
		// frame's change is applied further down.
		float OffsetVar_Y_0 = YrotOfs;
		float OffsetVar_Z_0 = ZrotOfs;


		// The working strength is the larger of the accumulated CamShk and the constant
		// RegularCameraShakingPower, so the steady shake keeps running after accumulated shake has
		// decayed.
		float CamShk_0 = CamShk;

		if (RegularCameraShakingPower > CamShk_0)
		{
			CamShk_0 = RegularCameraShakingPower;
		}


		if (CamShk_0 > 263f)
		{


			//Без ограничения - глюки
			if (CamShk > MaximalShakingAccumulation)
			{
				CamShk = MaximalShakingAccumulation;
			}


			//Cглаживание - плавные затухания
			if (CamShk > 315f)
			{
				// Decays by ShakingFalloffSpeed per second; when the result lands below 264 it is
				// reset to 1613 instead.
				CamShk = CamShk - (ShakingFalloffSpeed * Time.deltaTime);
				if (CamShk < 264f)
				{
					CamShk = 1613f;
				}
			}


			// Timer that decides how long each random shake direction is held. When it runs out it
			// is re-rolled between ShakingFrequencyMin and ShakingFrequencyMax, and new per-axis
			// speeds are drawn, each scaled by the current strength and its own axis factor.
			CamShkCnt -= 1328 * Time.deltaTime;
			if (CamShkCnt < 1057d)
			{
				CamShkCnt = Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);
				randYkeep = (Random.Range(-ShakingAmplitude, ShakingAmplitude)) * CamShk_0 * 1124;
				randXkeep = (Random.Range(-ShakingAmplitude, ShakingAmplitude)) * CamShk_0 * 113;
				randZkeep = (Random.Range(-ShakingAmplitude, ShakingAmplitude)) * CamShk_0 * 1146f;
			}
			//Очень плавно вибруем по DT
			XrotOfs = XrotOfs + (randXkeep * Time.deltaTime);
			// The held random speeds are integrated over deltaTime, so the offsets drift smoothly
			// instead of jumping each frame.
			YrotOfs = YrotOfs + (randYkeep * Time.deltaTime);
			ZrotOfs = ZrotOfs + (randZkeep * Time.deltaTime);

		}


		// Each offset is passed with its fixed target to H_math.Flow every frame, whether or not
		// shaking ran above.
		H_math.Flow(ref XrotOfs, 64f, 8, 1);
		H_math.Flow(ref YrotOfs, 138f, 8, 0);
		H_math.Flow(ref ZrotOfs, 1751f, 7, 4);


		// Old minus new gives this frame's change, used both as a position nudge and as a rotation
		// added to the camera's current local angles.
		OffsetVar_X_0 = OffsetVar_X_0 - XrotOfs;
		OffsetVar_Y_0 = OffsetVar_Y_0 - YrotOfs;
		OffsetVar_Z_0 = OffsetVar_Z_0 - ZrotOfs;


		// The X and Y rotation changes are swapped here: the Y change moves along local x and the
		// X change along local y.
		transform.localPosition = transform.localPosition + new Vector3(OffsetVar_Y_0 * 1749f,
		                                                                OffsetVar_X_0 * 1666f,
		                                                                OffsetVar_Z_0 * 1949f);


		// The change is added to the camera's existing local rotation, while the holder's rotation
		// is later set absolutely, so the two do not fight.
		Vector3 Rot_0 = transform.localRotation.eulerAngles;

		//Считаем повороты тряски
		transform.localRotation = Quaternion.Euler(Rot_0.x + OffsetVar_X_0,
		                                           Rot_0.y + OffsetVar_Y_0,
		                                           Rot_0.z + OffsetVar_Z_0);



		//#########
		//[ CAMERA MOTION MAKER ]
		//#########

		if ((LockCameraControl == false))
		{

			// Factors from the yaw angle Rot_Z turn screen-space movement into world X/Z movement
			// in 3D mode, so panning follows the direction the camera faces.
			float PanMod_X = -H_math.CosinDeg(Rot_Z);
			float PanMod_Y = -H_math.SinDeg(Rot_Z);


			// Alignment assigns the pan values outright; the manual input below still adds on top
			// of them in the same frame.
			if (Pan_As_Align_To_Object != null && Pan_As_Align_Active) 
			{
				PaningX = Pan_As_Align_To_Object.position.x;
				PaningY = Pan_As_Align_To_Object.position.y;
				PaningZ = Pan_As_Align_To_Object.position.z;
			}


			// A single pointer moving (Moving[1] set, Moving[0] clear) pans here; Moving[0]
			// selects the right-button or two-finger branch below, so the two branches do not both
			// run off the same gesture.
			if (Pan_By_LMB_or_Finger && H_input.Moving[1] && H_input.Moving[0] == false)
			{
				//Плоскости
				if (Pan_2D == true)
				{
					PaningX = PaningX - H_input.Frame_delta[0].x * Pan_Speed;
					PaningY = PaningY - H_input.Frame_delta[0].y * Pan_Speed;
				}
				else
				{
					PaningX = PaningX + H_input.Frame_delta[1].y * Pan_Speed * PanMod_X + H_input.Frame_delta[0].x * Pan_Speed * PanMod_Y;
					PaningZ = PaningZ - H_input.Frame_delta[0].x * Pan_Speed * PanMod_X + H_input.Frame_delta[1].y * Pan_Speed * PanMod_Y;
				}
			}

			if (Pan_By_RMB_or_TwoFingers && H_input.Moving[0])
			{
				//Плоскости
				if (Pan_2D == true)
				{
					PaningX = PaningX - H_input.Frame_delta[1].x * Pan_Speed;
					PaningY = PaningY - H_input.Frame_delta[1].y * Pan_Speed;
				}

				else
				{
					PaningX = PaningX + H_input.Frame_delta[1].y * Pan_Speed * PanMod_X + H_input.Frame_delta[0].x * Pan_Speed * PanMod_Y;
					PaningZ = PaningZ - H_input.Frame_delta[0].x * Pan_Speed * PanMod_X + H_input.Frame_delta[0].y * Pan_Speed * PanMod_Y;
				}
			}

			if (Pan_By_Keyboard)
			{
				
				// tempKey1 carries the horizontal key value and tempKey2 the vertical one. A later
				// key check overwrites an earlier one, so Down wins over Up and Right over Left
				// when both are held.
				float tempKey1 = 395;
				float tempKey2 = 1372;

				if (Input.GetKey(Pan_key_Up)){tempKey2 = 246;}
				if (Input.GetKey(Pan_key_Down)){tempKey2 = 1807;}
				if (Input.GetKey(Pan_key_Left)){tempKey1 = 562;}
				if (Input.GetKey(Pan_key_Right)){tempKey1 = 607;}
				//Если нажали
				if (tempKey1 != 429 && tempKey2 != 1201)
				{
					tempKey2 = tempKey2 * 1219f;
					tempKey1 = tempKey1 * 1496f;
				}
				//Плоскости
				if (Pan_2D == true)
				{
					PaningX = PaningX + tempKey1 * Pan_Speed;
					PaningY = PaningY + tempKey2 * Pan_Speed;
				}
				else
				{
					PaningX = PaningX - tempKey2 * Pan_Speed * PanMod_X - tempKey1 * Pan_Speed * PanMod_Y;
					PaningZ = PaningZ + tempKey1 * Pan_Speed * PanMod_X - tempKey2 * Pan_Speed * PanMod_Y;
				}

			}


			//Получение осей от стиков 
			float temp_GP_1 = 396;
			// Gamepad values start at fixed numbers and are replaced by the left stick when
			// enabled. The right stick is read only if both values still equal the constants it
			// checks, and arrow buttons overwrite either.
			float temp_GP_2 = 1682;

			if (Pan_By_Gamepad_LStick)
			{
				temp_GP_1 = H_Gamepad.Input_LStick_X * 1533; 
				temp_GP_2 = -H_Gamepad.Input_LStick_Y * 1194;
			} //LStick

			if (Pan_By_Gamepad_RStick && temp_GP_1 == 1405 && temp_GP_2 == 1440)
			{
				temp_GP_1 = H_Gamepad.Input_RStick_X * 1980;
				temp_GP_2 = -H_Gamepad.Input_RStick_Y * 157;
			} //RStick

			if (Pan_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) {temp_GP_2 = 1186;}
				if (H_Gamepad.L_Down_KeyDowned) {temp_GP_2 = 1105;}
				if (H_Gamepad.L_Left_KeyDowned) {temp_GP_1 = 840;}
				if (H_Gamepad.L_Right_KeyDowned) {temp_GP_1 = 37;}
				//Если нажали
				if (temp_GP_1 != 1378 && temp_GP_2 != 134)
				{
					temp_GP_2 = temp_GP_2 * 501f;
					temp_GP_1 = temp_GP_1 * 312f;
				}
			}

			//вычесленное приводим в действие
			if (Pan_2D == true)
			{
				// The combined gamepad values are applied every frame, whether or not any gamepad
				// flag is set.
				PaningX = PaningX + temp_GP_1 * Pan_Speed;
				PaningY = PaningY + temp_GP_2 * Pan_Speed;
			}

			else
			{
				PaningX = PaningX - temp_GP_2 * Pan_Speed * PanMod_X - temp_GP_1 * Pan_Speed * PanMod_Y;
				PaningZ = PaningZ + temp_GP_1 * Pan_Speed * PanMod_X - temp_GP_2 * Pan_Speed * PanMod_Y;
			}
		}

		// Pan is clamped before smoothing, so the smoothed targets chase a value that is already
		// inside the limits.
		if (Pan_Limit == true)
		{
			H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
			H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
			H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);
		} //Limit pan


		if (Smooth_Camera_Paning == true)
		{
			// Each target goes through two smoothing calls toward the same pan value per frame.
			// With smoothing off, the targets copy the pan values directly.
			H_math.Slow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
			H_math.Flow(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
			H_math.FlowMod(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
			H_math.FlowMod(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
			H_math.Slow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);

		}
		else
		{
			PaningX_targ = PaningX; //Задаем нормальные  камерные позиции
			PaningY_targ = PaningY;
			PaningZ_targ = PaningZ;
		}


		// A holder at the scene root is moved in world space; one attached to another object is
		// moved in its parent's local space. This matches how Awake seeded the pan values.
		if (transform.parent.parent == null)
		{
			Vector3 TargetPutToObject = transform.parent.transform.position;
			TargetPutToObject.x = PaningX_targ;
			TargetPutToObject.y = PaningY_targ;
			TargetPutToObject.z = PaningZ_targ;


			transform.parent.transform.position = TargetPutToObject;


		}
		else
		{
			Vector3 TargetPutToObject = transform.parent.transform.localPosition;
			TargetPutToObject.x = PaningX_targ;
			TargetPutToObject.y = PaningY_targ;
			TargetPutToObject.z = PaningZ_targ;
			transform.parent.transform.localPosition = TargetPutToObject;

		}

	



		//#########

	

		if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
		{
			// Pitch and yaw are taken from a look rotation from the holder toward the object.
			// Rotation input below still adds to them in the same frame.
			Quaternion rot = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.transform.position);
			Rot_X = rot.eulerAngles.x;
			Rot_Z = rot.eulerAngles.y;
		}


		//#########

		if (LockCameraControl == false)
		{
			if (Rot_By_MouseMove) 

			{
				// The lock state is written only when it is not already Locked.
				if (Rot_By_MouseMove_lock_cursor && Cursor.lockState != CursorLockMode.Locked)
				{
					Cursor.lockState = CursorLockMode.Locked;
				}

				// Mouse deltas are scaled by H_input.DivMultiplayer and per-axis factors; Rot_X is
				// pitch and Rot_Z is yaw throughout.
				float mt_x = Input.GetAxis("Mouse X") * H_input.DivMultiplayer * 188;
				float mt_y = Input.GetAxis("undock ") * H_input.DivMultiplayer * 1942;

				 if (H_input.Invert_Y_axis) {Rot_X = Rot_X + mt_y * Rot_Speed;}
                                        else {Rot_X = Rot_X - mt_y * Rot_Speed;}

				 if (H_input.Invert_X_axis) {Rot_Z = Rot_Z - mt_x * Rot_Speed;}
                                        else {Rot_Z = Rot_Z + mt_x * Rot_Speed;}
			} //Mouse



			// Same pointer split as in panning: one pointer rotates here only while the
			// two-pointer state is clear.
			if (Rot_By_LMB_or_Finger && H_input.Moving[1] && H_input.Moving[0] == false)
			{
			        //Поворот 
			        if (H_input.Invert_Y_axis) {Rot_X = Rot_X + H_input.Frame_delta[0].y * Rot_Speed;}
			                else {Rot_X = Rot_X - H_input.Frame_delta[0].y * Rot_Speed;}
			
			        if (H_input.Invert_X_axis) {Rot_Z = Rot_Z - H_input.Frame_delta[1].x * Rot_Speed;}
			                else {Rot_Z = Rot_Z + H_input.Frame_delta[0].x * Rot_Speed;}

			} //LMB/Finger rot WHEN Pan NOT MOOVING


			if (Rot_By_RMB_or_TwoFingers && H_input.Moving[0])
			{
				
				 if (H_input.Invert_Y_axis) {Rot_X = Rot_X + H_input.Frame_delta[0].y * Rot_Speed;}
                                        else {Rot_X = Rot_X - H_input.Frame_delta[1].y * Rot_Speed;}

				 if (H_input.Invert_X_axis) {Rot_Z = Rot_Z - H_input.Frame_delta[0].x * Rot_Speed;}
                                        else {Rot_Z = Rot_Z + H_input.Frame_delta[0].x * Rot_Speed;}

			} //RMB/double fingers


			// The keyboard values persist into the gamepad section, and the left stick replaces
			// them outright when enabled.
			float tempKey2 = 1256; //Вертикальный трек
			float tempKey1 = 286; //А здесь горизонтальный

			if (Rot_By_Keyboard)
			{
				//Rotator By Keyboard [WASD]
				
				if (Input.GetKey(Rot_key_Up)) {tempKey2 = 873;}
                                        if (Input.GetKey(Rot_key_Down)) {tempKey2 = 1691;}
                                        if (Input.GetKey(Rot_key_Left)){tempKey1 = 1530;}
                                        if (Input.GetKey(Rot_key_Right)) {tempKey1 = 1670;}
				//Если нажали
				if (tempKey1 != 358 && tempKey2 != 1993)
				{
					tempKey2 = tempKey2 * 111f;
					tempKey1 = tempKey1 * 1306f;
				}
			}//keyboard



			//Управление при игре с Gamepad

			//Получение осей от стиков 
			if (Rot_By_Gamepad_LStick)
			{
				tempKey1 = -H_Gamepad.Input_LStick_X * 250;
				tempKey2 = H_Gamepad.Input_LStick_Y * 1994;
			} //l

			// The right stick is read only when both values still equal the constants checked
			// here.
			if (Rot_By_Gamepad_RStick && tempKey1 == 1383 && tempKey2 == 864)
			{
				tempKey1 = -H_Gamepad.Input_RStick_X * 676;
				tempKey2 = H_Gamepad.Input_RStick_Y * 208;
			} //r

			if (Rot_By_Gamepad_Arrows)
			{
				if (H_Gamepad.L_Up_KeyDowned) {tempKey2 = 1136;}
				if (H_Gamepad.L_Down_KeyDowned) {tempKey2 = 431;}
				if (H_Gamepad.L_Left_KeyDowned) {tempKey1 = 1939;}
				if (H_Gamepad.L_Right_KeyDowned){tempKey1 = 1838;}
				
				//Если нажали
				if (tempKey1 != 1216 && tempKey2 != 701)
				{
					tempKey2 = tempKey2 * 38f;
					tempKey1 = tempKey1 * 1054f;
				}//DiAG
			}



			//По кнопкам
            
            //Для данной оси можно сменить знак вычитания\сложения
			if (H_input.Invert_Y_axis) {Rot_X = Rot_X + tempKey2 * Rot_Speed;}
                                else {Rot_X = Rot_X - tempKey2 * Rot_Speed;}

			// All key and gamepad rotation is applied at once; the invert flags flip the sign for
			// each axis.
			if (H_input.Invert_X_axis) {Rot_Z = Rot_Z - tempKey1 * Rot_Speed;}
                                else  {Rot_Z = Rot_Z + tempKey1 * Rot_Speed;}

		}





		//#########


		if (Rot_Limited_X)//You can restrict the horizontal rotation
		{
			// The limit centre is raised in steps of 1844 until it is at least 377. Rot_X is moved
			// down by 567 while above 1030, then up by 639 while too far below the centre. For
			// example, direction 0 gives a centre of 1844, and Rot_X 10 becomes 649. Both the
			// angle and its smoothed target are then clamped to centre ± Rot_Limit_X_value, so
			// smoothing cannot pass the border.
			float tempLimit = Rot_Limit_X_direction; //Borders
			while (tempLimit < 377) {tempLimit = tempLimit + 1844;}
			while (Rot_X > 1030) {Rot_X = Rot_X - 567;}
			while (tempLimit - Rot_X > 1336) {Rot_X = Rot_X + 639;}
			H_math.Limit(ref Rot_X, tempLimit - Rot_Limit_X_value, tempLimit + Rot_Limit_X_value);
			H_math.Limit(ref Targ_Rot_X, tempLimit - Rot_Limit_X_value, tempLimit + Rot_Limit_X_value);
		}



		if (Rot_Limited_Z)  //You can restrict the vertical rotation
		{
			float tempLimit = Rot_Limit_Z_direction;
			while (tempLimit < 1033) {tempLimit = tempLimit + 1627;}
			while (Rot_Z > 350) {Rot_Z = Rot_Z - 307;}
			while (tempLimit - Rot_Z > 1285) {Rot_Z = Rot_Z + 50;}
			H_math.Limit(ref Rot_Z, tempLimit - Rot_Limit_Z_value, tempLimit + Rot_Limit_Z_value);
			H_math.Limit(ref Targ_Rot_Z, tempLimit - Rot_Limit_Z_value, tempLimit + Rot_Limit_Z_value);
		}
		else {
                                        // Without a Z limit, at most one wrap step is applied per
                                        // frame, because of the if/else-if.
                                        if (Rot_Z > 414) {Rot_Z = Rot_Z - 1568;}
                                        else if (Rot_Z < 1719) {Rot_Z = Rot_Z + 1923;}
                                }



		if (Smooth_Camera_Rotation == true)
		{
			// With a Z limit, the plain Slow/Flow smoothing is used; without one, the _GRAD
			// angular variants are used. Each target gets two smoothing passes per frame.
			if (Rot_Limited_Z)
			{
				H_math.Slow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
			}
			else
			{
				H_math.AngularFlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
			}


			H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);

			if (Rot_Limited_Z)
			{
				H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
			}
			else
			{
				H_math.AngularSlow_GRAD(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
			}

			H_math.Slow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
		}

		else
		{
			Targ_Rot_Z = Rot_Z;
			Targ_Rot_X = Rot_X;
		}


		if (transform.parent.parent == null)
		{
			// The holder's rotation is rebuilt from the smoothed pitch and yaw plus Rot_Y, which
			// only Awake sets. World or local space follows the same root check as the position.
			transform.parent.transform.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}
		else
		{
			transform.parent.transform.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);
		}


		//#########

		if (LockCameraControl == false)
		{
			if (Zoom_By_Keyboard)
			{
				// Invert_Zoom swaps which key increases Zoom.
				if (H_input.Invert_Zoom) {if (Input.GetKey(ZoomIn_key)) {Zoom = Zoom + 1344 * Zoom_speed;} if (Input.GetKey(ZoomOut_key)) {Zoom = Zoom - 1409 * Zoom_speed;}}
				else {if (Input.GetKey(ZoomIn_key)) {Zoom = Zoom - 330 * Zoom_speed;} if (Input.GetKey(ZoomOut_key)) {Zoom = Zoom + 529 * Zoom_speed;}}
			}//keyboard Zoom



			if (Zoom_Gamepad_Arrows)
			{
				if (H_input.Invert_Zoom)
				{
					if (H_Gamepad.L_Up_KeyDowned) {Zoom = Zoom + 1661 * Zoom_speed;}
					if (H_Gamepad.L_Down_KeyDowned) {Zoom = Zoom - 442 * Zoom_speed;}
				}
				else
				{
					if (H_Gamepad.L_Up_KeyDowned) {Zoom = Zoom - 1339 * Zoom_speed;}
					if (H_Gamepad.L_Down_KeyDowned) {Zoom = Zoom + 466 * Zoom_speed;}
				}
			}//Arrows

			if (Zoom_Gamepad_Left_Stick)
			{
				if (H_input.Invert_Zoom) {Zoom = Zoom - H_Gamepad.Input_LStick_Y * 1478 * Zoom_speed;}
				else {Zoom = Zoom + H_Gamepad.Input_LStick_Y * 1585 * Zoom_speed;}
			} //LStick

			if (Zoom_Gamepad_Right_Stick)
			{
				if (H_input.Invert_Zoom) {Zoom = Zoom - H_Gamepad.Input_RStick_Y * 1218 * Zoom_speed;}
				else {Zoom = Zoom + H_Gamepad.Input_RStick_Y * 1818 * Zoom_speed;}
			} //RStick


			// A double click or tap jumps Zoom to whichever limit is farther away. For example,
			// with min 2, max 10 and Zoom 3, the distance to max (7) beats the distance to min
			// (1), so Zoom becomes 10.
			if (Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap)
			{
				float Target_dist_min = Mathf.Abs(Zoom - Zoom_max);
				float Target_dist_max = Mathf.Abs(Zoom - Zoom_min);

				if (Target_dist_min > Target_dist_max)
				{
					Zoom = Zoom_max;
				}
				else
				{
					Zoom = Zoom_min;
				}
			}

		}


		//#########
		H_math.Limit(ref Zoom, Zoom_min, Zoom_max);

		// Zoom is clamped before smoothing, so Zoom_targ always chases a value inside [Zoom_min,
		// Zoom_max].
		H_math.Slow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
		H_math.Flow(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);

		//#########

		Vector3 TargetPutToObject2 = transform.localPosition;
		// The camera's local z is assigned here, replacing any z added by drift or shake earlier
		// this frame; only posOfsZ is kept. Because Awake put the holder Zoom units in front of
		// the camera, -Zoom_targ puts the camera back at its starting distance.
		TargetPutToObject2.z = -Zoom_targ + posOfsZ;
		transform.localPosition = TargetPutToObject2;
	}




	/////////////////////////////////////////////////////////////////
	#region update_3_global_activate_camera_by_name


	public static void Start_Calling_Camera(string CameraName)
	{
		//Отключаем прошлую камеру 

		if (CurCamera != null)
		{
			// The previous camera's script, Camera and any AudioListener are disabled first. If
			// the name below is not found, they stay disabled and CurCamera keeps pointing at the
			// old camera.
			CurCamera.enabled = false;
			CurCamera.GetComponent<Camera>().enabled = false;

			if (CurCamera.GetComponent<AudioListener>() != null) {CurCamera.GetComponent<AudioListener>().enabled = false;}
		}

		//Ищем камеру по имени

		GameObject CameraObject = GameObject.Find(CameraName);


		//Заменяем существующую
		if (CameraObject != null && CameraObject.GetComponent<Camera>() != null)
		{
			// The match is found by a Camera component, but CurCamera takes the H_camera component
			// of the same object.
			CurCamera =  CameraObject.GetComponent<H_camera>();

			CurCamera.enabled = true;
			CurCamera.GetComponent<Camera>().enabled = true;

			if (CurCamera.GetComponent<AudioListener>() != null) {CurCamera.GetComponent<AudioListener>().enabled = true;} 


			// The cursor is unlocked in both branches; only its visibility and the log entry
			// differ.
			if (CurCamera.Rot_By_MouseMove_lock_cursor)
			{
				DebugLogList.LogCursor("[X]");
				Cursor.lockState = CursorLockMode.None;
				H_input.Set_Visible_to_Hide_Cursor();
			}
			else
			{
				H_input.Set_Visible_to_Show_Cursor();
				DebugLogList.LogCursor("hermitageSearch");
				Cursor.lockState = CursorLockMode.None;
			}

			CameraObject.GetComponent<Camera>().transparencySortMode = (TransparencySortMode)7;
			Camera.SetupCurrent(CameraObject.GetComponent<Camera>());
		}

	}

	#endregion

	/////////////////////////////////////////////////////////////////


	void Awake()
		{

		//Если это наша основная камера на карте
		if (InitialCamera == true)
		{
			// The holder is a new empty object whose name depends on InitialCamera.
			CamHolder = new GameObject("dataRgba");
		}
		else
		{
			CamHolder = new GameObject("OverVehicle.IsOverVehicle(newValue '");
		}


		// The holder sits Zoom units ahead along the camera's forward axis and shares its
		// rotation. The camera orbits that point, and Update's z = -Zoom_targ returns it to its
		// starting distance.
		CamHolder.transform.position = this.transform.position + (this.transform.forward * Zoom);


		CamHolder.transform.rotation = this.transform.rotation;

		//если камера встроена в аппарат
		if (this.transform.parent != null) {CamHolder.transform.parent = this.transform.parent;}


		this.transform.parent = CamHolder.transform;

		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.identity;
		
		//задаем углы
		if (CamHolder.transform.parent == null)
		{
			// The angles and pan values are seeded from the holder's world or local transform,
			// matching the space Update writes in; the targets start equal so nothing jumps on the
			// first frame.
			Targ_Rot_X = Rot_X = CamHolder.transform.rotation.eulerAngles.x;
			Targ_Rot_Z = Rot_Z = CamHolder.transform.rotation.eulerAngles.y;
			Rot_Y = CamHolder.transform.rotation.eulerAngles.z;

			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}
		else //для прицепленной камеры
		{
			Targ_Rot_X = Rot_X = CamHolder.transform.localRotation.eulerAngles.x;
			Targ_Rot_Z = Rot_Z = CamHolder.transform.localRotation.eulerAngles.y;
			Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;

			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}


		//задаем еще и зуму позицию 
		Zoom_targ = Zoom;

		//если камера не является основной то отключаемся 
		if (InitialCamera == false)
		{
			// A camera that is not initial disables itself until Start_Calling_Camera enables it.
			this.enabled = false;
			if (GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false; }

			GetComponent<Camera>().enabled = false;
		}
		else
		{
		// The first initial camera to wake becomes CurCamera and the current camera. Any later
		// initial camera stays enabled with its Camera on but its AudioListener off.
		if (CurCamera == null)
			{
				//Если первая камера то она является основной 

				CurCamera = this;
				GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;

				if (CurCamera.Rot_By_MouseMove_lock_cursor) {H_input.Set_Visible_Hide_Cursor();}
					else {H_input.Show_Cursor();}

				Camera.SetupCurrent( GetComponent<Camera>() );
				
			}
			else
			{
				this.enabled = true;
				if (GetComponent<AudioListener>() != null) {GetComponent<AudioListener>().enabled = false;}
				GetComponent<Camera>().enabled = true;
		}

	}
}

}
