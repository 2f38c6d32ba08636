/*
 * Billboard blip effect that restarts its animation when enabled and turns to face the virtual map
 * camera every frame. While the map view is visible and the game runs unpaused, it also scales
 * itself and fades its sound by distance to that camera.
 */
using UnityEngine;
using LanvoVo;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class ChuteBlipFX : MonoBehaviour
    {
        private float previousDistance = 999f;
        public AudioSource ad;

        private void OnEnable()
        {
            GetComponent<Animator>().Play("fx_BlipChute", -1, 0f);
        }

        private void OnDisable()
        {
            Debug.Log("disable ChuteBlipFX from parent " + transform.parent.gameObject.name);
        }

        void Update()
        {
            if (VmapCam.instance == null)
                return;
            
            transform.rotation = VmapCam.instance.rtCam.gameObject.transform.rotation;

            float _dist = Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position, transform.position);
            if (_dist != previousDistance && GameScene.initEnd && !VarG.modePause && ProgramsBridge.allPrgLoaded && ProgramsBridge.vmapScView().IsVisible())
            {
                // Scale grows by 0.05 per unit of distance but never drops below 1.5. At 20 units
                // 1.5 is kept, and at 100 units the scale is 5.5.
                float scale = _dist * 0.05f + 0.5f;
                if (scale < 1.5f) scale = 1.5f;
                transform.localScale = new Vector3(scale, scale, scale);
                if (_dist < 600f)
                {
                    // Volume falls linearly with a 0.1 offset, so 300 units gives 1 - 0.5 - 0.1 =
                    // 0.4. From 600 units on, the volume is forced to 0.
                    ad.volume = 1f - (_dist / 600f) - 0.1f;
                }else
                {
                    ad.volume = 0f;
                }
                previousDistance = _dist;
            }
        }

        public void blipSON()
        {
            if (GameScene.initEnd && !VarG.modePause && ProgramsBridge.allPrgLoaded && ProgramsBridge.vmapScView().IsVisible())
                ad.Play();
        }
    }
}
