/*
 * Zeroes the tracked dolly's damping each time OnLive is called, so the camera follows its track
 * without lag, then restores the damping values captured in Awake after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Cinemachine;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld
{
    public class CinemachineOnDollyCamLive : MonoBehaviour
    {
        public Vector3 savedDampening;
        public CinemachineTrackedDolly ctd;
        Coroutine enableDelayedCC;

        void Awake()
        {
            ctd = gameObject.GetComponent<CinemachineVirtualCamera>().GetCinemachineComponent<CinemachineTrackedDolly>();
            // Captured only once, so these are the values every restore returns to.
            savedDampening = new Vector3(ctd.m_XDamping, ctd.m_YDamping, ctd.m_ZDamping);
        }

        public void OnLive()
        {
            ctd.m_XDamping = 0;
            ctd.m_YDamping = 0;
            ctd.m_ZDamping = 0;
            // Stopping a pending restore makes repeated OnLive calls restart the half-second wait
            // instead of letting an earlier coroutine bring damping back early.
            if (enableDelayedCC != null)
            {
                StopCoroutine(enableDelayedCC);
            }
            enableDelayedCC = StartCoroutine(EnableDelayed());
        }

        public IEnumerator EnableDelayed()
        {
            yield return new WaitForSeconds(0.5f);
            ctd.m_XDamping = savedDampening[0];
            ctd.m_YDamping = savedDampening[1];
            ctd.m_ZDamping = savedDampening[2];
        }
    }
}
