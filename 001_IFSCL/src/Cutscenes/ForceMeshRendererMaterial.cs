/*
 * Once a CutsceneCharacterSpawner has a spawned object, this component restyles every Renderer
 * under it, inactive ones included. It either adds mat as a second material or replaces the
 * material, then sets shadow options. Update polls for the spawn and uses hasColored so the
 * restyle runs once per spawn. It also runs in edit mode.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace IFSCL.Cutscenes
{
    [ExecuteInEditMode]
    public class ForceMeshRendererMaterial : MonoBehaviour
    {
        public CutsceneCharacterSpawner ccs;
        public Material mat;
        public bool addMaterialToOriginal;
        public bool forceReceiveShadowsOff;
        public ShadowCastingMode setCastingShadowsMode = ShadowCastingMode.On;

        public bool hasColored;

        public void DoSetMaterial()
        {
            if (mat == null)
                return;

            // Callers must make sure ccs and ccs.spawned exist, because this loop dereferences
            // both; Update checks them first.
            foreach (var r in ccs.spawned.GetComponentsInChildren<Renderer>(true)) {
                if (addMaterialToOriginal) {
                    // Only renderers that have exactly one shared material get the extra one, so a
                    // renderer that already has two is left unchanged.
                    if (r.sharedMaterials.Length == 1) {
                        r.sharedMaterials = new[] {
                            r.sharedMaterials[0],
                            mat,
                        };
                    }
                } else {
                    r.material = mat;
                }

                if (forceReceiveShadowsOff) r.receiveShadows = false;
                r.shadowCastingMode = setCastingShadowsMode;
            }
        }

        public void Update()
        {
            if (ccs != null && mat != null && ccs.spawned) {
                if (!hasColored) {
                    DoSetMaterial();
                    hasColored = true;
                }
            } else {
                // Clearing the flag when the spawn or an input goes away lets the next spawned
                // object be restyled.
                hasColored = false;
            }
        }
    }
}
