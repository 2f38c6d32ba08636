/*
 * Runs a particle effect spread over a sector's path mesh and seen through a camera attached to
 * the map's render-texture camera. It also keeps a list of zone objects that act as particle
 * trigger colliders and are checked against tester positions. Start switches everything off,
 * applies the quality setting and registers the zones as triggers. StartSimulation and
 * StopSimulation then turn the camera, particle objects and canvas on or off together. Each
 * LateUpdate passes the zone list to every enabled tester.
 */
using System.Collections.Generic;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld.Mara
{
    public class MaraManager : MonoBehaviour
    {
        public List<AntiMaraZone> triggers;
        public List<MaraZoneTester> testers;

        public ParticleSystem ps_big;
        public ParticleSystem.EmissionModule ps_big_emitter;
        public ParticleSystem.ShapeModule ps_big_shape;

        public ParticleSystem ps_drips;
        public ParticleSystem.EmissionModule ps_drips_emitter;
        public ParticleSystem.ShapeModule ps_drips_shape;

        public GameObject ps_departure;

        public MeshRenderer sectorPathMesh;
        public Territoire sectorTarget;

        public Canvas renderCanvas;
        public GameObject RT_Cam;

        public void Start()
        {
            // StopSimulation must run before OnQualityUpdate because it fetches ps_drips_emitter
            // from ps_drips; OnQualityUpdate only writes to that handle.
            StopSimulation();
            OnQualityUpdate();
            UpdateColliders();
            renderCanvas.worldCamera = VmapCam.instance.rtCam;
        }

        public void UpdateColliders()
        {
            // The index moves forward for null entries too, so trigger slot i always matches
            // triggers[i]. For example, [A, null, B] puts A in slot 0 and B in slot 2, and slot 1
            // is left as it was.
            int index = 0;

            foreach (var wantedTrigger in triggers)
            {
                if (wantedTrigger != null)
                {
                    ps_big.trigger.SetCollider(index, wantedTrigger);
                    ps_drips.trigger.SetCollider(index, wantedTrigger);
                }

                index++;
            }
        }

        public void OnQualityUpdate()
        {
            // Quality index 2 or higher turns on drip emission, while 0 or 1 turns it off. Only
            // emission changes; the drips object stays active or inactive as it was.
            if (SavedSettingsOptions.wantedQualityIndex.currentValue >= 2)
            {
                ps_drips_emitter.enabled = true;
            }
            else
            {
                ps_drips_emitter.enabled = false;
            }
        }

        public void StartSimulation()
        {
            //RENDER TEXTURE PART
            if (VmapCam.instance)
            {
                // Puts RT_Cam under the map's render-texture camera with zero local position and
                // rotation and the same field of view, so both cameras show the same view. If
                // there is no VmapCam, the camera keeps its current placement and is still
                // activated.
                renderCanvas.GetComponent<Canvas>().worldCamera = VmapCam.instance.rtCam;
                RT_Cam.gameObject.transform.parent = VmapCam.instance.rtCam.transform;
                RT_Cam.gameObject.transform.localPosition = Vector3.zero;
                RT_Cam.gameObject.transform.localRotation = Quaternion.identity;
                RT_Cam.GetComponent<Camera>().fieldOfView = VmapCam.instance.rtCam.fieldOfView;
            }

            RT_Cam.gameObject.SetActive(true);

            //PARTICLE PART
            ps_big_emitter = ps_big.emission;
            // The module handles are fetched again here, so the ones used below come from the
            // current particle systems.
            ps_big_shape = ps_big.shape;

            ps_drips_emitter = ps_drips.emission;
            ps_drips_shape = ps_drips.shape;

            ps_departure.gameObject.SetActive(true);
            ps_big.gameObject.SetActive(true);
            ps_drips.gameObject.SetActive(true);

            // The sector target's maraPath takes priority over the assigned sectorPathMesh. If
            // neither is set, both shapes keep whatever mesh they had before.
            if (sectorTarget != null)
            {
                sectorPathMesh = sectorTarget.maraPath;
            }

            if (sectorPathMesh != null)
            {
                ps_big_shape.meshRenderer = sectorPathMesh;
                ps_drips_shape.meshRenderer = sectorPathMesh;
            }

            //UI PART
            renderCanvas.gameObject.SetActive(true);
        }

        public void StopSimulation()
        {
            //RENDERTEXTURE PART
            RT_Cam.gameObject.SetActive(false);

            //PARTICLE PART
            ps_big_emitter = ps_big.emission;
            // The handles are refreshed even while the systems are being switched off, so a later
            // OnQualityUpdate has a valid emitter to use.
            ps_big_shape = ps_big.shape;

            ps_drips_emitter = ps_drips.emission;
            ps_drips_shape = ps_drips.shape;

            ps_departure.gameObject.SetActive(false);
            ps_big.gameObject.SetActive(false);
            ps_drips.gameObject.SetActive(false);

            //UI PART
            renderCanvas.gameObject.SetActive(false);
        }

        /// <summary>
        /// Deactivating a zone's GameObject removes it from view but does not take it out of the
        /// list, so testers still receive it.
        /// </summary>
        public void DisableAllAntiZones()
        {
            foreach (var wantedTrigger in triggers)
            {
                if (wantedTrigger != null)
                {
                    wantedTrigger.gameObject.SetActive(false);
                }
            }
        }

        public void EnableAllAntiZones()
        {
            foreach (var wantedTrigger in triggers)
            {
                if (wantedTrigger != null)
                {
                    wantedTrigger.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Runs after every Update, so testers check positions that include this frame's movement.
        /// A disabled tester keeps its last isInsideZone value.
        /// </summary>
        public void LateUpdate()
        {
            foreach (var wantedTester in testers)
            {
                if (wantedTester != null)
                {
                    if (wantedTester.enabled)
                    {
                        wantedTester.Test(triggers);
                    }
                }
            }
        }
    }
}
