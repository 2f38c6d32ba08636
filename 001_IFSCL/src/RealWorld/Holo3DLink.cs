/*
 * Extends the hologram with a swappable character model, lgSwap3D, shown for the lg target. It
 * registers itself as InstanceLinkWindow when named Holo3D_linkWindow, before base.Awake hides
 * everything.
 */
using IFSCL.AbstractWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public sealed class Holo3DLink : Holo3D
    {
        public LG_3dSwap lgSwap3D;

        public override void Awake()
        {
            if (gameObject.name == "Holo3D_linkWindow")
            {
                InstanceLinkWindow = this;
            }
            base.Awake();
        }
	
        public override void Hide3D_Element()
        {
            if (lgSwap3D)
                lgSwap3D.gameObject.SetActive(false);
            base.Hide3D_Element();
        }

        /// <summary>
        /// Runs before base.Setup3D, so lgSwap3D is already active when ShouldAllowRtCam decides
        /// whether to show the view. Every child transform gets SetLayer(0, true) on each call.
        /// </summary>
        protected override void Setup3D()
        {
            if (lgSwap3D != null)
            {
                foreach (var t in lgSwap3D.GetComponentsInChildren<Transform>())
                {
                    t.gameObject.SetLayer(0, true);
                }
		
                lgSwap3D.gameObject.SetActive(holoTarget == HoloTargetType.lg);
            }
            base.Setup3D();
        }

        /// <summary>
        /// The costume comes from the warrior found by the same character, not necessarily from lg
        /// itself.
        /// </summary>
        public void SetLG(LyokoGuerrier lg)
        {
            lgSwap3D.SetCharacterModel(lg.character, LyokoGuerrier.GetByCharacter(lg.character).GetLyokoCostumeType(),null,null);
        }

        protected override bool ShouldAllowRtCam()
        {
            if(lgSwap3D != null && lgSwap3D.gameObject.activeSelf) return true;
            return base.ShouldAllowRtCam();
        }
    }
}
