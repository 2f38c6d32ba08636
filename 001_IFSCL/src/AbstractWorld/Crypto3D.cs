/*
 * Switches the material between a base and a charged texture: OnBoost sets the charged one and
 * OnUnboost restores the base one, both on the same shader property.
 */
namespace IFSCL.AbstractWorld
{
    public class Crypto3D : IFSCL.AbstractWorld.Camera3D_Manager
    {
        public static IFSCL.AbstractWorld.Crypto3D instance;
        public UnityEngine.Animator animator;
        public UnityEngine.Material mat;
        public UnityEngine.Texture baseTexture;
        public UnityEngine.Texture chargedTexture;

        public override void Awake()
        {
            base.Awake();
            instance = this;
            // Awake resets the texture to the base one, so the material starts in the unboosted
            // look.
            this.mat.SetTexture("Texture2D_62122E41", this.baseTexture);
        }

        public void OnUnboost()
        {
            this.mat.SetTexture("Texture2D_62122E41", this.baseTexture);
        }

        public void OnBoost()
        {
            this.mat.SetTexture("Texture2D_62122E41", this.chargedTexture);
        }

    }

}
