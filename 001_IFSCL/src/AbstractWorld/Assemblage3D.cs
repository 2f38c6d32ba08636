/*
 * Camera manager that registers through the base Awake and switches between two ship models,
 * keeping one active.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class Assemblage3D : Camera3D_Manager
    {
        public static Assemblage3D Instance;

        public GameObject skidbladnir;
        public GameObject navskid;

        public override void Awake() {
            Instance = this;
            // Base Awake adds this to the shared list and then hides it.
            base.Awake();
        }

        public void SetupForNavskid() {
            navskid.SetActive(true);
            skidbladnir.SetActive(false);
        }
        public void SetupForSkid() {
            navskid.SetActive(false);
            skidbladnir.SetActive(true);
        }
    }
}
