/*
 * Runs a particle effect that flows along a target territory's path mesh. Anti-zone colliders are
 * registered as particle triggers, and tester objects are checked against those zones every frame.
 * Start puts everything into the stopped state, applies the quality setting, registers the
 * colliders and points the render canvas at VmapCam's render camera. StartSimulation and
 * StopSimulation then toggle the render camera, the particle objects and the canvas together.
 */
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld.Anthozoa
{
    public class AnthozoaManager : MonoBehaviour
    {
        public List<AnthozoaAntiZone> triggers;
        public List<AnthozoaZoneTester> testers;
        public ParticleSystem ps_big;
        /// <summary>
        /// These module structs are cached from the particle systems and write through to their
        /// system; StartSimulation and StopSimulation refresh them.
        /// </summary>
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
            StopSimulation();
            // Must run after StopSimulation, which fills the cached drips emission module that
            // OnQualityUpdate writes to.
            OnQualityUpdate();
            UpdateColliders();
            renderCanvas.worldCamera = VmapCam.instance.rtCam;
        }
        public void StartSimulation()
        {
            if (VmapCam.instance)
            {
                renderCanvas.GetComponent<Canvas>().worldCamera = VmapCam.instance.rtCam;
                // Parenting the render camera to VmapCam's render camera, with a zeroed local pose
                // and a copied field of view, makes it render from the same viewpoint.
                RT_Cam.transform.parent = VmapCam.instance.rtCam.transform;
                RT_Cam.transform.localPosition = Vector3.zero;
                RT_Cam.transform.localRotation = Quaternion.identity;
                RT_Cam.GetComponent<Camera>().fieldOfView = VmapCam.instance.rtCam.fieldOfView;
            }
            RT_Cam.SetActive(true);

            ps_big_emitter = ps_big.emission;
            ps_big_shape = ps_big.shape;
            ps_drips_emitter = ps_drips.emission;
            ps_drips_shape = ps_drips.shape;
            ps_departure.SetActive(true);
            ps_big.gameObject.SetActive(true);
            ps_drips.gameObject.SetActive(true);
            // A target territory overrides any directly assigned path mesh; with neither, the
            // shape modules keep their previous mesh renderer.
            if (sectorTarget != null) { sectorPathMesh = sectorTarget.maraPath; }

            if (sectorPathMesh != null)
            {
                ps_big_shape.meshRenderer = sectorPathMesh;
                ps_drips_shape.meshRenderer = sectorPathMesh;
            }
            renderCanvas.gameObject.SetActive(true);
        }
        public void EnableAllAntiZones()
        {
            foreach (AnthozoaAntiZone trigger in triggers)
            {
                if (trigger != null)
                {
                    trigger.gameObject.SetActive(true);
                }
            }
        }
        public void DisableAllAntiZones()
        {
            foreach (AnthozoaAntiZone trigger in triggers)
            {
                if (trigger != null)
                {
                    trigger.gameObject.SetActive(false);
                }
            }
        }
        public void StopSimulation()
        {
            RT_Cam.SetActive(false);

            ps_big_emitter = ps_big.emission;
            ps_big_shape = ps_big.shape;
            ps_drips_emitter = ps_drips.emission;
            ps_drips_shape = ps_drips.shape;
            ps_departure.SetActive(false);
            ps_big.gameObject.SetActive(false);
            ps_drips.gameObject.SetActive(false);
            renderCanvas.gameObject.SetActive(false);
        }
        public void OnQualityUpdate()
        {
            // Drip emission needs quality index 2 or above; index 1, for example, disables it
            // while the big particles keep emitting.
            if (Save.SavedSettingsOptions.wantedQualityIndex.currentValue >= 2) { ps_drips_emitter.enabled = true; }
            else { ps_drips_emitter.enabled = false; }
        }
        public void UpdateColliders()
        {
            int i = 0;
            foreach (AnthozoaAntiZone trigger in triggers)
            {
                if (trigger != null)
                {
                    // i advances for null entries too, so each trigger's collider slot equals its
                    // list position, and a null entry leaves its slot unset.
                    ps_big.trigger.SetCollider(i, trigger);
                    ps_drips.trigger.SetCollider(i, trigger);
                }
                i++;
            }
        }
        public void LateUpdate()
        {
            foreach (AnthozoaZoneTester tester in testers)
            {
                if (tester != null)
                {
                    // Testing in LateUpdate checks positions after this frame's Update movement;
                    // disabled or null testers keep their last result.
                    if (tester.enabled)
                    {
                        tester.Test(triggers);
                    }
                }
            }
        }
    }
}
