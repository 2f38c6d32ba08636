/*
 * Awake registers the view as the static Instance and hides it; Show reactivates it and passes the
 * direct flag to the earth animator.
 */
namespace IFSCL.AbstractWorld
{
    public class Hyperscan3D : Camera3D_Manager
    {

        public static Hyperscan3D Instance;
        public EarthAnimator3D earthAnimator3D;

        public override void Show(bool direct = false)
        {
            Instance.gameObject.SetActive(true);
            earthAnimator3D.Show(direct);
        }

        public override void Awake()
        {
            Instance = this;
            Hide(false);
        }
    }
}
