/*
 * Exposes the most recently awakened Legend3D through a static field, then runs the base camera
 * manager's Awake; Update and Start are empty.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Sirenix.OdinInspector;

namespace IFSCL.AbstractWorld
{
    public class Legend3D : Camera3D_Manager
    {
        public static Legend3D instance;

        private void Update()
        {
        }

        public override void Awake()
        {
            // Set before base.Awake so the static reference already points here while the base
            // setup runs.
            instance = this;
            base.Awake();
        }

        private void Start()
        {
        }
    }
}
