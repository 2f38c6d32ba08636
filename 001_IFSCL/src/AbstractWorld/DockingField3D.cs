/*
 * Shows and hides a 3D docking view and toggles its effects. A static instance gives other code
 * access to it, Awake resets the effects, and Show and Hide tween the shield pivot.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class DockingField3D : Camera3D_Manager
    {
        public static DockingField3D instance;
        public ParticleSystem skidShieldFx;
        public GameObject shieldPivot;
        public GameObject drainFx;
        public GameObject regenVfx;
        public MeshRenderer grid;

        public override void Awake()
        {
            instance = this;
            drainFx.SetActive(false);
            regenVfx.SetActive(false);
            // A zero-duration tween snaps the pivot to 180 degrees, so Show's one-second tween to
            // 0 visibly swings it in.
            shieldPivot.transform.DOLocalRotate(new Vector3(0, 0, 180),  0f);
            gameObject.SetActive(false);
            skidShieldFx.gameObject.SetActive(false);
            base.Awake();
        }

        public override void Show(bool direct = false)
        {
            base.Show(direct);
            shieldPivot.transform.DOLocalRotate(new Vector3(0, 0, 0), 1.00f); 
        }

        public void UpdateDrainFx()
        {
            // Only mirrors the drain state at call time, so it must be called again whenever that
            // state changes.
            drainFx.SetActive(VarG.skidbladnir.IsSkidbladnirDrained());
        }

        public void DoDamageFX()
        {
            skidShieldFx.gameObject.SetActive(true);
        }

        public void UpdateRepairFx(bool _onOff)
        {
            if (_onOff)
            {
                // Accessing material gives this renderer its own material instance, so the pulse
                // affects only this grid.
                grid.material.SetFloat("_RepairPulse", 1);
                regenVfx.SetActive(true);
            }
            else
            {
                grid.material.SetFloat("_RepairPulse", 0);
                regenVfx.SetActive(false);
            }
        }

        public override void Hide(bool direct = false)
        {
            base.Hide(direct);
            shieldPivot.transform.DOLocalRotate(new Vector3(0, 0, 0), 1.00f); 
        }
    }
}
