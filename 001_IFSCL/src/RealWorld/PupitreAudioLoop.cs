/*
 * Drives a looping AudioSource tied to one location and one OS target. Awake starts it muted and
 * fully 3D. Update handles only one corridor location each frame, while Update_LoopSound, called
 * from elsewhere, switches the loop on or off in other cases. Spatial blend fades run as
 * coroutines tracked in spatialBlendRoutine, so a new fade or DisableSound stops the previous one
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class PupitreAudioLoop : MonoBehaviour
    {
        public AudioSource soundLOOP;

        public OSTarget osTarget;
        public LocationProperty linkedLoc;

        private Coroutine spatialBlendRoutine;

        void Awake()
        {
            soundLOOP.mute = true;
            soundLOOP.spatialBlend = 1;
        }

        void Update()
        {
            // For any other location Update does nothing, and the loop is left to
            // Update_LoopSound.
            if (linkedLoc == LocationProperty.CR_CSEB_corridor_RainLight)
            {
                //We are inside this room if we had really hopped to it.
                if (gameObject.activeInHierarchy && RealPlayerParametersV2.instance != null && RealPlayerParametersV2.instance.playedUnit != null && RealPlayerParametersV2.instance.GetLocationCached() == linkedLoc)
                {
                    soundLOOP.volume = 0.3f;
                    soundLOOP.spatialBlend = 0;
                    soundLOOP.mute = false;
                }
                else
                    soundLOOP.mute = true;
            }
        }

        public void Update_LoopSound()
        {
            if (GameScene.initEnd && gameObject.activeInHierarchy && RealPlayerParametersV2.instance != null && RealPlayerParametersV2.instance.GetLocationNotCached() == linkedLoc && CameraBrain.instance.latestCamLocation == linkedLoc)
            {
                Debug.Log("Update_LoopSound to ON");

                if (Pupitre.IsUsingInterfaceCam() == true && Pupitre.GetClosestOs() == osTarget)
                {
                    // Mute is the inverse of the holomap noise setting, so the loop plays only
                    // when that setting is on.
                    soundLOOP.mute = Save.SavedSettingsOptions.holomapNoise.ToBool() == true ? false : true;
                    // The if guards only StopCoroutine; a new fade toward 2D always starts, so two
                    // fades never push the blend at once.
                    if (spatialBlendRoutine != null) StopCoroutine(spatialBlendRoutine); spatialBlendRoutine = StartCoroutine(ScaleDownSpatialBlend());
                }
                else
                {
                    soundLOOP.mute = false;
                    if (spatialBlendRoutine != null) StopCoroutine(spatialBlendRoutine); spatialBlendRoutine = StartCoroutine(ScaleUpSpatialBlend());
                }
                soundLOOP.volume = 0.1f;
            }
            else
                DisableSound();
        }

        public void DisableSound()
        {
            // Logs only when an audible loop becomes muted, so repeated calls while already muted
            // stay quiet.
            if (soundLOOP.mute == false)
            {
                Debug.Log("Update_LoopSound to OFF");
            }
            soundLOOP.volume = 0;
            soundLOOP.mute = true;
            if (spatialBlendRoutine != null)
            {
                StopCoroutine(spatialBlendRoutine);
                spatialBlendRoutine = null;
            }
        }

        public System.Collections.IEnumerator ScaleDownSpatialBlend()
        {
            // Steps of 0.1 per frame take about ten frames to go from 1 to 0.
            while (soundLOOP.spatialBlend > 0)
            {
                soundLOOP.spatialBlend -= 0.1f;
                yield return new WaitForEndOfFrame();
            }
        }

        public System.Collections.IEnumerator ScaleUpSpatialBlend()
        {
            while (soundLOOP.spatialBlend < 1)
            {
                soundLOOP.spatialBlend += 0.1f;
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
