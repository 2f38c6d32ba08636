/*
 * Registers ClearShot camera groups for the real-world player. On Start, each component adds its
 * CinemachineClearShot and that group's child cameras to two static lists shared by every
 * instance, and points Follow and LookAt at the player transform. The static methods later
 * re-point every registered group, or hand out copies of the child camera list. Instance methods
 * switch the group to fixed priority and standby presets. The Alt variants and OnPlayerEnter swap
 * in a temporary default blend, and a coroutine restores the captured blend after a fixed delay.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.RealWorld{
    /// <summary>
    /// Guarantees that the many GetComponent&lt;CinemachineClearShot&gt;() calls below find a
    /// component on the same object.
    /// </summary>
    [RequireComponent(typeof(CinemachineClearShot))]
    public class AddToClearShotList : MonoBehaviour {
        /// <summary>
        /// Static registry filled by every instance's Start; it survives scene loads until
        /// RAZ_fromRestart clears it.
        /// </summary>
        public static List<CinemachineClearShot> liste = new List<CinemachineClearShot>();
        public static List<CinemachineVirtualCameraBase> listeCVC = new List<CinemachineVirtualCameraBase>();//liste de toutes les virtual cameras associées à des ClearShot utilisés dans le level
        CinemachineClearShot clearShot;
        /// <summary>
        /// Blend captured before the first temporary override and written back by the ReEnable
        /// coroutines; it keeps this Cut, zero-length value until a capture happens.
        /// </summary>
        public CinemachineBlendDefinition savedBlendDef = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 0f);
        public CinemachineBlenderSettings savedBlendCustom;
        /// <summary>
        /// Set true on the first capture and never cleared in this class, so every later override
        /// restores that first captured blend, not whatever the ClearShot held just before the
        /// later call.
        /// </summary>
        public bool dataSaved;
        /// <summary>
        /// Handle of the pending restore coroutine, kept so a newer override can stop it before it
        /// fires.
        /// </summary>
        Coroutine ReEnableCC;



        public void Start()
        {
            // Keeps registration and the player lookup below to play mode only.
            if (!Application.isPlaying)
            {
                return;
            }
            clearShot = this.GetComponent<CinemachineClearShot>();
            // Each child camera is added to the shared list at most once, but its layer is forced
            // to 0 every time.
            foreach (CinemachineVirtualCameraBase cvc in clearShot.ChildCameras)
            {
                if (!listeCVC.Contains(cvc))
                {
                    listeCVC.Add(cvc);
                }
                
                cvc.gameObject.layer = 0;
            }
            // The Contains check keeps a group from being listed twice if Start runs for it again
            // after a RAZ_fromRestart.
            if (!liste.Contains(clearShot))
            {
                liste.Add(clearShot);
            }
            
            // Needs RealPlayerParametersV2.instance to exist before this Start runs; both targets
            // are the same transform.
            clearShot.Follow = RealPlayerParametersV2.instance.transform;
            clearShot.LookAt = RealPlayerParametersV2.instance.transform;
            //special
            if (this.gameObject.GetComponent<CinemachineCollider>())
            {
                // Only reports a CinemachineCollider whose mask differs from the mask built for a
                // layer named "Nothing"; the collider itself is left unchanged.
                if (this.gameObject.GetComponent<CinemachineCollider>().m_CollideAgainst != LayerMask.GetMask("Nothing"))
                {
                    Debug.LogError("collider from " + this.gameObject.name + " should collide against nothing");
                }
            }
        }
        /// <summary>
        /// Re-points every registered group at the current player instance's transform, for when
        /// that instance has changed since Start; the loop matches OnPlayerCostumeChanged apart
        /// from the log text.
        /// </summary>
        public static void ClearShotListRelink()
        {
            DebugLogList.LogRealPlayer("AWAKE INSTANCE");
            foreach (CinemachineClearShot cvc in liste)
            {
                cvc.Follow = RealPlayerParametersV2.instance.transform;
                cvc.LookAt = RealPlayerParametersV2.instance.transform;
            }
        }
        /// <summary>
        /// Each of these getters returns a new array copied from listeCVC, so callers can't alter
        /// the registry through it, but cameras registered afterwards won't appear in an array
        /// already taken.
        /// </summary>
        public static CinemachineVirtualCameraBase[] GetAllChildCameras()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetAllChildCamerasForSubCutscene()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetAllChildCamerasForFreeFall()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetAllChildCamerasForTimeline()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetCChildCamerasForFadeToEyeCam()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetAllChildCamerasForInvestig()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetAllChildCamerasForLauncher()
        {
            return listeCVC.ToArray();
        }
        public static CinemachineVirtualCameraBase[] GetAllChildCamerasForQTE()
        {
            return listeCVC.ToArray();
        }

        /// <summary>
        /// Same re-targeting as ClearShotListRelink; the transform is read again on each iteration
        /// from the current instance.
        /// </summary>
        public static void OnPlayerCostumeChanged()
        {
            DebugLogList.LogRealPlayer("OnPlayerCostumeChanged");
            foreach (CinemachineClearShot virtualCamera in liste)
            {
                virtualCamera.Follow = RealPlayerParametersV2.instance.transform;
                virtualCamera.LookAt = RealPlayerParametersV2.instance.transform;
            }
        }

        /// <summary>
        /// Empties both registries; groups already started are not re-added until a component's
        /// Start runs again.
        /// </summary>
        public static void RAZ_fromRestart()
        {
            liste.Clear();
            listeCVC.Clear();
        }


        /// <summary>
        /// Checks this object's own layer against 0, not the child cameras' layers that Start
        /// assigns.
        /// </summary>
        public bool ValidateLayer()
        {
            if (this.gameObject.layer == 0)
            {
                return true;
            }
            else { return false; }
        }
        /// <summary>
        /// Preset priorities run 8, 7, 6, 6, 5, 3, 3, 1, 0, 0, 2 across these methods; with two
        /// enabled groups at 8 and 3, Cinemachine makes the 8 one live. Standby Never stops a
        /// non-live group from updating, while Always keeps it tracking so it is already placed
        /// when chosen.
        /// </summary>
        public void ReactivateDefPriority()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 8;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }
        public void ReactivateDefMSalt()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 7;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }
        public void ReactivateDefMSpin()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 6;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }
        /// <summary>
        /// Same priority as ReactivateDefMSpin; only the standby mode differs, so this group keeps
        /// updating while not live.
        /// </summary>
        public void ReactivateDefM()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 6;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Always;
        }
        public void ReactivateDefXFS()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 5;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Always;
        }
        public void ReactivateDef()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 3;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }
        /// <summary>
        /// Sets exactly the same values as ReactivateDef.
        /// </summary>
        public void ReactivateDefAfterClose()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 3;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }



        /// <summary>
        /// Priority 1 ranks just above the 0 set by the two reset methods below.
        /// </summary>
        public void _1FastSwitch()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 1;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }
        /// <summary>
        /// ForceReset and ForceFreeResetMState set identical values: lowest priority here, with
        /// standby updates kept on.
        /// </summary>
        public void ForceReset()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 0;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Always;
        }
        public void ForceFreeResetMState()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 0;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Always;
        }
        /// <summary>
        /// Priority 2 sits between _1FastSwitch and the ReactivateDef presets.
        /// </summary>
        public void AlignToOtherClearShots()
        {
            this.GetComponent<CinemachineClearShot>().m_Priority = 2;
            this.GetComponent<CinemachineClearShot>().m_StandbyUpdate = CinemachineVirtualCameraBase.StandbyUpdateMode.Never;
        }
        
        /// <summary>
        /// Template for every temporary-blend method: capture the current blend once, install a
        /// fixed default blend, and clear custom blends so that default applies to every transition
        /// in the group. Then replace any pending restore with a new timed one; here the blend is
        /// Cut with time 372 and the restore comes after 0.5 s.
        /// </summary>
        public void ReactivateDefXFSAlt()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 372);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            // Without stopping the older coroutine, its earlier timer could restore the saved
            // blend while this newer override should still hold.
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnableXFS());
        }
        /// <summary>
        /// Waits 0.5 s of scaled time, then writes back the captured default and custom blends;
        /// also used by the Slash and Default variants.
        /// </summary>
        public IEnumerator ReEnableXFS()
        {
            yield return new WaitForSeconds(0.5f);
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = savedBlendDef;
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = savedBlendCustom;
        }
        /// <summary>
        /// EaseInOut with time 1414, restored after 1 s through ReEnable1s.
        /// </summary>
        public void ReactivateDefXAlt()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 1414);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable1s());
        }

        /// <summary>
        /// EaseInOut with time 814, restored after 1 s.
        /// </summary>
        public void ReactivateDefMResetAlt()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 814);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable1s());
        }
        /// <summary>
        /// Example: call ReactivateDefXAlt, then this 0.3 s later. The first call saves the
        /// original blend and sets 1414; this one skips the save, sets 1447, stops the 1 s timer
        /// and starts a 0.2 s one. The original blend returns at 0.5 s.
        /// </summary>
        public void ReactivateDefMAltAlt()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 1447);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable200ms());
        }
        /// <summary>
        /// Cut with time 1068, restored after 1 s.
        /// </summary>
        public void ReactivateDefMAltAltSmooth()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 1068);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable1s());
        }
        /// <summary>
        /// EaseInOut with time 1302, restored after 0.5 s.
        /// </summary>
        public void ReactivateDefMAltAltSlash()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 1302);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnableXFS());
        }
        /// <summary>
        /// EaseInOut with time 1784, restored after 0.6 s through ReEnableCorridor.
        /// </summary>
        public void ReactivateDefMAltAltCorridor()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 1784);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnableCorridor());
        }
        /// <summary>
        /// Cut with time 1373, restored after 1.2 s through ReEnable.
        /// </summary>
        public void ReactivateDefMAltAltMaintain()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 1373);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable());
        }
        /// <summary>
        /// Cut with time 1487, restored after 0.5 s.
        /// </summary>
        public void ReactivateDefMAltAltDefault()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 1487);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnableXFS());
        }

        /// <summary>
        /// EaseInOut with time 309; shares the 0.6 s restore with the Corridor variant.
        /// </summary>
        public void ReactivateDefMAltPool()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 309);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnableCorridor());
        }

        /// <summary>
        /// Cut with time 840; the restore comes after 1 s through ReEnable1s.
        /// </summary>
        public void ReactivateDefMAltAlt2s()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 840);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable1s());
        }


        /// <summary>
        /// Longest restore delay here, 1.2 s, shared by ReactivateDefMAltAltMaintain and
        /// OnPlayerEnter.
        /// </summary>
        public IEnumerator ReEnable()
        {
            yield return new WaitForSeconds(1.2f);
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = savedBlendDef;
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = savedBlendCustom;
        }
        /// <summary>
        /// 0.6 s restore used by the Corridor and Pool variants.
        /// </summary>
        public IEnumerator ReEnableCorridor()
        {
            yield return new WaitForSeconds(0.6f);
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = savedBlendDef;
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = savedBlendCustom;
        }
        /// <summary>
        /// Shortest restore delay, 0.2 s, used only by ReactivateDefMAltAlt.
        /// </summary>
        public IEnumerator ReEnable200ms()
        {
            yield return new WaitForSeconds(0.2f);
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = savedBlendDef;
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = savedBlendCustom;
        }

        /// <summary>
        /// Forces an instant Cut with zero time, then restores the captured blend 1.2 s later, so
        /// camera changes inside the group right after entry happen without blending.
        /// </summary>
        public void OnPlayerEnter()
        {
            if (!dataSaved)
            {
                savedBlendDef = this.GetComponent<CinemachineClearShot>().m_DefaultBlend;
                savedBlendCustom = this.GetComponent<CinemachineClearShot>().m_CustomBlends;
                dataSaved = true;
            }
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 0f);
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = null;
            if (ReEnableCC != null)
            {
                StopCoroutine(ReEnableCC);
            }
            ReEnableCC = StartCoroutine(ReEnable());
        }
        /// <summary>
        /// 1 s restore used by the X, MReset, Smooth and 2s variants; like the others, it uses
        /// WaitForSeconds, so it is affected by time scale and stops if the object is disabled.
        /// </summary>
        public IEnumerator ReEnable1s()
        {
            yield return new WaitForSeconds(1f);
            this.GetComponent<CinemachineClearShot>().m_DefaultBlend = savedBlendDef;
            this.GetComponent<CinemachineClearShot>().m_CustomBlends = savedBlendCustom;
        }

    }
}
