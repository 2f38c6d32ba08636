/*
 * Publishes the most recently awakened instance statically, then runs the inherited Awake.
 */
namespace IFSCL.AbstractWorld {
    using UnityEngine;

    public class SkidEnergy3D : Camera3D_Manager {
        public static SkidEnergy3D Instance;
        public override void Awake() {
            // Assigned before base.Awake runs, so Instance is already set during it.
            Instance = this;
            base.Awake();
        }
    }
}
