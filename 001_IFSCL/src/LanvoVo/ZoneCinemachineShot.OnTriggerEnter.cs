/*
 * Hands the location's clear shot to this zone's camera when a non-kinematic Player collider
 * enters: vCamRefA gets priority 12, other child cameras except the first-person one drop to 1,
 * and the zone is stored in latestCollide. Entry is ignored when latestCollide names this zone as
 * priorityOver.
 */
using UnityEngine;
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;

namespace LanvoVo
{
    public partial class ZoneCinemachineShot : MonoBehaviour
    {
        public void OnTriggerEnter(Collider c)
        {
            if (c.CompareTag("Player"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic == true)
                    return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log("OnTriggerEnter '" + gameObject.name + "' blocked by latestPriority '" + latestCollide.gameObject.name + "'");
                    return;
                }

                Debug.Log("OnTriggerEnter " + gameObject.name);

                var loc = RealPlayerParametersV2.instance.GetLocationNotCached();
                // A cached IdConflict location wins over the uncached lookup, so the conflict
                // clear shot is used.
                if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.IdConflict)
                    loc = LocationProperty.IdConflict;

                var list = LocManager.GetInLoadedList(loc, false).clearShot.ChildCameras;
                foreach (var item in list)
                {
                    if (item == vCamRefA)
                    {
                        item.Priority = 12;
                        if (useSetActiveCams)
                        {
                            item.gameObject.SetActive(true);
                            Debug.Log("SetActiveCam " + item.gameObject.name);
                        }
                    }
                    else if (item != CameraBrain.instance.fpsVCam)
                    {
                        // Priority 1 against 12 keeps vCamRefA highest among these cameras, while
                        // fpsVCam keeps its own priority.
                        item.Priority = 1;
                        if (useSetActiveCams)
                            item.gameObject.SetActive(false);
                    }
                }

                // Stored last so the next zone entered is checked against this zone's
                // priorityOver.
                latestCollide = this;
            }
        }
    }
}
