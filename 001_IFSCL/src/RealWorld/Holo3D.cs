/*
 * Drives the hologram displays: each Holo3D shows one of several 3D models chosen by holoTarget
 * and starts a camera animation for it. Known instances are stored in static fields by GameObject
 * name during Awake. RebootSphere_PlayPart1_ALL, RebootSphere_PlayPart2_ALL and UpdateStatusAll
 * fan a call out to those instances and do nothing while a QuickScene exists. A change goes
 * SetTarget, then Update3D, then the virtual Setup3D, which toggles models, shows or hides the
 * view through the Camera3D_Manager base, and sets the hololine's auto-rotation for a map or
 * non-map target.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityStandardAssets.Utility;

namespace IFSCL.RealWorld
{
    public class Holo3D : Camera3D_Manager
    {
        /// <summary>
        /// Set in Awake only when the GameObject name matches exactly, e.g. Holo3D_lab; an
        /// unmatched name leaves every field untouched. InstanceLinkWindow is set by Holo3DLink
        /// instead.
        /// </summary>
        public static Holo3D InstanceSc;
        public static Holo3D InstanceLaptop;
        public static Holo3D InstanceLab;
        public static Holo3D InstanceLocator;
        public static Holo3DLink InstanceLinkWindow;
        public static Holo3D InstanceTransporter;

        [Header("Holo3D Specifics")]
        public Lyoko3D lyoko3D;
        [Header("Holo3D Specifics")]
        public Replika3D replika3D;


        public GameObject carthage3D;

        public GameObject web3D;
	
        public GameObject skid3D;

        public Animator pivotCamAnimator;

        public GameObject hololine;

        public HoloTargetType holoTarget = HoloTargetType.none;
        /// <summary>
        /// The last target the hololine logic acted on. It changes only when switching into or out
        /// of map, or on every non-none call when there is no hololine.
        /// </summary>
        private HoloTargetType previousTType;
        

        /// <summary>
        /// Registers the static instance before base.Awake, then hides every model and the view, so
        /// a holo starts blank until a target is set.
        /// </summary>
        public override void Awake()
        {
            switch (gameObject.name)
            {
                case "Holo3D_sc":
                    InstanceSc = this;
                    break;
                
                case "Holo3D_laptop":
                    InstanceLaptop= this;
                    break;
                
                case "Holo3D_lab":
                    InstanceLab = this;
                    break;
                
                case "Holo3D_locator":
                    InstanceLocator = this;
                    break;
                
                case "Holo3D_transporter":
                    InstanceTransporter = this;
                    break;
            }
            
            base.Awake();
            
            Hide3D_Element();
        }

        [JetBrains.Annotations.UsedImplicitlyAttribute] bool IsTransporterHolo() => name == "Holo3D_transporter";

        /// <summary>
        /// Virtual so subclasses can hide their extra models before calling this; each optional
        /// reference is null-checked.
        /// </summary>
        public virtual void Hide3D_Element()
        {
            
            if (lyoko3D)
                lyoko3D.gameObject.SetActive(false);
            if (replika3D)
                replika3D.gameObject.SetActive(false);
            
            if (skid3D)
                skid3D.SetActive(false);
            
            if (carthage3D)
                carthage3D.SetActive(false);
            
            if (web3D)
                web3D.SetActive(false);
                
            
            Hide();
            if(pivotCamAnimator)pivotCamAnimator.enabled = false;
        }

        /// <summary>
        /// true selects the Lyoko model and false the Replika one; either may be an unassigned
        /// field.
        /// </summary>
        public Holo3DObj GetScRepresentation(bool isLyokoSc)
        {
            if (isLyokoSc)
                return lyoko3D;
            return replika3D;
        }


        /// <summary>
        /// Covers the sc, laptop, locator, link window and transporter holos but not the lab one;
        /// RebootSphere_PlayPart2_ALL repeats the same fan-out for the second part.
        /// </summary>
        public static void RebootSphere_PlayPart1_ALL(bool isLyokoSc)
        {
            if (QuickScene.instance != null)
                return;
            
            InstanceSc.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart1();
            InstanceLaptop.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart1();
            InstanceLocator.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart1();
            InstanceLinkWindow.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart1();
            InstanceTransporter.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart1();
            
            
        }
	
        public static void RebootSphere_PlayPart2_ALL(bool isLyokoSc)
        {
            if (QuickScene.instance != null)
                return;
            
            InstanceSc.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart2();
            InstanceLaptop.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart2();
            InstanceLocator.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart2();
            InstanceLinkWindow.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart2();
            InstanceTransporter.GetScRepresentation(isLyokoSc).RebootSphere_PlayPart2();
        }

        /// <summary>
        /// Only refreshes the Lyoko model of the same five instances.
        /// </summary>
        public static void UpdateStatusAll()
        {
            if (QuickScene.instance != null)
                return;
            
            InstanceSc.lyoko3D.UpdateStatus();
            InstanceLaptop.lyoko3D.UpdateStatus();
            InstanceLocator.lyoko3D.UpdateStatus();
            InstanceLinkWindow.lyoko3D.UpdateStatus();
            InstanceTransporter.lyoko3D.UpdateStatus();
        }

        /// <summary>
        /// The lab holo may be absent, and a missing InstanceLab makes this a no-op.
        /// </summary>
        public static void UpdateLab_FromVmap(HoloTargetType _target)
        {
            DebugLogList.LogHolo("TryUpdateHolo | "+InstanceLab);
            if(!InstanceLab)return;
            DebugLogList.LogHolo("ContinueUpdateHolo | " + InstanceLab);
            InstanceLab.SetTarget(_target);
        }

        
        /// <summary>
        /// The lab holo only rebuilds while the lab's holomap is activated; other holos always
        /// rebuild.
        /// </summary>
        public void Update3D()
        {
            if (this == InstanceLab)
            {
                if (LabLocManager.instance == null || !LabLocManager.instance.holoManager.holomapActivated) return;
            }
            Setup3D();
        }

        public override void Show(bool direct=false)
        {
            DebugLogList.LogHolo("Show Holo | direct = "+direct); 
            base.Show(direct);
        }

        public override void Hide(bool direct=false)
        {
            DebugLogList.LogHolo("Hide Holo | direct = "+direct);
            base.Hide(direct);
        }

        /// <summary>
        /// Holo3DLink adds its own model in an override before calling this.
        /// </summary>
        protected virtual void Setup3D()
        {
            DebugLogList.LogHolo("Update3D "+name+" "+ holoTarget);
            switch (holoTarget)
            {
                // The none target leaves the models as they are; on the lab holo it also shuts an
                // active holomap.
                case HoloTargetType.none:
                    if (this == InstanceLab && LabLocManager.instance.holoManager.holomapActivated)
                    {
                        LabLocManager.instance.holoManager.DesactiverHolomap(false);
                    }
                    break;

                // At most one model is left active, e.g. carthage activates carthage3D and
                // deactivates the other four. A target with no model here, such as lg, deactivates
                // all of them.
                default:
                    if (replika3D != null) replika3D.gameObject.SetActive(holoTarget == HoloTargetType.mapReplika);
                    if (lyoko3D != null) lyoko3D.gameObject.SetActive(holoTarget == HoloTargetType.map);
                    if (carthage3D != null) carthage3D.SetActive(holoTarget == HoloTargetType.carthage);
                    if (skid3D != null) skid3D.SetActive(holoTarget == HoloTargetType.skid);
                    if (web3D != null) web3D.SetActive(holoTarget == HoloTargetType.web);

                    
                    // ShouldAllowRtCam reads activeSelf, so it sees the toggles just made: any
                    // active model shows the view and starts the pivot animation, and none hides
                    // it.
                    if (rtCam)
                    {
                        if (ShouldAllowRtCam())
                        {
                            Show();
                            if (pivotCamAnimator)
                            {
                                pivotCamAnimator.enabled = true;
                                DebugLogList.LogHolo(name+" PlayAnimByContent");
                                PlayAnimByContent();
                            }
                        }
                        else
                        {
                            Hide();
                            if(pivotCamAnimator)pivotCamAnimator.enabled = false;
                        }
                    }

                    // Only transitions into or out of map act here. Running tweens are killed so
                    // they don't stack, the line is rotated back to identity, and auto-rotation
                    // then resumes at 30 degrees per second on all axes for map, or 50 on y
                    // otherwise. With SetSpeedBased, the 0.2 is read as a speed, not a duration.
                    if (hololine)
                    {
                        if (holoTarget == HoloTargetType.map)
                        {
                            if (previousTType != HoloTargetType.map)
                            {
                                previousTType = holoTarget;
                                hololine.GetComponent<AutoMoveAndRotate>().enabled = false;
                                hololine.transform.DOKill();
                                hololine.transform.DORotateQuaternion(Quaternion.identity,0.2f).SetSpeedBased().OnComplete(() =>
                                {
                                    hololine.GetComponent<AutoMoveAndRotate>().rotateDegreesPerSecond.value = new Vector3(30,30,30);
                                    hololine.GetComponent<AutoMoveAndRotate>().enabled = true;
                                });
                            }
                        }
                        else
                        {
                            if (previousTType == HoloTargetType.map)
                            {
                                previousTType = holoTarget;
                                hololine.GetComponent<AutoMoveAndRotate>().enabled = false;
                                hololine.transform.DOKill();
                                hololine.transform.DORotateQuaternion(Quaternion.identity,0.2f).SetSpeedBased().OnComplete(() =>
                                {
                                    hololine.GetComponent<AutoMoveAndRotate>().rotateDegreesPerSecond.value = new Vector3(0,50,0);
                                    hololine.GetComponent<AutoMoveAndRotate>().enabled = true;
                                });
                            }
                            
                        }
                    }
                    else
                    {
                        // Without a hololine, the last target is still recorded on each call.
                        previousTType = holoTarget;
                    }
                    break;
            }
        }

        /// <summary>
        /// skid, lg, carthage and web use the horizontal rotation clip; map, mapReplika and any
        /// other target use camLyokoMapAnim. Nothing plays while the animator's object is inactive
        /// in the hierarchy.
        /// </summary>
        public void PlayAnimByContent()
        {
            if (pivotCamAnimator.gameObject.activeInHierarchy)
            {
                switch (holoTarget)
                {
                    case HoloTargetType.skid:
                    case HoloTargetType.lg:
                    case HoloTargetType.carthage:
                    case HoloTargetType.web:
                        pivotCamAnimator.Play("camLyokoMapHRotateAnim");
                        break;
                    
                    default:
                        pivotCamAnimator.Play("camLyokoMapAnim");
                        break;
                }
            }
        }

        /// <summary>
        /// True when any assigned model's own active flag is set, regardless of its parents.
        /// </summary>
        protected virtual bool ShouldAllowRtCam()
        {
            if (replika3D != null && replika3D.gameObject.activeSelf ||
                lyoko3D != null && lyoko3D.gameObject.activeSelf)
                return true;
            if (carthage3D != null && carthage3D.activeSelf)
                return true;
            if (skid3D != null && skid3D.activeSelf)
                return true;
            if (web3D != null && web3D.activeSelf)
                return true;
            return false;
        }
        
        /// <summary>
        /// Entry point for a target change. Update3D may still skip the rebuild on the lab holo,
        /// but holoTarget is stored either way.
        /// </summary>
        public void SetTarget(HoloTargetType ht)
        {
            DebugLogList.LogHolo(name+" Set TARGET "+ht);
            holoTarget = ht;
            Update3D();
        }
    }
}
