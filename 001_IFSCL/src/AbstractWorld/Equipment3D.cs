/*
 * Keeps a static reference to the most recently awakened scene instance, so other code can reach
 * it without a lookup.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class Equipment3D : Camera3D_Manager
    {
        /// <summary>reference of this object from the singleton technic</summary>
        public static Equipment3D Instance;

        public Animator animator;

        public void SetLw(string a)
        {
            
        }

        public override void Awake()
        {
            // Assigned before base.Awake so the reference already exists while the base
            // initialisation runs.
            Instance = this;
            base.Awake();
        }
    }
}
