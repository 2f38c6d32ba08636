using UnityEngine;

using System;

[System.Serializable]
public class H_camera : MonoBehaviour
{
	public bool InitialCamera;				//We a player run, this camera will be automatically actived.
	public bool LockCameraControl;			//Lock the camera end disable the control
	[HideInInspector]
	public static H_camera CurCamera;		//Public registration, who is the current camera
	[HideInInspector]
	public GameObject CamHolder;

	
	[Header("Smooth")]
	public bool	Smooth_Camera_Paning = true;			//Activate a camera soft paning movements.
	public bool	Smooth_Camera_Rotation = false;		//Activate a camera soft roatation movements.

	
	[Header("Common Settings")]
	public bool InHand_Mode;				//Allow the camera to have it's Z axis directed at center of the parent object.
	public bool Pan_2D;						//Rotational and distance camera centering, used for certain 2D games.



	public Transform Pan_As_Align_To_Object;		//The objeckt which will be followed by the camera, stay empty not to have any following. 
	public bool	Pan_By_LMB_or_Finger;				//Panning by Left Mouse Button and two points touch screen.
	public bool Pan_By_RMB_or_TwoFingers;			//Panning by Right Mouse Button and two points touch screen.
	public bool	Pan_By_Gamepad_Arrows;				//Panning by X360 gamepad.
	public bool	Pan_By_Gamepad_LStick;				//Panning by X360 gamepad.
	public bool	Pan_By_Gamepad_RStick;				//Panning by X360 gamepad.
	
	public bool	Pan_By_Keyboard;				//Panning by Keyboard
	public KeyCode Pan_key_Up = KeyCode.W;		//Up to Camera
	public KeyCode Pan_key_Down = KeyCode.S;	//Down to camera
	public KeyCode Pan_key_Left = KeyCode.A;	//Left to camera
	public KeyCode Pan_key_Right = KeyCode.D;	//Right to camera



	public bool	Pan_Limit;							//Set the bounder of the movement.
	/// <summary>
	/// Each Vector2 holds the minimum in x and the maximum in y for that axis.
	/// </summary>
	public Vector2 Pan_Limit_X_min_max =  new Vector2(-5f , 5f);		//Movement bounder for each axis
	public Vector2 Pan_Limit_Y_min_max =  new Vector2(-5f , 5f);		//Movement bounder for each axis
	public Vector2 Pan_Limit_Z_min_max =  new Vector2(-5f , 5f);		//Movement bounder for each axis




	public Transform Rot_As_Fallow_object;		//The objeckt which will be followed by the camera, stay empty not to have any following.



	public bool	Rot_Limited_X;				//So the camera could be not turned upside down.
	public float Rot_Limit_X_direction = -75f;		// Setting for the limitation for the Z axis. It's a value around where the camera will be restricted to move . 
	public float Rot_Limit_X_value = 1f;			// Value, how far can it pass the border.
	public bool	Rot_Limited_Z;
	public float Rot_Limit_Z_direction = -25f;		// Setting for the limitation for the Z axis. It's a value around where the camera will be restricted to move . 
	public float Rot_Limit_Z_value = 1f;			// Value, how far can it pass the border.



	public bool	Rot_By_MouseMove = true;					//The most common camera rotating method.
	public bool Rot_By_MouseMove_lock_cursor;					//Lock the mouse cursor inside the game window to have a better control.
	public bool	Rot_By_LMB_or_Finger = false;				//Rotating by LMB.
	public bool	Rot_By_RMB_or_TwoFingers = true;				//Rotating by RMB.
	public bool	Rot_By_Gamepad_Arrows;				//Rotating by X360 gamepad.
	public bool	Rot_By_Gamepad_LStick;				//Rotating by X360 gamepad.
	public bool	Rot_By_Gamepad_RStick;				//Rotating by X360 gamepad.
	
	public bool	Rot_By_Keyboard;			//Rotating camera by keyboard
	public KeyCode Rot_key_Up = KeyCode.UpArrow;		//Up to rotate
	public KeyCode Rot_key_Down = KeyCode.DownArrow;	//Down to rotate
	public KeyCode Rot_key_Left = KeyCode.LeftArrow;	//Left to rotate
	public KeyCode Rot_key_Right = KeyCode.RightArrow;	//right to rotate



	


//Zooming settings
	public bool	Zoom_By_Keyboard = true;			//Zooming by Keyboard keys. 
	public bool	Zoom_By_Doubletap_or_Click = true;
	public KeyCode ZoomIn_key = KeyCode.Q;		//Zoom in by Keyboard key
	public KeyCode ZoomOut_key = KeyCode.E;		//Zoom out by Keyboard key

	public bool	Zoom_Gamepad_Arrows;				//Zooming by gamepad 
	public bool	Zoom_Gamepad_Left_Stick = true;			//Zooming by gamepad
	public bool	Zoom_Gamepad_Right_Stick = true;			//Zooming by gamepad





	/// <summary>
	/// Distance from the camera to the holder. It also sets where the holder is placed at setup.
	/// </summary>
	public float Zoom = 10f;					//Control the distance of camera from the center point
	public float Zoom_min = 4f;					//Minimum camera distance from the center point

	public float RegularCameraShakingPower = 0.2f;		//Power of the camera shaking



	[Header("Changes each frame :)")]
	public float PaningX;		//Measured in units
	public float PaningY;		//Measured in units
	public float PaningZ;		//Measured in units

	public float Rot_X = 25f;		//Measured in 360
	public float Rot_Z = 25f;		//Measured in 360
	public float Rot_Y = 0f;		//Measured in 360

//Temp Data
	private float Zoom_targ;	


	private float PaningX_targ = 0f;
	private float PaningY_targ = 0f;
	private float PaningZ_targ = 0f;

	private float CalcValue;
	private float TARGposOfsX;			//This one is bit odd, but it smooth camera movement
	private float TARGposOfsY;			//This one is bit odd, but it smooth camera movement
	private float TARGposOfsZ;			//This one is bit odd, but it smooth camera movement
	private float posOfsX;			//This one is bit odd, but it smooth camera movement
	private float posOfsY;			//This one is bit odd, but it smooth camera movement
	private float posOfsZ;			//This one is bit odd, but it smooth camera movement


	/// <summary>
	/// Adds to the current shake, so repeated calls stack up. CurCamera must be set first, or this
	/// throws a NullReferenceException.
	/// </summary>
	public static void AddShake(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	/// <summary>
	/// Accumulated shake strength. The static helpers above change it on CurCamera only.
	/// </summary>
	private float CamShk;		//Camera Shake data
	private float CamShkCnt;		//Camera Shake data

	private float randYkeep;		//Camera Shake data
	private float randXkeep;		//Camera Shake data
	private float randZkeep;		//Camera Shake data

	private float YrotOfs;
	private float XrotOfs;
	private float ZrotOfs;

	private float Targ_Rot_X;
	private float Targ_Rot_Z;


	/// <summary>
	/// Switches control to the GameObject with the given name. If no such object is found, or it
	/// has no Camera, CurCamera is left as it was.
	/// </summary>
	public static void SwitchToCamera(string CameraName)
	{

		// The outgoing camera is handled before CurCamera is replaced, because afterwards it can
		// no longer be reached.
		if( CurCamera != null)
		{
			H_camera.CurCamera.enabled = false;
			CurCamera.GetComponent<Camera>().enabled = false;
			if( CurCamera.GetComponent<AudioListener>() != null) { CurCamera.GetComponent<AudioListener>().enabled = false;}
		}

		// GameObject.Find only returns active objects, and with duplicate names it returns just
		// one of them.
		GameObject CamObj = GameObject.Find(CameraName);
		if(CamObj != null)
		{
		if(CamObj.GetComponent<Camera>() != null)
		{
			// The found object must also carry an H_camera. Otherwise CurCamera becomes null and
			// the next line throws.
			CurCamera = CamObj.GetComponent<H_camera>();			
			H_camera.CurCamera.enabled = true;				
			CurCamera.GetComponent<Camera>().enabled = true;
			if( CurCamera.GetComponent<AudioListener>() != null) { CurCamera.GetComponent<AudioListener>().enabled = true;}

			// The cursor lock follows the newly selected camera's setting, not the previous
			// camera's.
			if(CurCamera.Rot_By_MouseMove_lock_cursor == true)
			{
				DebugLogList.LogCursor("dd/MM/yyyy");
				Cursor.lockState = CursorLockMode.Locked;
				H_input.LOCK_Cursor();
			}
			else
			{
				H_input.UnLOCK_Cursor();
				DebugLogList.LogCursor("smew");
				Cursor.lockState = CursorLockMode.None;
			}




			CamObj.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Default;
			// This makes Unity treat the found camera as the current one.
			Camera.SetupCurrent( CamObj.GetComponent<Camera>() );
		}
		}
	}



	/// <summary>
	/// Builds the holder the camera orbits and pans around, then records the start rotation,
	/// panning and zoom from that holder.
	/// </summary>
	private void SetupHolder()
	{
		//Disactivate this object and move it's components to the holder.
		if(InitialCamera == true)
			CamHolder = new GameObject("tarentule");
		else
			CamHolder = new GameObject("stop");

		// The holder is placed Zoom units ahead along the camera's forward axis. For example, a
		// camera at (0,0,0) facing +Z with Zoom 10 puts the holder at (0,0,10). The camera then
		// becomes its child at local zero.
		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		// The holder takes over the camera's old parent before the camera is reparented, so the
		// pair stays where the camera was in the hierarchy.
		if(this.transform.parent != null)
			CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(197f,128f,1780f);


		// Unity's eulerAngles are in the 0 to 360 range. The holder's yaw (y) goes into Rot_Z and
		// its roll (z) goes into Rot_Y. World angles are read only when the holder has no parent;
		// otherwise local angles are used.
		if(CamHolder.transform.parent == null)
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		}
		else
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		}




		// Panning is recorded in the same space as the rotation above: world position without a
		// parent, local position with one. Current and target values start equal, so nothing moves
		// on the first frame.
		if(CamHolder.transform.parent == null)
		{
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}
		else
		{
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}


		// The zoom target starts at the current Zoom, so there is no zoom movement at start.
		Zoom_targ = Zoom;






		// A camera not marked InitialCamera turns its own script off here, so it does not take
		// control.
		if(InitialCamera == false)
		{
		this.enabled = false;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = true;}

		GetComponent<Camera>().enabled = true;
		}
		else
		{


		// Only the first InitialCamera to arrive becomes CurCamera. Any later ones take the else
		// branch below.
		if( H_camera.CurCamera == null)
		{
			CurCamera = this;			//You can connect here a camera switching script.
			GetComponent<Camera>().transparencySortMode = (TransparencySortMode)8;

			// The cursor mode follows this camera's Rot_By_MouseMove_lock_cursor setting.
			if(CurCamera.Rot_By_MouseMove_lock_cursor == true)
				H_input.Hide_Cursor();
			else
				H_input.Confine_Cursor();


			Camera.SetupCurrent( GetComponent<Camera>() );
		}
		else
		{
		this.enabled = false;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = true;}

		GetComponent<Camera>().enabled = true;
		}

		}
		



	}

	/// <summary>
	/// Same stacking rule as AddShake: CamShk grows by the given amount each call, and CurCamera
	/// must not be null.
	/// </summary>
	public static void AddShakePower(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}

	/// <summary>
	/// Same holder setup as SetupHolder. Only the holder name, the local rotation and the enable
	/// states at the end differ.
	/// </summary>
	private void BuildHolder()
	{
		//Disactivate this object and move it's components to the holder.
		if(InitialCamera == true)
			CamHolder = new GameObject("EnterMaze2");
		else
			CamHolder = new GameObject("CibleOver");

		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		if(this.transform.parent != null)
			CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(841f,0f,522f);


		if(CamHolder.transform.parent == null)
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		}
		else
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		}




		if(CamHolder.transform.parent == null)
		{
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}
		else
		{
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}


		Zoom_targ = Zoom;





		// For a non-initial camera, both the script and the Camera component end up disabled here.
		if(InitialCamera == false)
		{
		this.enabled = false;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false;}

		GetComponent<Camera>().enabled = false;
		}
		else
		{

		// Only the first InitialCamera claims CurCamera. Later initial cameras keep their script
		// enabled in the else branch.
		if( H_camera.CurCamera == null)
		{
			CurCamera = this;			//You can connect here a camera switching script.
			GetComponent<Camera>().transparencySortMode = (TransparencySortMode)8;

			if(CurCamera.Rot_By_MouseMove_lock_cursor == true)
				H_input.Grab_Cursor();
			else
				H_input.Release_Cursor();


			Camera.SetupCurrent( GetComponent<Camera>() );
		}
		else
		{
		this.enabled = true;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = true;}

		GetComponent<Camera>().enabled = true;
		}
		}





	}

	/// <summary>
	/// Raises the shake only, never lowers it. With CamShk 5, SetMinShake(20) gives 20. With CamShk
	/// 25 it stays 25. CurCamera must not be null.
	/// </summary>
	public static void SetMinShake(float powerDefault20)
	{
		if(H_camera.CurCamera.CamShk < powerDefault20) {H_camera.CurCamera.CamShk = powerDefault20;}
	}

	/// <summary>
	/// Same holder setup as SetupHolder, with its own holder names, local rotation and enable
	/// states.
	/// </summary>
	private void CreateHolder()
	{
		//Disactivate this object and move it's components to the holder.
		if(InitialCamera == true)
			CamHolder = new GameObject("SkidFenleren_10");
		else
			CamHolder = new GameObject("aelita");

		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		if(this.transform.parent != null)
			CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(980f,1477f,1688f);


		if(CamHolder.transform.parent == null)
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		}
		else
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		}




		if(CamHolder.transform.parent == null)
		{
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}
		else
		{
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}


		Zoom_targ = Zoom;


		// For a non-initial camera, the script and the Camera end up disabled, while the
		// AudioListener stays enabled.
		if(InitialCamera == false)
		{
		this.enabled = false;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = true;}

		GetComponent<Camera>().enabled = false;
		}
		else
		{


		if( H_camera.CurCamera == null)
		{
			CurCamera = this;			//You can connect here a camera switching script.
			GetComponent<Camera>().transparencySortMode = TransparencySortMode.Perspective;	
			if(CurCamera.Rot_By_MouseMove_lock_cursor == true)
				H_input.Hide_Cursor();
			else
				H_input.Free_Cursor();

			Camera.SetupCurrent( GetComponent<Camera>() );
		}
		else
		{
		this.enabled = false;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = true;}

		GetComponent<Camera>().enabled = false;
		}
		}



	}
	/// <summary>
	/// Same holder setup as SetupHolder, with its own holder names, local rotation and enable
	/// states.
	/// </summary>
	private void PrepareHolder()
	{
		//Disactivate this object and move it's components to the holder.
		if(InitialCamera == true)
			CamHolder = new GameObject("PhoneIdle");
		else
			CamHolder = new GameObject("undock");

		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		if(this.transform.parent != null)
			CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(1678f,1217f,1686f);


		if(CamHolder.transform.parent == null)
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		}
		else
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		}




		if(CamHolder.transform.parent == null)
		{
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}
		else
		{
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}


		Zoom_targ = Zoom;



		// For a non-initial camera, the script and the Camera stay enabled here, and only the
		// AudioListener is turned off.
		if(InitialCamera == false)
		{
		this.enabled = true;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false;}

		GetComponent<Camera>().enabled = true;
		}
		else
		{


		if( H_camera.CurCamera == null)
		{
			CurCamera = this;			//You can connect here a camera switching script.
			GetComponent<Camera>().transparencySortMode = (TransparencySortMode)8;
			if(CurCamera.Rot_By_MouseMove_lock_cursor == true)
				H_input.Grab_Cursor();
			else
				H_input.Show_Cursor();
			Camera.SetupCurrent( GetComponent<Camera>() );
		}
		else
		{
		this.enabled = true;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false;}

		GetComponent<Camera>().enabled = false;
		}
		}



	}
	/// <summary>
	/// Same holder setup as SetupHolder, with its own holder names, local rotation and enable
	/// states.
	/// </summary>
	private void InitHolder()
	{
		//Disactivate this object and move it's components to the holder.
		if(InitialCamera == true)
			CamHolder = new GameObject("fr");
		else
			CamHolder = new GameObject("[X]");

		CamHolder.transform.position = this.transform.position + this.transform.forward * Zoom;
		CamHolder.transform.rotation = this.transform.rotation;
		if(this.transform.parent != null)
			CamHolder.transform.parent = this.transform.parent;

		this.transform.parent = CamHolder.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.Euler(497f,1739f,600f);


		if(CamHolder.transform.parent == null)
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.rotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.rotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
		}
		else
		{
		Targ_Rot_X = Rot_X =  CamHolder.transform.localRotation.eulerAngles.x;
		Targ_Rot_Z = Rot_Z =CamHolder.transform.localRotation.eulerAngles.y;
		Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
		}




		if(CamHolder.transform.parent == null)
		{
			PaningY_targ = PaningY = CamHolder.transform.position.y;
			PaningX_targ = PaningX = CamHolder.transform.position.x;
			PaningZ_targ = PaningZ = CamHolder.transform.position.z;
		}
		else
		{
			PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
			PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
			PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
		}


		Zoom_targ = Zoom;





		// For a non-initial camera, the script and the Camera stay enabled, and the AudioListener
		// is turned off.
		if(InitialCamera == false)
		{
		this.enabled = true;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = false;}

		GetComponent<Camera>().enabled = true;
		}
		else
		{

		// Only the first InitialCamera sets CurCamera and the cursor mode. A later one disables
		// its script but keeps its Camera enabled.
		if( H_camera.CurCamera == null)
		{
			CurCamera = this;			//You can connect here a camera switching script.
			GetComponent<Camera>().transparencySortMode = TransparencySortMode.Default;	
			if(CurCamera.Rot_By_MouseMove_lock_cursor == true)
				H_input.Capture_Cursor();
			else
				H_input.Restore_Cursor();	
			Camera.SetupCurrent( GetComponent<Camera>() );
		}
		else
		{
		this.enabled = false;
		if( GetComponent<AudioListener>() != null) { GetComponent<AudioListener>().enabled = true;}

		GetComponent<Camera>().enabled = true;
		}
		}
		



	}

	/// <summary>
	/// Same floor rule as SetMinShake: the shake becomes at least powerDefault20 and is never
	/// reduced. CurCamera must not be null.
	/// </summary>
	public static void EnsureShake(float powerDefault20)
	{
		if(H_camera.CurCamera.CamShk < powerDefault20) {H_camera.CurCamera.CamShk = powerDefault20;}
	}
	/// <summary>
	/// Stacks like AddShake. CurCamera must not be null.
	/// </summary>
	public static void IncreaseShake(float powerDefault30)
	{
		H_camera.CurCamera.CamShk += powerDefault30;
	}
}
