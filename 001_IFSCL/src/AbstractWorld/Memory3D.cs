using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.AbstractWorld
{
    public class Memory3D : Camera3D_Manager
    {
        /// <summary>
        /// Set in Awake, so it stays null until this component has woken, and a later instance
        /// replaces it.
        /// </summary>
        public static Memory3D Instance;
        public Camera cam;
        public Animator camAnimator;

        //3D Model
        public LG_3dSwap model3d;

        public void SetLg(LyokoGuerrier _lw)
        {
            model3d.SetCharacterModel(_lw.character, _lw.GetLyokoCostumeType());
        }

        /// <summary>
        /// Maps each state to a camera animation: stealMemory and xanafying loop, normal and
        /// xanafied idle, and dead has its own clip.
        /// </summary>
        public void SetModeM(vBrainState a)
        {
            switch (a)
            {
                // Any other state returns without touching the animator, so the current clip keeps
                // playing.
                default:
                    return;

                case vBrainState.stealMemory:
                    camAnimator.Play("memoryCameraLoop");
                    break;

                case vBrainState.xanafying:
                    camAnimator.Play("memoryCameraLoop");
                    break;

                case vBrainState.normal:
                    camAnimator.Play("memoryCameraIdle");
                    break;

                case vBrainState.xanafied:
                    camAnimator.Play("memoryCameraIdle");
                    break;

                case vBrainState.dead:
                    camAnimator.Play("memoryCameraDead");
                    break;
            }
        }
        public override void Awake()
        {
            // Assigned before base.Awake, so the static reference is already set while the base
            // setup runs.
            Instance = this;
            base.Awake();
        }
    }
}
