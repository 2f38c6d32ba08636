/*
 * Maps keyboard input each frame to H_camera calls: keys 1–8 switch the active camera by name,
 * Space and E shake it, and Q toggles its control lock. When enabled, accelerometer tilt turns the
 * current camera, a cursor follows H_input's plane hit, and a truck sways.
 */
using UnityEngine;

public class Sample : MonoBehaviour
{
    public GameObject Cursor3D;
    public GameObject DriftingTruck;
    /// <summary>
    /// Only the sine of this value is used, so its steady growth just repeats the sway cycle.
    /// </summary>
    private float DriftTimer;
    void Start()
    {
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            H_camera.ChangeCamera("mainCamera");
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            H_camera.ChangeCamera("Cam_View");
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            H_camera.ChangeCamera("Cam_View1");
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            H_camera.ChangeCamera("Cam_View2");
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            H_camera.ChangeCamera("Camera_Strategic");
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            H_camera.ChangeCamera("Camera_Shooter");
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            H_camera.ChangeCamera("Camera_Platformer");
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            H_camera.ChangeCamera("Camera_Targeted");
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            H_camera.ShakeOnce(60f);
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            H_camera.CurCamera.LockCameraControl = !H_camera.CurCamera.LockCameraControl;
        }
        // GetKey fires on every frame the key is held, so ShakeRegular is called repeatedly rather
        // than once.
        if (Input.GetKey(KeyCode.E))
        {
            H_camera.ShakeRegular(30f);
        }
        if (H_input.Use_Accelerometr)
        {
            H_camera.CurCamera.Rot_Y -= H_input.Accelerometr_Tilt * 2f;
        }
        Cursor3D.transform.position = H_input.PlaneIntersect[0];
        DriftTimer += Time.deltaTime * 1.7f;
        // The sine spans -1 to 1, so the yaw runs from (-1.4)*15 = -21 to 0.6*15 = 9 degrees. The
        // sway leans toward negative yaw and repeats about every 2π/1.7 ≈ 3.7 seconds.
        DriftingTruck.transform.rotation = Quaternion.Euler(0f, (Mathf.Sin(DriftTimer) - 0.4f) * 15f, 0f);
    }
}
