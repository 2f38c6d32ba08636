/*
 * Gives this 3D camera manager a static handle to the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.AI;

namespace IFSCL.AbstractWorld
{
    public class BillancourtHub3D : Camera3D_Manager
    {
        public static BillancourtHub3D instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }
    }
}
