/*
 * Docking view that starts hidden and reflects vehicle state through effects. The drain effect
 * follows the vehicle's drained flag, repair toggles a grid shader pulse together with the regen
 * effect, and damage enables the shield particles. Awake resets all of these before the base setup
 * runs. Show and Hide run the base transition and rotate the shield pivot.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class SkidDockingField3D : Camera3D_Manager
    {
        public static SkidDockingField3D instance;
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
            // A zero-duration tween snaps the pivot to 180 degrees on Z, giving Show a starting
            // angle to rotate back from over one second.
            shieldPivot.transform.DOLocalRotate(new Vector3(0, 0, 180), 0f);
            gameObject.SetActive(false);
            skidShieldFx.gameObject.SetActive(false);
            base.Awake();
        }
        public void UpdateDrainFx()
        {
            drainFx.SetActive(VarG.skidbladnir.IsSkidbladnirDrained());
        }
        public void UpdateRepairFx(bool _onOff)
        {
            if (_onOff)
            {
                grid.material.SetFloat("_RepairPulse", 1);
                regenVfx.SetActive(true);
            }
            else
            {
                grid.material.SetFloat("_RepairPulse", 0);
                regenVfx.SetActive(false);
            }
        }
        public void DoDamageFX()
        {
            skidShieldFx.gameObject.SetActive(true);
        }
        public override void Show(bool direct = false)
        {
            base.Show(direct);
            shieldPivot.transform.DOLocalRotate(new Vector3(0, 0, 0), 1);
        }
        public override void Hide(bool direct = false)
        {
            base.Hide(direct);
            shieldPivot.transform.DOLocalRotate(new Vector3(0, 0, 0), 1);
        }
    }
}
