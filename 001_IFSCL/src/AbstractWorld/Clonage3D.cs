/*
 * Loads a fighter's 3D model into this camera view and starts its idle animation when the model is
 * ready. SetCloneLw calls Show(false), then passes the fighter's character and costume to model3d
 * with OnModelReady as the callback. That callback plays the idle state on the Animator found
 * under this object.
 */
namespace IFSCL.AbstractWorld
{
    public class Clonage3D : IFSCL.AbstractWorld.Camera3D_Manager
    {
        public static IFSCL.AbstractWorld.Clonage3D Instance;
        public LG_3dSwap model3d;
        public UnityEngine.RuntimeAnimatorController runtimeController;
        public UnityEngine.Animator model3dAnimator;

        public override void Awake()
        {
            // Instance is set before base.Awake runs, so it is already assigned during the base
            // setup.
            IFSCL.AbstractWorld.Clonage3D.Instance = this;
            base.Awake();
        }

        public Clonage3D()
        {
        }

        public void SetCloneLw(IFSCL.LyokoGuerrier _lw)
        {
            try
            {
                this.Show(false);
                this.model3d.SetCharacterModel(_lw.character, _lw.GetLyokoCostumeType(), this.runtimeController, new UnityEngine.Events.UnityAction(this.OnModelReady));
            }
            catch (System.Exception e)
            {
                MSG.AffCriticalInfo("SetCloneLw " + _lw.character.ToString() + " " + e);
            }
        }

        private void OnModelReady()
        {
            this.PlayIdle();
        }

        private void PlayIdle()
        {
            // The Animator is fetched again because the model was just swapped in, and root motion
            // is switched off so the clip cannot move it.
            this.model3dAnimator = base.GetComponentInChildren<UnityEngine.Animator>();
            this.model3dAnimator.Play("HumanoidIdle");
            this.model3dAnimator.applyRootMotion = false;
        }

    }

}
