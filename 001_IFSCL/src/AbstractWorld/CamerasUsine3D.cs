/*
 * Moves one render camera between preset mounts and applies each mount's field of view and far
 * clip distance. SetCamID reads camPos, camFov and maxClippingPlanes by the same index, so those
 * arrays must line up. Choosing mount 3 also loads a location scene additively.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace IFSCL.AbstractWorld
{
    public class CamerasUsine3D : Camera3D_Manager
    {
        public static CamerasUsine3D Instance;
        public int currentID;

        public Transform[] camPos;
        public float[] camFov;
        public float[] maxClippingPlanes;
        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        public void SetCamID(int _id)
        {
            if (_id == 3)
            {
                SceneLoadManager.LoadAddressableScene($"{LocConfig.Get(LocationProperty.MenhirCelos, false).sceneLink}", LoadSceneMode.Additive, null);
            }
            
            currentID = _id;
            
            // Parenting without keeping world position, then zeroing the local pose, snaps the
            // camera exactly onto the mount.
            rtCam.transform.SetParent(camPos[_id], false);
            rtCam.transform.localPosition = Vector3.zero;
            rtCam.transform.localRotation = Quaternion.identity;
            
            rtCam.fieldOfView = camFov[_id];
            rtCam.farClipPlane = maxClippingPlanes[_id];
        }
    }
}
