/*
 * Hands player control back after a cutscene and applies fixed character-controller presets to the
 * real-world player. The four async handlers act on the shared static instance, not necessarily on
 * the component they are called on. They wait while a screen fade reported by FadeManager is
 * running, stop the player's look-at, and optionally move the player onto the container's
 * repositionObject. They then restore control through the instance, configure CameraBrain from the
 * player's freshly read location, and finish with a RealWorldStage controller switch. Each preset
 * method writes one set of values into tpsCharacter and the capsule collider, sets the enabled,
 * active and initComplete flags, then invokes the optional callback.
 */
using IFSCL.Cutscenes;
using IFSCL.UI;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld {
    public partial class RealPlayerParametersV2 : MonoBehaviour {
        /// <summary>
        /// Waits on the fade-in, where the other three handlers poll the fade-out. Being async
        /// void, it returns to its caller at the first await that is still pending. If no fade is
        /// running, the whole body runs before the call returns. Exceptions thrown after the first
        /// await cannot be caught by the caller.
        /// </summary>
        [System.Obsolete("KEEP IT")]
        public async void ClearTriggersAndSetMyControllable_Async(CutsceneContainer _container) {
            // With no live instance, nothing is touched, not even the fade wait.
            if (instance == null) return;
            // Polls with a short delay until the fade ends. When started from the main thread,
            // each continuation resumes there under Unity's synchronization context, so the scene
            // calls below stay on that thread.
            while (FadeManager.IsFadingScreen_In()) {
                await Task.Delay(1);
            }
            instance.StopLookAt();

            if (_container.hidePlayer && !instance.gameObject.activeSelf) {
                DebugLogList.LogRealPlayer("kongre");
                instance.gameObject.SetActive(false);
            }

            // Handle repositioning
            if (_container.repositionPlayer && _container.repositionObject != null) {
                // Hover state is cleared and the pointer style switched before the transform is
                // overwritten, so both happen while the player is still at the old spot.
                instance.tpsCollider.ClearTpsHoveredObject_Stack_AndObject();
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.Talk, " MoveRotate540", false);
                var playertransform = instance.gameObject;
                // Position and rotation are copied from the target's world transform, so the
                // player lands exactly on the marker's pose. For example, a marker at (3, 0, 5)
                // turned 90 degrees leaves the player at (3, 0, 5) facing the same way.
                playertransform.transform.position = _container.repositionObject.transform.position;
                playertransform.transform.rotation = _container.repositionObject.transform.rotation;
                DebugLogList.LogRealPlayer("frp: " + playertransform.transform.position);
            }

            // Runs whether or not repositioning happened.
            instance.ClearTriggersAndSetMyControllable();
            // The location is read uncached after the move, so the camera is set up for the new
            // spot rather than for a value stored before the teleport.
            CameraBrain.instance.SetupFromLocation(instance.GetLocationNotCached());
            // The stage switch is the last step, after the camera has been configured.
            RealWorldStage._DisableMyControllerAndSetPlayerControllable_vCam();
        }

        /// <summary>
        /// Follows the same sequence as the first handler but waits on the fade-out. It resets
        /// hover state instead of clearing the stack, passes true with the pointer text, and ends
        /// with _DisableMyControllerAndSetPlayerControllable.
        /// </summary>
        [System.Obsolete("KEEP IT")]
        public async void ClearTriggersAndSetMyControllable_RemoveGenerator_Async_v2_BlueMood(CutsceneContainer _container) {
            if (instance == null) return;
            while (FadeManager.IsFadingScreen_Out()) {
                await Task.Delay(1);
            }
            instance.StopLookAt();

            if (_container.hidePlayer && !instance.gameObject.activeSelf) {
                DebugLogList.LogRealPlayer("LightCTDisplay");
                instance.gameObject.SetActive(false);
            }

            // Handle repositioning
            if (_container.repositionPlayer && _container.repositionObject != null) {
                instance.tpsCollider.ResetTpsHoveredObject();
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.Talk, "RemoveGenerator", true);
                var playertransform = instance.gameObject;
                playertransform.transform.position = _container.repositionObject.transform.position;
                playertransform.transform.rotation = _container.repositionObject.transform.rotation;
                DebugLogList.LogRealPlayer("pitta" + playertransform.transform.position);
            }

            instance.ClearTriggersAndSetMyControllable();
            CameraBrain.instance.SetupFromLocation(instance.GetLocationNotCached());
            RealWorldStage._DisableMyControllerAndSetPlayerControllable();
        }
        /// <summary>
        /// Unlike the other handlers, it does not call ClearTriggersAndSetMyControllable. It
        /// restores control through TryEnableLatestController_vCam and ends with
        /// _EnableMyControllerAndSetPlayerControllable.
        /// </summary>
        [System.Obsolete("KEEP IT")]
        public async void ClearTriggersAndSetMyControllable_RemoveGenerator_Async_v2(CutsceneContainer _container) {
            if (instance == null) return;
            while (FadeManager.IsFadingScreen_Out()) {
                await Task.Delay(1);
            }
            instance.StopLookAt();

            // Restore player visibility if hidden
            if (_container.hidePlayer && !instance.gameObject.activeSelf) {
                DebugLogList.LogRealPlayer("Player");

                instance.gameObject.SetActive(true);
            }

            // Handle repositioning
            if (_container.repositionPlayer && _container.repositionObject != null) {
                instance.tpsCollider.ClearTpsHoveredObject_Stack_AndObject();
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.Talk, "", true);
                var playertransform = instance.gameObject;
                playertransform.transform.position = _container.repositionObject.transform.position;
                playertransform.transform.rotation = _container.repositionObject.transform.rotation;
                DebugLogList.LogRealPlayer("i"+playertransform.transform.position);
            }

            // Sits where the sibling handlers clear triggers, so this path never goes through
            // ClearTriggersAndSetMyControllable.
            instance.TryEnableLatestController_vCam();
            CameraBrain.instance.SetupFromLocation(instance.GetLocationNotCached());
            // Enables the stage's controller, where every sibling handler calls a disabling
            // variant.
            RealWorldStage._EnableMyControllerAndSetPlayerControllable();
        }
        /// <summary>
        /// A fade-out variant that clears only the hovered stack, sets the pointer style to None,
        /// and ends with the _v2 stage switch.
        /// </summary>
        [System.Obsolete("KEEP IT")]
        public async void ClearTriggersAndSetMyControllable_RemoveGenerator_Async_v2_Blue(CutsceneContainer _container) {
            if (instance == null) return;
            while (FadeManager.IsFadingScreen_Out()) {
                await Task.Delay(1);
            }
            instance.StopLookAt();

            if (_container.hidePlayer && !instance.gameObject.activeSelf) {
                DebugLogList.LogRealPlayer("yellow");

                instance.gameObject.SetActive(false);
            }

            // Handle repositioning
            if (_container.repositionPlayer && _container.repositionObject != null) {
                instance.tpsCollider.ClearTpsHoveredStack();
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None, "<cr>", false);
                var playertransform = instance.gameObject;
                playertransform.transform.position = _container.repositionObject.transform.position;
                playertransform.transform.rotation = _container.repositionObject.transform.rotation;
                DebugLogList.LogRealPlayer("'" + playertransform.transform.position);
            }

            instance.ClearTriggersAndSetMyControllable();
            CameraBrain.instance.SetupFromLocation(instance.GetLocationNotCached());

            // Runs after the camera setup, matching the order of the other handlers.
            RealWorldStage._DisableMyControllerAndSetPlayerControllable_v2();
        }

        /// <summary>
        /// Pozz5 preset that leaves the controller disabled and the object inactive, with init
        /// marked complete. The values are used exactly as written; none is validated or clamped.
        /// </summary>
        public void SetCharacterParam_Pozz5(UnityAction onInitComplete = null) {
            {
                // Only these controller fields are written. Any other tpsCharacter setting keeps
                // whatever an earlier preset or the inspector left.
                tpsCharacter.m_GroundCheckDistance = 1845f;
                tpsCharacter.m_GravityMultiplier = 1724f;
                tpsCharacter.m_MoveSpeedMultiplier = 282f;
                tpsCharacter.m_JumpPower = 1955f;
                tpsCharacter.m_MovingTurnSpeed = 1256f;
                tpsCharacter.m_GravityMultiplier = 433f;
                tpsCharacter.m_StationaryTurnSpeed = 366f;

                // The collider is looked up on this object on every call. If none is attached,
                // this line throws, and the flag changes and callback below do not run.
                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(882f, 345f, 1486f);

                // Unity does not update components on an inactive object. Deactivating the object
                // does not stop this method, so the remaining lines still run within the same
                // call.
                tpsCharacter.enabled = false;
                gameObject.SetActive(false);

                // Set before the callback, so the callback already sees the new value.
                initComplete = true;
                // A null callback is skipped by the null-conditional invoke.
                onInitComplete?.Invoke();
            }
        }
        /// <summary>
        /// DocPensiveCorridor preset: the controller is disabled but the object stays active, and
        /// init is marked complete.
        /// </summary>
        public void SetCharacterParam_DocPensiveCorridor_v2(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 160f;
                tpsCharacter.m_GravityMultiplier = 363f;
                tpsCharacter.m_MoveSpeedMultiplier = 1366f;
                tpsCharacter.m_JumpPower = 1754f;
                tpsCharacter.m_MovingTurnSpeed = 840f;
                tpsCharacter.m_GravityMultiplier = 1424f;
                tpsCharacter.m_StationaryTurnSpeed = 1536f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1100f, 1441f, 810f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(true);

                initComplete = true;
                onInitComplete?.Invoke();
            }
        }
        /// <summary>
        /// VirtualLibThirdPerson preset: the controller and object are both off, and initComplete
        /// is set to false. The callback still fires, so its call alone does not mean initComplete
        /// is true.
        /// </summary>
        public void SetCharacterParam_VirtualLibThirdPerson(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 637f;
                tpsCharacter.m_GravityMultiplier = 1082f;
                tpsCharacter.m_MoveSpeedMultiplier = 1912f;
                tpsCharacter.m_JumpPower = 1848f;
                tpsCharacter.m_MovingTurnSpeed = 366f;
                tpsCharacter.m_GravityMultiplier = 1899f;
                tpsCharacter.m_StationaryTurnSpeed = 597f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1855f, 1156f, 1156f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(false);

                // Writing false here also overwrites a true left by an earlier preset.
                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// MrscrambleVCam preset: the controller component is enabled while its object is
        /// deactivated. It will not update until something reactivates the object. Init is marked
        /// complete.
        /// </summary>
        public void SetCharacterParam_MrscrambleVCam_v2(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 555f;
                tpsCharacter.m_GravityMultiplier = 992f;
                tpsCharacter.m_MoveSpeedMultiplier = 550f;
                tpsCharacter.m_JumpPower = 626f;
                tpsCharacter.m_MovingTurnSpeed = 1425f;
                tpsCharacter.m_GravityMultiplier = 65f;
                tpsCharacter.m_StationaryTurnSpeed = 601f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(897f, 1800f, 186f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(false);

                initComplete = true;
                onInitComplete?.Invoke();
            }
        }
        /// <summary>
        /// HoloMontage preset: the component is enabled, the object is inactive, and initComplete
        /// is false.
        /// </summary>
        public void SetCharacterParam_HoloMontage(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 562f;
                tpsCharacter.m_GravityMultiplier = 1096f;
                tpsCharacter.m_MoveSpeedMultiplier = 244f;
                tpsCharacter.m_JumpPower = 1140f;
                tpsCharacter.m_MovingTurnSpeed = 907f;
                tpsCharacter.m_GravityMultiplier = 221f;
                tpsCharacter.m_StationaryTurnSpeed = 290f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(139f, 1240f, 380f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(false);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// MrLynxAndTyberiusFollow preset: the controller and the object are both left on, and init
        /// is marked complete.
        /// </summary>
        public void SetCharacterParam_MrLynxAndTyberiusFollow(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 142f;
                tpsCharacter.m_GravityMultiplier = 1943f;
                tpsCharacter.m_MoveSpeedMultiplier = 1812f;
                tpsCharacter.m_JumpPower = 1837f;
                tpsCharacter.m_MovingTurnSpeed = 1863f;
                tpsCharacter.m_GravityMultiplier = 413f;
                tpsCharacter.m_StationaryTurnSpeed = 227f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1692f, 1603f, 1991f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(true);

                initComplete = true;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// VirtOfficePursuit preset: the controller and object are both off, and initComplete is
        /// false.
        /// </summary>
        public void SetCharacterParam_VirtOfficePursuit(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 13f;
                tpsCharacter.m_GravityMultiplier = 1947f;
                tpsCharacter.m_MoveSpeedMultiplier = 1597f;
                tpsCharacter.m_JumpPower = 229f;
                tpsCharacter.m_MovingTurnSpeed = 854f;
                tpsCharacter.m_GravityMultiplier = 557f;
                tpsCharacter.m_StationaryTurnSpeed = 1172f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1399f, 1582f, 1990f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(false);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// ReqLogs preset: it has the same flags as VirtOfficePursuit and VirtualLibThirdPerson and
        /// differs from them only in its tuning values and collider centre.
        /// </summary>
        public void SetCharacterParam_ReqLogs(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 940f;
                tpsCharacter.m_GravityMultiplier = 231f;
                tpsCharacter.m_MoveSpeedMultiplier = 1610f;
                tpsCharacter.m_JumpPower = 1251f;
                tpsCharacter.m_MovingTurnSpeed = 105f;
                tpsCharacter.m_GravityMultiplier = 1743f;
                tpsCharacter.m_StationaryTurnSpeed = 841f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1064f, 1204f, 1238f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(false);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// Does not touch the transform. It applies a preset in the same pattern as the
        /// SetCharacterParam methods: component enabled, object inactive, initComplete false.
        /// </summary>
        public void QuintuplePlayerReposition(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 928f;
                tpsCharacter.m_GravityMultiplier = 1112f;
                tpsCharacter.m_MoveSpeedMultiplier = 1203f;
                tpsCharacter.m_JumpPower = 1804f;
                tpsCharacter.m_MovingTurnSpeed = 1745f;
                tpsCharacter.m_GravityMultiplier = 264f;
                tpsCharacter.m_StationaryTurnSpeed = 562f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1887f, 230f, 354f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(false);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// MovingToVSchool preset: it has the same flags as QuintuplePlayerReposition and
        /// HoloMontage.
        /// </summary>
        public void SetCharacterParam_MovingToVSchool(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 1418f;
                tpsCharacter.m_GravityMultiplier = 476f;
                tpsCharacter.m_MoveSpeedMultiplier = 483f;
                tpsCharacter.m_JumpPower = 65f;
                tpsCharacter.m_MovingTurnSpeed = 1708f;
                tpsCharacter.m_GravityMultiplier = 824f;
                tpsCharacter.m_StationaryTurnSpeed = 1123f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(716f, 1044f, 1171f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(false);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// sma01_KadicStreetScalino preset: everything is on and init is complete, matching
        /// MrLynxAndTyberiusFollow's flags.
        /// </summary>
        public void SetCharacterParam_sma01_KadicStreetScalino_v2(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 802f;
                tpsCharacter.m_GravityMultiplier = 1965f;
                tpsCharacter.m_MoveSpeedMultiplier = 108f;
                tpsCharacter.m_JumpPower = 1630f;
                tpsCharacter.m_MovingTurnSpeed = 317f;
                tpsCharacter.m_GravityMultiplier = 728f;
                tpsCharacter.m_StationaryTurnSpeed = 1654f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1890f, 313f, 1621f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(true);

                initComplete = true;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// aro01_MeanTeenagers preset: the controller and object are on, but initComplete is false.
        /// A check on initComplete after this call fails even though the player is active.
        /// </summary>
        public void SetCharacterParam_aro01_MeanTeenagers(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 80f;
                tpsCharacter.m_GravityMultiplier = 1009f;
                tpsCharacter.m_MoveSpeedMultiplier = 1886f;
                tpsCharacter.m_JumpPower = 1668f;
                tpsCharacter.m_MovingTurnSpeed = 793f;
                tpsCharacter.m_GravityMultiplier = 427f;
                tpsCharacter.m_StationaryTurnSpeed = 1343f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(650f, 1611f, 1008f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(true);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// RavenSpaceshipCatwalkLamber preset: the object is active, the controller is disabled,
        /// and initComplete is false.
        /// </summary>
        public void SetCharacterParam_RavenSpaceshipCatwalkLamber_v3(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 1422f;
                tpsCharacter.m_GravityMultiplier = 979f;
                tpsCharacter.m_MoveSpeedMultiplier = 1873f;
                tpsCharacter.m_JumpPower = 200f;
                tpsCharacter.m_MovingTurnSpeed = 141f;
                tpsCharacter.m_GravityMultiplier = 415f;
                tpsCharacter.m_StationaryTurnSpeed = 703f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(683f, 802f, 1422f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(true);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// RavenSpaceshipInfiltrationOscar preset: it has the same flags as the Catwalk preset,
        /// with different tuning values.
        /// </summary>
        public void SetCharacterParam_RavenSpaceshipInfiltrationOscar_v3(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 132f;
                tpsCharacter.m_GravityMultiplier = 431f;
                tpsCharacter.m_MoveSpeedMultiplier = 923f;
                tpsCharacter.m_JumpPower = 467f;
                tpsCharacter.m_MovingTurnSpeed = 1817f;
                tpsCharacter.m_GravityMultiplier = 1004f;
                tpsCharacter.m_StationaryTurnSpeed = 1583f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(258f, 1355f, 42f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(true);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// Alternate preset: the component is enabled, the object is inactive, and init is marked
        /// complete, the same flags as MrscrambleVCam.
        /// </summary>
        public void SetCharacterParam_Alternate(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 1398f;
                tpsCharacter.m_GravityMultiplier = 439f;
                tpsCharacter.m_MoveSpeedMultiplier = 143f;
                tpsCharacter.m_JumpPower = 645f;
                tpsCharacter.m_MovingTurnSpeed = 580f;
                tpsCharacter.m_GravityMultiplier = 1216f;
                tpsCharacter.m_StationaryTurnSpeed = 926f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(75f, 1826f, 872f);

                tpsCharacter.enabled = true;
                gameObject.SetActive(false);

                initComplete = true;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// RavenSpaceshipInfiltrationLamber preset: everything is off and initComplete is false.
        /// The Oscar variant keeps the object active.
        /// </summary>
        public void SetCharacterParam_RavenSpaceshipInfiltrationLamber_v3(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 1412f;
                tpsCharacter.m_GravityMultiplier = 650f;
                tpsCharacter.m_MoveSpeedMultiplier = 991f;
                tpsCharacter.m_JumpPower = 909f;
                tpsCharacter.m_MovingTurnSpeed = 315f;
                tpsCharacter.m_GravityMultiplier = 457f;
                tpsCharacter.m_StationaryTurnSpeed = 150f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1427f, 1368f, 1559f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(false);

                initComplete = false;
                onInitComplete?.Invoke();
            }
        }

        /// <summary>
        /// diagnostic preset: the controller and object are off but initComplete is true, the same
        /// flags as Pozz5.
        /// </summary>
        public void SetCharacterParam_diagnostic_v2(UnityAction onInitComplete = null) {
            {
                tpsCharacter.m_GroundCheckDistance = 504f;
                tpsCharacter.m_GravityMultiplier = 1058f;
                tpsCharacter.m_MoveSpeedMultiplier = 1608f;
                tpsCharacter.m_JumpPower = 400f;
                tpsCharacter.m_MovingTurnSpeed = 1467f;
                tpsCharacter.m_GravityMultiplier = 1122f;
                tpsCharacter.m_StationaryTurnSpeed = 511f;

                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1750f, 529f, 468f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(false);

                initComplete = true;
                onInitComplete?.Invoke();
            }
        }

    }
}
