/*
 * Hologram variant with a swappable character model. It registers itself as the link-window
 * instance based on its GameObject name. It shows the model only when the hologram targets
 * HoloTargetType.lg, hides the model along with the base elements, and keeps the render-texture
 * camera allowed while the model is active.
 */
using UnityEngine;

using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL
{
    public sealed class Holo3DLink : Holo3D
    {
        public LG_3dSwap lgSwap3D;

        public override void Awake()
        {
            // Registration depends on the exact GameObject name, so an object with any other name
            // is not registered as the link window.
            if (gameObject.name == "Holo3D_linkWindow")
            {
                InstanceLinkWindow = this;
            }

            base.Awake();
        }

        public override void Hide3D_Element()
        {
            if (lgSwap3D)
            {
                lgSwap3D.gameObject.SetActive(false);
            }

            base.Hide3D_Element();
        }

        protected override void Setup3D()
        {
            if (lgSwap3D != null)
            {
                // Puts the model and all of its children on layer 0 before deciding whether to
                // show it.
                foreach (var child in lgSwap3D.GetComponentsInChildren<Transform>()) { child.gameObject.SetLayer(0, true); }

                lgSwap3D.gameObject.SetActive(holoTarget == HoloTargetType.lg);
            }

            base.Setup3D();
        }

        public void SetLG(LyokoGuerrier lg)
        {
            // The costume type comes from LyokoGuerrier.GetByCharacter for lg's character, not
            // directly from lg.
            lgSwap3D.SetCharacterModel(lg.character, LyokoGuerrier.GetByCharacter(lg.character).GetLyokoCostumeType(), null, null);
        }

        protected override bool ShouldAllowRtCam()
        {
            return lgSwap3D != null && lgSwap3D.gameObject.activeSelf || base.ShouldAllowRtCam();
        }
    }
}
