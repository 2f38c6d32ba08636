/*
 * Subclasses Camera3D_Manager without adding any behavior: Awake only runs the base setup, and
 * Update does nothing.
 */
using UnityEngine;
using DG.Tweening;

namespace IFSCL.AbstractWorld
{
    public class WayTower3D : Camera3D_Manager
    {
        #region Fields

        public static WayTower3D Instance;

        #endregion

        #region Methods core

        public override void Awake()
        {
            base.Awake();
        }

        #endregion

        #region Methods Play

        private void Update()
        {
        }

        #endregion
    }
}
