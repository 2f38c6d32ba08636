using UnityEngine;
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;

namespace LanvoVo
{
    /// <summary>
    /// Simple class for setting priority on Cinemachine virtual Camera
    /// Each trigger works like a stack to avoid other trigger to erase another one
    /// 
    /// To keep a correct behaviour, you should disable trigger mesh renderer when not in editor mode and
    /// don't forget to set A Collider 
    ///  
    /// Some zone a "priority over" because for exemple when switch from forest zone to cave zone trigger we want
    /// the cave one to priority over the forest.
    /// 
    /// So we declare another trigger zone in priorityOver 
    /// </summary>
    public partial class ZoneCinemachineShot : MonoBehaviour
    {
        //keep track of the close trigger zone
        public static ZoneCinemachineShot latestCollide;
        /// <summary>
        /// vCamRefA is the camera this zone lifts on enter and lowers on exit; vCamRefB is the one
        /// raised on exit. Cameras are matched by reference against the clearShot children, so they
        /// must be children of the loaded location's clearShot.
        /// </summary>
        public CinemachineVirtualCamera vCamRefA;
        public CinemachineVirtualCamera vCamRefB;

        //the other trigger zone
        public ZoneCinemachineShot priorityOver;

        //A Collider = is the collider of the player
        public Collider A_collider;

        /// <summary>
        /// When true, every priority change also switches the camera's GameObject on or off, so
        /// hidden cameras are removed from the blend instead of just being outranked.
        /// </summary>
        public bool useSetActiveCams;



        /// <summary>
        /// Exit restores the view behind this zone: vCamRefA drops back to 1 and vCamRefB is raised
        /// to 12, unless some other camera already sits at 12.
        /// </summary>
        public void OnTriggerExit(Collider c)
        {
            // Only the player's collider drives camera changes; any other object crossing the
            // trigger is ignored.
            if (!c.CompareTag("Player"))
            {
                return;
            }

            // A kinematic player body is ignored, so zones do not switch cameras while the player
            // is moved by code. The collider must carry a Rigidbody, or GetComponent returns null
            // and this line throws.
            if (c.GetComponent<Rigidbody>().isKinematic) return;

            Debug.Log("OnTriggerExit " + gameObject.name);

            foreach (CinemachineVirtualCameraBase cam in IFSCL.RealWorld.LocManager.GetInLoadedList(IFSCL.RealWorld.RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras)
            {
                if (cam == vCamRefA)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(false);
                }
            }

            // The list is fetched again for the check below; it is the same location and flag as
            // the loop above, so vCamRefA has already been lowered to 1 before the check runs.
            foreach (CinemachineVirtualCameraBase cam in IFSCL.RealWorld.LocManager.GetInLoadedList(IFSCL.RealWorld.RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras)
            {
                if (cam != vCamRefA && cam != vCamRefB)
                {
                    // Any other camera already at priority 12 means an overlapping zone still
                    // holds the shot, so this exit stops here and neither raises vCamRefB nor
                    // changes latestCollide.
                    if (cam.Priority == 12) return;
                }
            }

            // vCamRefB is assumed non-null on exit; a zone left without a B camera reaches this
            // line and throws.
            vCamRefB.Priority = 12;
            if (useSetActiveCams)
            {
                vCamRefB.gameObject.SetActive(true);
                Debug.Log("SetActiveCam " + vCamRefB.gameObject.name);
            }

            if (priorityOver != null)
            {
                //there is two type ah display shot camera 2 cams one on each zone or 1 cam on each zone
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    // Leaving this zone while still inside its priorityOver zone hands the stack
                    // back to that zone, so its higher-ranked shot keeps blocking the zone it
                    // outranks.
                    latestCollide = priorityOver;
                    return;
                }
            }

            // With no linked zone, nothing holds the stack any more and any zone may take the shot
            // on its next enter.
            latestCollide = null;
        }
    }
}
