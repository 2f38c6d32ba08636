/*
 * Keeps the most recently awakened instance in a static field, then runs the base Awake.
 */
namespace IFSCL.AbstractWorld
{

    public class Jeremification3D : Camera3D_Manager
    {
        public static Jeremification3D Instance;

        public override void Awake()
        {
        Instance = this;
            base.Awake();
        }
    }
}
