/*
 * Simulates storm lightning by briefly raising a post-processing volume's weight and playing a
 * thunder sound, then fading the flash out. While the component is enabled, a coroutine triggers a
 * flash of random intensity every 4 to 19 seconds. Each flash restarts a 0.8 second timer that
 * sets fadeOut, and Update then eases the volume weight toward zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using DG.Tweening;
using UnityEngine.Rendering;
using UnityEngine.AI;
using TMPro;

namespace IFSCL.RealWorld
{
    public class PP_StormLightning : MonoBehaviour
    {
        public AudioSource audioSource;

        public Volume ppVolume;

        /// <summary>
        /// Used both as the hold time before fading begins and as the exposure duration passed to
        /// AmbianceManager.
        /// </summary>
        readonly float duration = 0.8f;

        /// <summary>
        /// Kept so that a new flash cancels the pending timer and the full hold starts again.
        /// </summary>
        Coroutine deleteLightCC;

        Coroutine loopStormCC;

        [SerializeField] bool fadeOut = false;
        /// <summary>
        /// Update uses fadeSpeed * deltaTime as its lerp factor, so each frame removes that
        /// fraction of the remaining weight.
        /// </summary>
        [SerializeField] float fadeSpeed = 0.01f;

        #region callable functions
        /// <summary>
        /// Call lighting
        /// </summary>
        public void CallLighting(float intensity)
        {
            // Cleared first so that Update does not dim the new flash during its hold.
            fadeOut = false;
            audioSource.Play();

            // light
            float _intensity = intensity;

            ppVolume.weight = _intensity;

            // Audio volume is a quarter of the intensity, so an intensity of 0.8 gives 0.2.
            audioSource.volume = _intensity / 4f;


            if (AmbianceManager.instance)
                AmbianceManager.instance.IncreaseExposure(0.2f, _intensity, duration);

            // stop coroutine
            if (deleteLightCC != null)
                StopCoroutine(deleteLightCC);

            deleteLightCC = StartCoroutine(DeleteLight(duration));
        }

        public void CallRandomLighting()
        {
            fadeOut = false;
            audioSource.Play();

            // light
            float _intensity = Random.Range(0.2f, 0.8f);

            audioSource.volume = _intensity / 4f;

            ppVolume.weight = _intensity;

            if (AmbianceManager.instance)
                AmbianceManager.instance.IncreaseExposure(0.2f, _intensity, duration);

            // stop coroutine
            if (deleteLightCC != null)
                StopCoroutine(deleteLightCC);

            deleteLightCC = StartCoroutine(DeleteLight(duration));
        } 
        #endregion

        #region not callable functions
        void OnEnable()
        {
            loopStormCC = StartCoroutine(LoopStorm());
        }

        void OnDisable()
        {
            if (loopStormCC != null)
                StopCoroutine(loopStormCC);
            loopStormCC = null;
        }

        public IEnumerator LoopStorm()
        {
            // The loop also ends once RAZ.restarting becomes true.
            while (enabled && !RAZ.restarting)
            {
                CallRandomLighting();
                yield return new WaitForSeconds(Random.Range(4, 20));
            }
        }


        public IEnumerator DeleteLight(float _delay)
        {
            yield return new WaitForSeconds(_delay);
            fadeOut = true;
        }
        #endregion

        public void Update()
        {
            ppVolume.enabled = CameraBrain.instance.realCameraType == RealCameraType.pupitre ? false : true;

            if (fadeOut)
            {
                ppVolume.weight = Mathf.Lerp(ppVolume.weight, 0, fadeSpeed * Time.deltaTime);

                // Lerp only approaches zero, so the weight is snapped to zero below 0.01 to end
                // the fade.
                if (ppVolume.weight == 0 || ppVolume.weight < 0.01f)
                {
                    ppVolume.weight = 0;
                    fadeOut = false;
                }
            }
        }
    }
}
