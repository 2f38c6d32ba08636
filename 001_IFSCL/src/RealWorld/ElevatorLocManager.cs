/*
 * Manages the elevator location and its cameras. Awake publishes the instance, Start logs errors
 * when a child camera's near clip is too small or the inside trigger is disabled, and Update keeps
 * the bounding box in step with the elevator's closed state each frame. Update also swaps two
 * object sets when the player is inside with the clear shot at priority 99 in third-person view.
 * EnableNoise runs at most one FadeNoiseAmplitude coroutine at a time to ramp the camera shake.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ElevatorLocManager : LocManager
    {
        /// <summary>
        /// Assigned in Awake, so the last ElevatorLocManager to wake is the one other code reaches.
        /// </summary>
        public static ElevatorLocManager instance;
        
        public LocationBoundingBox boundingBox;
        public Collider insideTrigger;
        /// <summary>
        /// Kept so EnableNoise can stop a running fade before starting another, so two fades never
        /// write the gain at once.
        /// </summary>
        private Coroutine NoiseAmplitudeCC;

        public GameObject[] disableWhenInside;
        public GameObject[] enableWhenInside;

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        public override void Start()
        {
            base.Start();

            //just some sanity checks for QA
            CinemachineVirtualCameraBase[] cinemachineCameras = GetComponent<CinemachineClearShot>().ChildCameras;
            foreach (CinemachineVirtualCameraBase cam in cinemachineCameras)
            {
                // Only logs an error; play continues with the clip value as set.
                if (((cam as CinemachineVirtualCamera).m_Lens.NearClipPlane <= 0.04f))
                    Debug.LogError("risk of screen to view frustrum error");
            }
            if (insideTrigger.gameObject.activeSelf == false)
                Debug.LogError("insidetrigger of elevator should never be disabled");
        }

        public void Update()
        {
            // Until GameScene.initEnd is true the bounding box keeps whatever active state it had.
            if(GameScene.initEnd == true)
                boundingBox.gameObject.SetActive(Elevator3D.Instance.IsClosedOrAlmost());

            // All three conditions must hold; if any fails, the else branch restores both object
            // sets.
            if (RealPlayerParametersV2.instance.isInsideElevator && clearShot.m_Priority == 99 && CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                foreach (GameObject go in disableWhenInside)
                    go.gameObject.SetActive(false);
                foreach (GameObject go in enableWhenInside)
                    go.gameObject.SetActive(true);
            }
            else
            {
                foreach (GameObject go in disableWhenInside)
                    go.gameObject.SetActive(true);
                foreach (GameObject go in enableWhenInside)
                    go.gameObject.SetActive(false);

                // The priority check lets this reset run once per change. Afterwards child 0 is
                // active at priority 12 and child 1 is inactive at 1, so later frames skip it.
                if (clearShot.m_Priority != 99 && clearShot.ChildCameras[0].m_Priority != 12)
                {
                    clearShot.ChildCameras[0].m_Priority = 12;
                    clearShot.ChildCameras[1].m_Priority = 1;
                    clearShot.ChildCameras[0].gameObject.SetActive(true);
                    clearShot.ChildCameras[1].gameObject.SetActive(false);
                }
            }
        }

        #region Elevator Implementation
        public override FactoryDoorController GetClosingDoor()
        {
            return Elevator3D.Instance.dc;
        }

        public override bool IsClosedOff()
        {
            return Elevator3D.Instance.IsClosedOrAlmost();
        }
        #endregion

        public void EnableNoise(bool onOff)
        {
            // When camera shake is turned off in settings, an on request becomes a fade to zero.
            if (onOff && !SavedSettingsOptions.camShakeElevator.ToBool())
                onOff = false;

            if (NoiseAmplitudeCC != null)
                StopCoroutine(NoiseAmplitudeCC);

            if (onOff)
                NoiseAmplitudeCC = StartCoroutine(FadeNoiseAmplitude(0.4f, 1 / 100.0f));
            else
                NoiseAmplitudeCC = StartCoroutine(FadeNoiseAmplitude(0f, 0.1f));
        }

        public IEnumerator FadeNoiseAmplitude(float _newNoiseAmplitude, float fadeSpeed)
        {
            var v_freeCam = (GetComponent<CinemachineClearShot>().ChildCameras[0] as CinemachineVirtualCamera);
            float noiseAmplitude = v_freeCam.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>().m_AmplitudeGain;
            // Exact float equality is reached because each branch clamps the value to the target
            // once it overshoots.
            while (noiseAmplitude != _newNoiseAmplitude)
            {
                if (noiseAmplitude > _newNoiseAmplitude)
                {
                    noiseAmplitude -= fadeSpeed;
                    if (noiseAmplitude < _newNoiseAmplitude)
                        noiseAmplitude = _newNoiseAmplitude;
                }
                else if (noiseAmplitude < _newNoiseAmplitude)
                {
                    noiseAmplitude += fadeSpeed;
                    if (noiseAmplitude > _newNoiseAmplitude)
                        noiseAmplitude = _newNoiseAmplitude;
                }

                foreach (CinemachineVirtualCamera cam in GetComponent<CinemachineClearShot>().ChildCameras)
                    if (cam != null)
                    {
                        cam.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>().m_AmplitudeGain = noiseAmplitude;
                        // Frequency follows the same value as amplitude, so both ramp together.
                        cam.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>().m_FrequencyGain = noiseAmplitude;
                    }
                // One step per physics tick, so the fade duration follows the fixed timestep
                // rather than the frame rate.
                yield return new WaitForFixedUpdate();
            }
        }

        public void OnLeavingElevator()
        {
        }

        public void OnElevatorOpenEnded()
        {
            if (RealPlayerParametersV2.instance.isInsideElevator)
            {
            }
        }
    }
}
