using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Window content of the Carthage core status: the core it shows, the damage gradient that
    /// flashes when a shield falls, and the regeneration effect.
    /// </summary>
    public class FCarthageCoreStatusPrefab : FContentPrefab
    {
        public VirtualCore linkedCore;
        public CanvasGroup damageGradients;
        public GameObject regenFX;
        public Animator animator;

        /// <summary>
        /// Shields and core hit points of the shown core added up (Lyoko's core while none is
        /// linked); 0 when there is no core.
        /// </summary>
        public float GetTotal()
        {
            VirtualCore core = linkedCore;
            if (core == null && VarG.scLyoko != null)
            {
                core = VarG.scLyoko.core;
            }
            return core == null ? 0f : core.GetTotal_Hp();
        }

        public void OnPauseEnabled()
        {
            if (animator != null)
            {
                animator.speed = 0f;
            }
        }

        public void OnPauseDisabled()
        {
            if (animator != null)
            {
                animator.speed = 1f;
            }
        }
    }
}
