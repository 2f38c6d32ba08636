/*
 * Drives several holographic 3D displays, each an instance of this component registered by its
 * GameObject name into a static slot during Awake. SetTarget stores which model to show and calls
 * Update3D, which activates the matching model object, deactivates the others, and runs the render
 * camera and its pivot animator only while one of them is active. UpdateLab_FromVmap chooses the
 * lab display's target from a territory and a flag. The static _ALL methods forward to the lyoko3D
 * of every slot except the lab one, so those five displays must have awoken with a lyoko3D
 * assigned before any of them is called.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class Holo3D : MonoBehaviour
    {
        /// <summary>
        /// A slot holds the last awoken instance whose name matches exactly; a second object with
        /// the same name overwrites it, and an unmatched name leaves the instance in no slot.
        /// </summary>
        public static Holo3D InstanceSc, InstanceLaptop, InstanceLab, InstanceLocator, InstanceLinkWindow, InstanceTransporter;

        public Animator pivotCamAnimator;
        public Camera rtCam;
        public Supercalculateur replikaTarget;
        public HoloTargetType holoTarget;
        public Lyoko3D lyoko3D;
        public GameObject carthage3D, web3D, skid3D;

        private void Awake()
        {
            switch (this.gameObject.name)
            {
                case "Holo3D_sc": InstanceSc = this; break;
                case "Holo3D_laptop": InstanceLaptop = this; break;
                case "Holo3D_lab": InstanceLab = this; break;
                case "Holo3D_locator": InstanceLocator = this; break;
                case "Holo3D_linkWindow": InstanceLinkWindow = this; break;
                case "Holo3D_transporter": InstanceTransporter = this; break;
            }
            // Starting hidden means nothing renders until a target is set.
            HideAll();
        }

        public void SetTarget(HoloTargetType ht, Supercalculateur _replikaTarget = null)
        {
            DebugLogList.LogHolo(this.name + " Set TARGET " + ht);
            this.holoTarget = ht;
            this.Update3D();
        }

        public void Update3D()
        {
            // The lab display refreshes only while LabLocManager exists and its holomap is active;
            // otherwise the new target is stored but the objects keep their state until a later
            // Update3D.
            if (this == InstanceLab)
                if (!LabLocManager.instance || !LabLocManager.instance.holoManager.holomapActivated)
                    return;

            DebugLogList.LogHolo("Update3D " + this.name + " " + holoTarget);
            switch (holoTarget)
            {
                // For none, only the lab display reacts, by switching its holomap off; other
                // displays keep whatever was shown.
                case HoloTargetType.none:
                    if (this == InstanceLab && LabLocManager.instance.holoManager.holomapActivated)
                        LabLocManager.instance.holoManager.DesactiverHolomap(false);
                    break;
                default:
                    if (this.lyoko3D != null) this.lyoko3D.gameObject.SetActive(this.holoTarget == HoloTargetType.map);
                    if (this.carthage3D != null) this.carthage3D.SetActive(this.holoTarget == HoloTargetType.carthage);
                    if (this.skid3D != null) this.skid3D.SetActive(this.holoTarget == HoloTargetType.skid);
                    if (this.web3D != null) this.web3D.SetActive(this.holoTarget == HoloTargetType.web);
                    if (rtCam)
                    {
                        // Checked after the SetActive calls, so a target whose model is unassigned
                        // leaves the camera off: for example, carthage on a display with no
                        // carthage3D leaves all four models inactive.
                        if ((this.lyoko3D != null && this.lyoko3D.gameObject.activeSelf) || (carthage3D != null && carthage3D.activeSelf) || (skid3D != null && skid3D.activeSelf) || (web3D != null && web3D.activeSelf))
                        {
                            rtCam.enabled = true;
                            if (pivotCamAnimator)
                                pivotCamAnimator.enabled = true;
                        }
                        else
                        {
                            rtCam.enabled = false;
                            if (pivotCamAnimator)
                                pivotCamAnimator.enabled = false;
                        }
                    }
                    break;
            }
        }

        public static void UpdateLab_FromVmap(Territoire _t, bool skidMode)
        {
            DebugLogList.LogHolo("TryUpdateHolo | " + InstanceLab);
            if (!InstanceLab) return;
            DebugLogList.LogHolo("ContinueUpdateHolo | " + InstanceLab);
            // The order sets priority: a network territory wins over Carthage, the skid model
            // needs skidMode and a ship that is not deleted, and anything else, including a null
            // territory, falls back to the map.
            if (_t != null && _t.tType == TerritoireType.reseau) InstanceLab.SetTarget(HoloTargetType.web);
            else if (_t != null && _t.IsCarthageOrReplikaCarthage()) InstanceLab.SetTarget(HoloTargetType.carthage);
            else if (skidMode && VarG.skidbladnir != null && VarG.skidbladnir.GetStatus() != VirtualBuildStatus.delete) InstanceLab.SetTarget(HoloTargetType.skid);
            else InstanceLab.SetTarget(HoloTargetType.map);
        }

        public static void UpdateStatusAll()
        {
            InstanceSc.lyoko3D.UpdateStatus();
            InstanceLaptop.lyoko3D.UpdateStatus();
            InstanceLocator.lyoko3D.UpdateStatus();
            InstanceLinkWindow.lyoko3D.UpdateStatus();
            InstanceTransporter.lyoko3D.UpdateStatus();
        }
        /// <summary>
        /// Each null check lets displays that lack some models share this method.
        /// </summary>
        public void HideAll()
        {
            if (this.lyoko3D) this.lyoko3D.gameObject.SetActive(false);
            if (this.skid3D) this.skid3D.SetActive(false);
            if (this.carthage3D) this.carthage3D.SetActive(false);
            if (this.web3D) this.web3D.SetActive(false);
            if (this.rtCam) this.rtCam.enabled = false;
            if (this.pivotCamAnimator) this.pivotCamAnimator.enabled = false;
        }

        public static void RebootSphere_PlayPart1_ALL()
        {
            InstanceSc.lyoko3D.RebootSphere_PlayPart1();
            InstanceLaptop.lyoko3D.RebootSphere_PlayPart1();
            InstanceLocator.lyoko3D.RebootSphere_PlayPart1();
            InstanceLinkWindow.lyoko3D.RebootSphere_PlayPart1();
            InstanceTransporter.lyoko3D.RebootSphere_PlayPart1();
        }
        public static void RebootSphere_PlayPart2_ALL()
        {
            InstanceSc.lyoko3D.RebootSphere_PlayPart2();
            InstanceLaptop.lyoko3D.RebootSphere_PlayPart2();
            InstanceLocator.lyoko3D.RebootSphere_PlayPart2();
            InstanceLinkWindow.lyoko3D.RebootSphere_PlayPart2();
            InstanceTransporter.lyoko3D.RebootSphere_PlayPart2();
        }
    }
}
