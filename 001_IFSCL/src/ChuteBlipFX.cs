/*
 * Drives a falling-block vanish effect that restarts its animation when enabled, turns to face the
 * virtual-map camera, and scales itself and its sound volume by camera distance. Update and
 * blipSON share one gate: scene initialised, game not paused, all programs loaded and the map
 * program visible.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

/// <summary>
/// Effet de disparition d'un block dans Lyoko. Il tombe pour disparaître
/// </summary>
namespace IFSCL
{
    public class ChuteBlipFX : MonoBehaviour
    {
        public AudioSource ad;

        /// <summary>
        /// The high starting value makes the first measured distance differ, so scale and volume
        /// are set on the first frame.
        /// </summary>
        private float previousDistance = 999f;

        private void OnEnable()
        {
            // Normalized time 0 restarts the animation from its start on each re-enable.
            GetComponent<Animator>().Play("fx_BlipChute", -1, 0f);
        }

        private void OnDisable()
        {
            Debug.Log("disable ChuteBlipFX from parent " + transform.parent.gameObject.name);
        }

        private void Update()
        {
            if ((Object)(object)VmapCam.instance == null)
            {
                return;
            }
            this.transform.rotation = VmapCam.instance.rtCam.gameObject.transform.rotation;
            float distance = Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position, this.transform.position);
            if (!(distance == previousDistance) && GameScene.initEnd && !VarG.modePause && ProgramsF.allPrgLoaded && ProgramsF.GetAByOS<PrgVMap>((OSTarget)1).IsVisible())
            {
                // Distance 40 gives 2.5; distance 10 gives 1.0, which is raised to the 1.5
                // minimum.
                float scale = distance * 0.05f + 0.5f;
                if (scale < 1.5f)
                {
                    scale = 1.5f;
                }
                this.transform.localScale = new Vector3(scale, scale, scale);
                if (distance < 600f)
                {
                    // Distance 300 gives 1 - 0.5 - 0.1 = 0.4.
                    ad.volume = 1f - distance / 600f - 0.1f;
                }
                else
                {
                    ad.volume = 0f;
                }
                previousDistance = distance;
            }
        }

        public void blipSON()
        {
            if (GameScene.initEnd && !VarG.modePause && ProgramsF.allPrgLoaded && ProgramsF.GetAByOS<PrgVMap>((OSTarget)1).IsVisible())
            {
                ad.Play();
            }
        }
    }
}
