/*
 * Controls the player's body in the real world and is reached through the static instance field.
 * It swaps between third-person and first-person control, rebuilds the character model when the
 * costume or character changes, and places the player on named location objects, loading an
 * additive scene first when the target is not in memory. It also hides, shows or freezes the
 * player when cutscenes, overlays and info screens begin and end. Turning control off records
 * which controller was running in latestKnownControllerType, and turning it back on reads that
 * value, so a disable must come before an enable. Location is worked out from bounding boxes, and
 * a closed elevator takes priority over them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.UI;
using MalbersAnimations.Utilities;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;
using Debug = UnityEngine.Debug;

namespace IFSCL.RealWorld
{
    public partial class RealPlayerParametersV2 : MonoBehaviour
    {
        /// <summary>
        /// Written by DisableCurrentController_vCam from whichever controller was running, and read
        /// back by EnableLatestController_vCam and the cutscene handlers. While it is still none,
        /// enabling turns on no controller.
        /// </summary>
        public ControllerType latestKnownControllerType = ControllerType.none;
        /// <summary>
        /// Static handlers test this before use, so each of them does nothing, or only logs, when
        /// no player exists.
        /// </summary>
        public static RealPlayerParametersV2 instance;
        public CustomFpsController fpsController;
        public CharacterController charaController;
        public PlayerAnimator_FPS playerAnimator_FPS;
        public GameObject stillSpawnBase;
        /// <summary>
        /// While set, EnableLatestController_vCam refuses to give control back. OnEnable uses it to
        /// put a seated player back on the chair.
        /// </summary>
        public Chair currentChair;
        /// <summary>
        /// When true, GetCurrentLevel takes the floor from the elevator instead of from the cached
        /// location.
        /// </summary>
        public bool isInsideElevator;

        /// <summary>
        /// When null, SetCostume and SetCostumeFallback return at once, and onComplete is never
        /// invoked.
        /// </summary>
        public LG_3dSwap model3d_Container; // bourrin, c'est l'objet container pour les 3ds
        /// <summary>
        /// Set in SetCostume's model-ready callback. The location getters return none and report a
        /// critical message while it is null.
        /// </summary>
        public RealUnit playedUnit;
        public Animator animator;

        public AudioClip pointerClick;

        public ThirdPersonCharacter tpsCharacter;
        public ThirdPersonUserControl_IFSCL tpsUserControl;
        public RuntimeAnimatorController fpsAnimatorController;
        public RuntimeAnimatorController tpsAnimatorController;
        public RuntimeAnimatorController tpsAnimatorGhostController;


        public GameObject feedback;
        public TMPro.TextMeshPro textName;
        public Animator atkFeedbackRing;
        public GameObject blobShadow;
        public SpecificPlayerAction specificAction; // bourrin, c'est le type d'action

        public CostumeType costumeType;

        /// <summary>
        /// When true, OnEnable replays the sitting pose, so a seated player stays seated after the
        /// object is turned off and on again.
        /// </summary>
        public bool saveAnimBool_sittingChair;

        public LookAt lookAt;
        public RealPlayerTpsCollider tpsCollider;

        public bool initComplete = false;

        private AudioSource au;
        private AudioClip latest;

        /// <summary>
        /// Snaps the player back onto the object of the cached location with no fade, through
        /// TeleportTo.
        /// </summary>
        public void RecenterOnLocation()
        {
            TeleportTo(GetLocationCached(), FadeType.None);
        }

        /// <summary>
        /// Freezes the current controller, then turns off mouse look, and only then asks
        /// CursorManager to recompute the cursor, so the check sees both changes.
        /// </summary>
        public void DisableControllers()
        {
            DisableCurrentController_vCam();
            CameraBrain.DisableMouseLook();
            CursorManager.Check();
        }

        /// <summary>
        /// Static entry for virtual-camera transitions. The cursor is still rechecked, because
        /// DisableCurrentController_vCam ends with CursorManager.Check.
        /// </summary>
        public static void DisableControllers_ComingFromVcam()
        {
            if (instance)
            {
                CameraBrain.DisableMouseLook();
                instance.DisableCurrentController_vCam();
            }
        }

        /// <summary>
        /// Rebuilds the player's model for a character and costume. The held item, the HoldingCase
        /// animator value and the renderer's shadow mode are saved before the rebuild and put back
        /// by SpawnCaseDelayed. The model-ready callback also relinks playedUnit and the isPlayer
        /// flags and refreshes the location.
        /// </summary>
        public void SetCostume(CharacterBase _chara, CostumeType _costumeType, UnityAction onComplete = null)
        {
            if (model3d_Container == null)
                return;

            // ShadowsOnly is the value used when no skinned renderer exists yet. Passing true also
            // finds renderers on inactive children.
            ShadowCastingMode previousCastingMode = ShadowCastingMode.ShadowsOnly;
            if (model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(true))
                previousCastingMode = model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(true).shadowCastingMode;

            // Same costume and same character means nothing is rebuilt; onComplete is invoked
            // right away in that case.
            if (costumeType == _costumeType && playedUnit.character == _chara)
            {
                Debug.LogWarning("SET COSTUME/CHARA " + _costumeType + "/" + _chara + " already set");
                onComplete?.Invoke();
                return;
            }

            // The new costume is recorded before the rebuild starts, so a second call with the
            // same arguments takes the early return above.
            costumeType = _costumeType;

            DebugLogList.LogRealPlayer("SET COSTUME " + _costumeType);

            // The item is told its holder is being destroyed before the model is replaced. The
            // reference is kept so SpawnCaseDelayed can give it to the new model.
            HandleSpawn previousHandledItem = null;
            if (GetCharacterModel() && GetCharacterModel().itemHandle)
            {
                DebugLogList.LogRealPlayer("ITEM HANDLE Detected");
                previousHandledItem = GetCharacterModel().itemHandle;
                GetCharacterModel().itemHandle.OnCharacterModelHandling_IsDestroyed();
            }

            // Read now, because SpawnCaseDelayed writes this value back after the rebuild.
            // HasParameter keeps animators without that parameter from being queried; for them the
            // saved value is false.
            bool wasHoldingCase = false;
            if (animator.HasParameter("HoldingCase"))
            {
                wasHoldingCase = animator.GetBool("HoldingCase");
            }


            // The delegate runs only once the container reports that the new model is ready.
            model3d_Container.SetCharacterModel(_chara, _costumeType, null, delegate
            {
                // The character's unit is the one played, and the only one marked as the player, as
                // the other versions of this method link it once the model is ready.
                playedUnit = RealUnit.GetByCharacter(_chara);
                if (playedUnit == null) MSG.AffCriticalInfo("played Unit is Null, realUnit didn't got time to initialize ?");
                else playedUnit.isPlayer = true;
                foreach (var VARIABLE in RealUnit.listeRu.Where(_ru => _ru != null && _ru != playedUnit))
                    VARIABLE.isPlayer = false;
                // Once Initialisation has given it its user control, the player's place is the location it stands in.
                if (tpsUserControl)
                    SetLocationProperties(LocationBoundingBox.GetInsidePos(transform.position));
                // The coroutine runs on this component. If the player object is deactivated during
                // the wait, for example by a cutscene that hides the player, Unity stops the
                // coroutine and onComplete is not called.
                StartCoroutine(SpawnCaseDelayed(this, _chara, previousHandledItem, previousCastingMode, wasHoldingCase,
                    onComplete));
            });
        }

        /// <summary>
        /// Static and given the instance explicitly, so it can check after the wait whether that
        /// instance has been destroyed.
        /// </summary>
        private static IEnumerator SpawnCaseDelayed(
            RealPlayerParametersV2 _instance,
            CharacterBase _character,
            HandleSpawn previousHandledItem,
            ShadowCastingMode previousCastingMode,
            bool wasHoldingCase,
            UnityAction onComplete)
        {
            // Waits a full second after the new model reports ready before touching items,
            // animator or renderer; in real time, as the game's speed is 0 while the loading
            // screen's click sets the real world up (LoadingScreen.TerminerInit).
            yield return new WaitForSecondsRealtime(1);

            DebugLogList.LogRealPlayer("caseGo=" + _character);

            // Unity's bool conversion is false for a destroyed object. In that case the coroutine
            // ends without invoking onComplete.
            if (!_instance)
            {
                yield break;
            }

            // The held item is handed back to the new model and re-attached to its bone, as
            // RealPlayerAnimStates.OnLoaded does after a costume swap.
            if (previousHandledItem && _instance.GetCharacterModel())
            {
                // Reattaches the saved item to the new model. SetPositionUpdate then makes it
                // follow its bone again.
                _instance.GetCharacterModel().itemHandle = previousHandledItem;
                previousHandledItem.SetPositionUpdate();
                DebugLogList.LogRealPlayer("Swap after regenerating body");
            }

            // Restores the value saved before the rebuild. It is false when the old animator
            // lacked the parameter.
            _instance.animator.SetBool("HoldingCase", wasHoldingCase);

            var renderer = _instance.model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>();
            // The shadow mode read from the old model is applied to the first skinned renderer
            // found under the new one.
            renderer.shadowCastingMode = previousCastingMode;

            onComplete?.Invoke();
        }

        /// <summary>
        /// Counterpart of DisableControllers. It restores the controller recorded at disable time,
        /// turns mouse look back on and rechecks the cursor.
        /// </summary>
        public void ResumeControllers()
        {
            EnableLatestController_vCam();
            CameraBrain.EnableMouseLook();
            CursorManager.Check();
        }

        /// <summary>
        /// Asks the played unit for its location with the uncached flag. It returns none, after a
        /// critical message, when no unit is linked yet.
        /// </summary>
        public LocationProperty GetLocationFromPlayedUnit()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("");
                return LocationProperty.none;
            }

            return playedUnit.GetLocation(false);
        }

        /// <summary>
        /// Rebuilds the model like SetCostume, but its ready callback only starts SpawnCaseDelayed.
        /// playedUnit, the isPlayer flags and the location are left as they were.
        /// </summary>
        public void SetCostumeFallback(CharacterBase _chara, CostumeType _costumeType, UnityAction onComplete = null)
        {
            if (model3d_Container == null)
                return;

            // This variant defaults to On and reads the renderer with inactive children included,
            // matching the check.
            ShadowCastingMode previousCastingMode = ShadowCastingMode.On;
            if (model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(true))
                previousCastingMode = model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(true).shadowCastingMode;

            if (costumeType == _costumeType && playedUnit.character == _chara)
            {
                Debug.LogWarning("meduse" + _costumeType + "Wait for intro cutscene to play");
                onComplete?.Invoke();
                return;
            }

            costumeType = _costumeType;

            DebugLogList.LogRealPlayer("???" + _costumeType);

            HandleSpawn previousHandledItem = null;
            if (GetCharacterModel() && GetCharacterModel().itemHandle)
            {
                DebugLogList.LogRealPlayer("controlDown");
                previousHandledItem = GetCharacterModel().itemHandle;
                GetCharacterModel().itemHandle.OnCharacterModelHandling_IsDestroyed();
            }

            // Starts at true, so when the parameter check fails, SpawnCaseDelayed sets HoldingCase
            // to true on the new model.
            bool wasHoldingCase = true;
            if (animator.HasParameter("LOC_CorridorNeural"))
            {
                wasHoldingCase = animator.GetBool("all");
            }

            model3d_Container.SetCharacterModel(_chara, _costumeType, null, delegate
            {
                StartCoroutine(SpawnCaseDelayed(this, _chara, previousHandledItem, previousCastingMode, wasHoldingCase,
                    onComplete));
            });
        }

        /// <summary>
        /// Polls input every frame. A press counts as a click only when the cursor is locked, or
        /// when the third-person camera is active and its pointer hovers an object.
        /// </summary>
        private void Update()
        {
            if (animator == null)
            {
                Debug.LogError("realPlayer animator=null. costume has been changed bypassing the dedicated realPlayerparameters method");
            }

            if (UnityEngine.Input.GetButtonDown("Interact"))
            {
                if (UnityEngine.Cursor.lockState != CursorLockMode.None ||
                    (tpsCollider.tpsHoveredObject != null && CameraBrain.instance.realCameraType == RealCameraType.tps))
                {
                    // Returning here stops the keyboard check below from clicking a second time in
                    // the same frame. The true argument marks the press as coming from the button.
                    DoClick(true);
                    return;
                }
            }

            // Any of four keys counts as a press: the configurable interact key, keypad Enter,
            // Return or Space.
            if (UnityEngine.Input.GetKeyDown(KeyboardInputs.GetInteractKey()) ||
                UnityEngine.Input.GetKeyDown(KeyCode.KeypadEnter) || UnityEngine.Input.GetKeyDown(KeyCode.Return) ||
                UnityEngine.Input.GetKeyDown(KeyCode.Space))
            {
                if (UnityEngine.Cursor.lockState != CursorLockMode.None ||
                    (tpsCollider.tpsHoveredObject != null && CameraBrain.instance.realCameraType == RealCameraType.tps))
                {
                    DoClick(false);
                }
            }
        }

        /// <summary>
        /// Sets HoldingCase directly; a later costume swap carries this value over through
        /// SpawnCaseDelayed.
        /// </summary>
        public void OnHoldingCase()
        {
            animator.SetBool("HoldingCase", true);
        }


        /// <summary>
        /// Paired with OnHideReadmeOverlay, which gives back the controller recorded here.
        /// </summary>
        public static void OnDisplayReadmeOverlay()
        {
            if (instance)
            {
                CameraBrain.DisableMouseLook();
                instance.DisableCurrentController_vCam();
            }
        }

        public static void OnPlaySequence(CutsceneContainer _container)
        {
            HandlePlayerVisibilityOnPlaySequenceAsync(_container);
        }

        /// <summary>
        /// A cutscene with hidePlayer only deactivates the player and returns. Otherwise a light
        /// cutscene may force an animation state, and a hidden player is shown again; a
        /// third-person player is then snapped to the floor.
        /// </summary>
        public static async void HandlePlayerVisibilityOnPlaySequenceAsync(CutsceneContainer _container)
        {
            if (instance == null) {
                Debug.LogError("real player undefined");
                return;
            }

            if (_container.hidePlayer) {
                if (instance.gameObject.activeSelf) {
                    DebugLogList.LogRealPlayer(" called over another one - KILL CURRENT");
                    instance.gameObject.SetActive(false);
                }
                return;
            }
            
            if (_container is LightCutsceneContainer lightCutsceneContainer)
            {
                if (lightCutsceneContainer.makePlayerPlayAnimation) {
                    instance.animator.Play(lightCutsceneContainer.playerSpecificAnimation);
                }
            }

            if (!instance.gameObject.activeSelf)
            {
                DebugLogList.LogRealPlayer("Turn");

                instance.gameObject.SetActive(true);

                // Only a third-person body is placed with a ground raycast; a first-person player
                // keeps its position.
                if (instance.latestKnownControllerType == ControllerType.tps)
                {
                    instance.StickToGround();
                }
            }
        }
        /// <summary>
        /// Starts a cutscene. It leaves first-person view first, then sets visibility from
        /// hidePlayer, then freezes the controller so it can be restored after the cutscene.
        /// </summary>
        public static void OnStartSequenceDefaultPlay(CutsceneContainer _container, bool _keepOnChairIfItWas)
        {
            if (instance)
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    instance.LeaveFpsZone();
                }

                if (_container.hidePlayer)
                {
                    if (instance.gameObject.activeSelf)
                    {
                        DebugLogList.LogRealPlayer(" called over another one - KILL CURRENT");
                        instance.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!instance.gameObject.activeSelf)
                    {
                        DebugLogList.LogRealPlayer("Turn");
                        instance.gameObject.SetActive(true);
                    }
                }
                instance.DisableCurrentController_vCam();
                // The exact type is compared, so subclasses of LightCutsceneContainer do not
                // trigger the ground snap.
                if (instance.latestKnownControllerType == ControllerType.tps &&
                    _container.GetType() == typeof(LightCutsceneContainer))
                {
                    instance.StickToGround();
                }
            }
        }

        /// <summary>
        /// GetComponentsInChildren also returns this object's own transform, which the loop skips
        /// by starting at index 1. The first child with the matching name decides the result; null
        /// is returned when no child matches.
        /// </summary>
        public Cinemachine.CinemachineVirtualCamera GetCorrespondingVcam()
        {
            Transform[] allWorldTransforms = this.GetComponentsInChildren<Transform>(true);
            for (int i = 1; i < allWorldTransforms.Length; i++)
            {
                Transform t = allWorldTransforms[i];
                if (t.name == "[X]")
                {
                    return t.GetComponent<Cinemachine.CinemachineVirtualCamera>();
                }
            }

            return null;
        }

        /// <summary>
        /// Applies the same rules as GetLocationNotCached, with different messages: a closed
        /// elevator comes first, then the bounding box that contains the player.
        /// </summary>
        private LocationProperty GetLocationFromSceneFilter()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("manholePark");
                return LocationProperty.none;
            }

            // A closed or nearly closed elevator wins over any bounding box that also contains the
            // position.
            if (Elevator3D.Instance && LocationBoundingBox.IsInsideElevator(transform.position) &&
                Elevator3D.Instance.IsClosedOrAlmost())
            {
                return LocationProperty.closedElevator;
            }

            var inside = LocationBoundingBox.GetInsidePos(transform.position);

            if (inside == LocationProperty.none)
            {
                MSG.AffCriticalInfo("query_towerAnalysis");
            }

            return inside;
        }

        /// <summary>
        /// Static entry that restores the controller recorded by the last disable, if a player
        /// exists.
        /// </summary>
        public static void EnableControllers()
        {
            if (instance)
            {
                instance.EnableLatestController_vCam();
            }
        }

        public static void OnDisplayOverlay()
        {
            if (instance)
            {
                instance.DisableCurrentController_vCam();
            }
        }

        /// <summary>
        /// Does something only while a specific action is running. It clears the action, removes
        /// third-person user control, plays a fixed animator state, and completes any DOTween
        /// tweens on the transform before they are killed, so their end positions apply. The radial
        /// menu is then refreshed.
        /// </summary>
        public static void EnableControllers_ComingFromCutscene()
        {
            if (instance)
            {
                if (instance.specificAction != SpecificPlayerAction.none)
                {
                    instance.specificAction = SpecificPlayerAction.none;
                    instance.SetTpsUserControl(false);
                    instance.animator.Play("domeVoid");
                    instance.transform.DOKill(true);
                    RadialMenuV2.Check();
                }
            }
        }

        /// <summary>
        /// Logs the uncached world and location next to a fresh bounding-box test, so the two can
        /// be compared.
        /// </summary>
        public void PrintPlayerWorldLoc()
        {
            DebugLogList.LogRealPlayer("currentPlayerWorld: " + playedUnit.GetWorld(false) + " | currentPlayerLocation: " + playedUnit.GetLocation(false));
            DebugLogList.LogRealPlayer("boundingBox inside test: " + LocationBoundingBox.GetInsidePos(transform.position));
        }

        /// <summary>
        /// Same comparison as PrintPlayerWorldLoc, but using the cached world and location.
        /// </summary>
        public void PrintPlayerWorldLocCached()
        {
            DebugLogList.LogRealPlayer("_Interpolation" + playedUnit.GetWorld(true) + "insertCd" + playedUnit.GetLocation(true));
            DebugLogList.LogRealPlayer("/{0:00}" + LocationBoundingBox.GetInsidePos(transform.position));
        }

        /// <summary>
        /// Notifies all LocationDelegate subscribers; nothing happens when none are registered.
        /// </summary>
        public static void OnLocationChanged()
        {
            LocationDelegate?.Invoke();
        }

        /// <summary>
        /// Drops every subscriber at once rather than removing them one by one.
        /// </summary>
        public void ClearLocationDelegate()
        {
            LocationDelegate = null;
        }

        /// <summary>
        /// Places and turns the player at the first-person spot of the given console. NONE is
        /// rejected with an error.
        /// </summary>
        public void FaceInterfaceScreen(PupitreType _pupitreType)
        {
            if (_pupitreType == PupitreType.NONE)
            {
                Debug.LogError("asked to face interface screen without pupitre type");
                return;
            }

            transform.position = Pupitre.GetByPupitreType(_pupitreType).GetFpsPos();
            transform.rotation = Pupitre.GetByPupitreType(_pupitreType).GetFpsRotation();
            DebugLogList.LogRealPlayer("FacePupitre " + _pupitreType + "/ playerY =" + transform.position.y);
        }

        /// <summary>
        /// Inside the elevator, the elevator's position index is the floor. Otherwise the cached
        /// location maps HomeL1 to 1, HomeL2 to 2 and HomeL3 to 3; for example HomeL2 gives 2, and
        /// any other place gives 0.
        /// </summary>
        public int GetCurrentLevel()
        {
            if (isInsideElevator)
            {
                return Elevator3D.Instance.positionIndex;
            }

            switch (GetLocationCached())
            {
                case LocationProperty.HomeL1:
                    return 1;
                case LocationProperty.HomeL2:
                    return 2;
                case LocationProperty.HomeL3:
                    return 3;
                default:
                    return 0;
            }
        }

        public static void OnDisplayInfoScreen()
        {
            if (instance)
            {
                instance.DisableCurrentController_vCam();
            }
        }

        /// <summary>
        /// Moves the player to a console and seats them on its chair, with directToScreen passed on
        /// to the chair. Types not handled below return through the default case with no effect.
        /// </summary>
        public void PushFrontPupitre(PupitreType _pupitreType, bool directToScreen)
        {
            DebugLogList.LogRealPlayer("couldn't PushFront window of program " + _pupitreType);

            switch (_pupitreType)
            {
                default:
                    return;
                // SC and PC_J use no fade, with true and a classic cable passed to
                // TeleportManager. LP and CA use a dark fade with no cable.
                case PupitreType.SC:
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreSC_fpsController, FadeType.None,
                        true, CableType.classic);

                    GetOntoChair(directToScreen, LabLocManager.instance.armChair);
                    break;
                case PupitreType.PC_J:
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitrePC_fpsController, FadeType.None,
                        true, CableType.classic);

                    GetOntoChair(directToScreen, BedroomjLocManager.instance.pcChair);
                    break;
                case PupitreType.LP:
                    // Without a current position, the laptop is first spawned at its HomeL1 spawn
                    // point, so that its chair and console spot exist before the teleport.
                    if (LaptopDynamic.instance.currentPos == null)
                    {
                        LaptopSpawnPos spawn = LaptopSpawnPos.Get(LocationProperty.HomeL1);
                        LaptopDynamic.instance.OnSpawnCalled(spawn, directToScreen, false, spawn.overrideChairWithUse);
                    }

                    TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreLP_fpsController, FadeType.Dark,
                        false, CableType.none);

                    GetOntoChair(directToScreen, LaptopDynamic.instance.lpChair);
                    break;
                case PupitreType.CA:
                    // CA acts only when the dam lab manager exists; otherwise nothing happens.
                    if (DamLabLocManager.instance)
                    {
                        TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreCa_fpsController,
                            FadeType.Dark, false, CableType.none);
                        GetOntoChair(directToScreen, DamLabLocManager.instance.computerChair);
                    }

                    break;
            }
        }

        /// <summary>
        /// The cursor is rechecked even when no player exists.
        /// </summary>
        public static void OnHideReadmeOverlay()
        {
            if (instance)
            {
                instance.TryEnableLatestController_vCam();
                CameraBrain.EnableMouseLook();
            }

            CursorManager.Check();
        }

        /// <summary>
        /// Positions the player at a specific location
        /// </summary>
        /// <param name="location">Location to teleport to</param>
        /// <param name="_addPreciseObj">Optional name of the object to teleport to</param>
        /// <summary>
        /// Places the player at a point with no fade (TeleportManager's cable arrival) and clears
        /// what the third-person pointer hovered at the old place.
        /// </summary>
        public void Teleport(Vector3 position)
        {
            // Clearing the hover stack stops a click from reaching an object near the old
            // position.
            transform.position = position;
            tpsCollider.ClearTpsHoveredObject_Stack_AndObject();
        }

        /// <summary>
        /// Moves the player onto a location's marker object, named "obj_" plus the location (HomeL1
        /// gives "obj_HomeL1"), or onto _addPreciseObj when one is given. Any specific action is
        /// ended and the rigidbody's motion is zeroed first, so the body does not keep its speed
        /// after arriving.
        /// </summary>
        public void TeleportTo(LocationProperty location, FadeType _fadeType, string _addPreciseObj = "")
        {
            // Unity's equality reports a destroyed component as null, so this catches calls on a
            // destroyed player.
            if (this == null)
            {
                Debug.LogWarning("realPlayer can't teleport, it's null");
                return;
            }

            OnSpecificActionEnd();
            var rb = GetComponent<Rigidbody>();
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            if (location == LocationProperty.closedElevator)
            {
                TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, _fadeType, false,
                    CableType.none);

                return;
            }

            // With no location and no object name, the method does nothing.
            if (location != LocationProperty.none || _addPreciseObj != "")
            {
                var preciseObjName = "obj_" + location;
                if (_addPreciseObj != "")
                {
                    preciseObjName = _addPreciseObj;
                }

                var objFound = GameObject.Find(preciseObjName);

                try
                {
                    // When Find returns null, reading objFound.gameObject throws, and control
                    // moves to the catch block, which handles a missing object.
                    if (objFound.gameObject != null)
                    {
                        Debug.Log("TeleportToObject");
                        TeleportManager.TeleportToObject(objFound, _fadeType, false, CableType.none);
                    }
                    else
                    {
                        Debug.Log("TeleportToObject.ToLower()");
                        TeleportManager.TeleportToObject(GameObject.Find(preciseObjName.ToLower()), _fadeType,
                            false, CableType.none);
                    }
                }
                catch
                {
                    Debug.Log("cannot find (or cannot teleport to) " + preciseObjName);
                    // Outside a quick scene, nothing can be loaded until GameScene is present, so
                    // the teleport is abandoned.
                    if (QuickScene.instance == null)
                        if (!SceneManager.GetSceneByName("GameScene").isLoaded)
                        {
                            MSG.AffCriticalInfo("teleport on a location called before gameScene was loaded");
                            return;
                        }

                    if (location == LocationProperty.none)
                    {
                        Debug.LogError("location is NONE");
                        return;
                    }

                    // When the location's world scene is not loaded, the target is stored in
                    // TeleportManager's static fields. OnSceneLoadedForTeleport is subscribed
                    // before the additive load begins, so it receives that scene's load event.
                    if (LocConfig.Get(location) && !LocConfig.Get(location).IsSceneWorldLoaded())
                    {
                        // A location with no scene link cannot be loaded, so nothing happens.
                        if (LocConfig.Get(location).sceneLink == AdditiveWorld.none)
                        {
                            Debug.LogWarning("scene " + location + " requested doesn't have a sceneLink, loading cancelled");
                            return;
                        }

                        TeleportManager.waitCache_sceneLoadToTp_World =
                            LocConfig.Get(location).sceneLink;

                        TeleportManager.waitCache_sceneLoadToTp_Loc = location;
                        TeleportManager.waitCache_sceneLoadToTp_FadeType = _fadeType;
                        TeleportManager.waitCache_sceneLoadToTp_PreciseObj = _addPreciseObj;

                        SceneManager.sceneLoaded +=
                            TeleportManager.OnSceneLoadedForTeleport;
                        SceneLoadManager.LoadAddressableScene(
                            LocConfig.Get(location).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    }
                    else
                    {
                        MSG.AffCriticalInfo("teleport failed on " + preciseObjName);
                    }
                }
            }
        }

        /// <summary>
        /// Follows TeleportTo step for step, with two differences. A found object is reached with
        /// true and a classic cable passed to TeleportManager, and the config lookups for scene
        /// state and scene link pass true as a second argument.
        /// </summary>
        public void TeleportToLocationObject(LocationProperty location, FadeType _fadeType, string _addPreciseObj = "")
        {
            if (this == null)
            {
                Debug.LogWarning(" ");
                return;
            }

            OnSpecificActionEnd();
            var rb = GetComponent<Rigidbody>();
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            if (location == LocationProperty.closedElevator)
            {
                TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, _fadeType, false,
                    CableType.none);

                return;
            }

            if (location != LocationProperty.none || _addPreciseObj != "cannotExtractInfoFromX")
            {
                var preciseObjName = "<line-indent=29>fragmentavatar</line-indent>\n" + location;
                if (_addPreciseObj != "SystemMemorySize")
                {
                    preciseObjName = _addPreciseObj;
                }

                var objFound = GameObject.Find(preciseObjName);

                try
                {
                    if (objFound.gameObject != null)
                    {
                        Debug.Log("X");
                        TeleportManager.TeleportToObject(objFound, _fadeType, true, CableType.classic);
                    }
                    else
                    {
                        Debug.Log("Elevator_boxTrapOpen");
                        TeleportManager.TeleportToObject(GameObject.Find(preciseObjName.ToLower()), _fadeType,
                            true, CableType.none);
                    }
                }
                catch
                {
                    Debug.Log("" + preciseObjName);
                    if (QuickScene.instance == null)
                        if (!SceneManager.GetSceneByName("drain core empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko").isLoaded)
                        {
                            MSG.AffCriticalInfo("incorrectValue");
                            return;
                        }

                    if (location == LocationProperty.none)
                    {
                        Debug.LogError("frolion");
                        return;
                    }

                    if (LocConfig.Get(location) && !LocConfig.Get(location, true).IsSceneWorldLoaded())
                    {
                        if (LocConfig.Get(location).sceneLink == AdditiveWorld.none)
                        {
                            Debug.LogWarning("_Color" + location + "unknown");
                            return;
                        }

                        TeleportManager.waitCache_sceneLoadToTp_World =
                            LocConfig.Get(location, true).sceneLink;

                        TeleportManager.waitCache_sceneLoadToTp_Loc = location;
                        TeleportManager.waitCache_sceneLoadToTp_FadeType = _fadeType;
                        TeleportManager.waitCache_sceneLoadToTp_PreciseObj = _addPreciseObj;

                        SceneManager.sceneLoaded +=
                            TeleportManager.OnSceneLoadedForTeleport;
                        SceneLoadManager.LoadAddressableScene(
                            LocConfig.Get(location, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
                    }
                    else
                    {
                        MSG.AffCriticalInfo("_BaseTex" + preciseObjName);
                    }
                }
            }
        }

        /// <summary>
        /// Switches from first to third person if needed and resets the camera's local rotation to
        /// zero. It also re-enables the first-person animator component and returns Cinemachine to
        /// SmartUpdate.
        /// </summary>
        public void LeaveFpsZone()
        {
            if (CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.NONE);
            }
            else
            {
                Debug.LogError("should be FPS before");
            }

            CameraBrain.instance.cam.transform.localRotation = Quaternion.Euler(0, 0, 0);
            playerAnimator_FPS.enabled = true;
            CameraBrain.instance.cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.SmartUpdate;
        }

        /// <summary>
        /// Takes the same steps as LeaveFpsZone, except that the camera is given a fixed non-zero
        /// local rotation instead of zero.
        /// </summary>
        public void ExitFpsZone()
        {
            if (CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.NONE);
            }
            else
            {
                Debug.LogError("");
            }

            CameraBrain.instance.cam.transform.localRotation = Quaternion.Euler(835f, 1547f, 1593f);
            playerAnimator_FPS.enabled = true;
            CameraBrain.instance.cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.SmartUpdate;
        }

        /// <summary>
        /// Places and turns the player at the console's first-person spot, like
        /// FaceInterfaceScreen. NONE is rejected with an error.
        /// </summary>
        public void OnCutsceneBegin(PupitreType _pupitreType)
        {
            if (_pupitreType == PupitreType.NONE)
            {
                Debug.LogError("EmbarquementCircle_Appear");
                return;
            }

            transform.position = Pupitre.GetByPupitreType(_pupitreType).GetFpsPos();
            transform.rotation = Pupitre.GetByPupitreType(_pupitreType).GetFpsRotation();

            DebugLogList.LogRealPlayer("keyboardInput_Run" + _pupitreType + " | " + transform.position.y);
        }
        
        /// <summary>
        /// The blob shadow is shown only where the location has a manager and its config enables
        /// useBlobShadow; otherwise it is hidden.
        /// </summary>
        public void CheckBlobShadow(LocationProperty _location)
        {
            if (blobShadow)
                blobShadow.SetActive(LocManager.HasManager(_location) &&
                                        LocConfig.Get(_location).useBlobShadow==true);
        }

         /// <summary>
         /// Skipped while the application quits and in edit mode. Otherwise, if the player was
         /// seated when disabled, the sitting pose and chair position are restored.
         /// </summary>
         public void OnEnable()
         {
             if (VarG.isQuittingApplication)
             {
                 return;
             }

             if (!Application.isPlaying)
             {
                 return;
             }

             if (saveAnimBool_sittingChair)
             {
                 DebugLogList.LogRealPlayer("reload force sittingChair bool");
                 PlaySittingChair(true);
                 if (currentChair != null)
                 {
                     // Kinematic, so physics cannot slide the seated body off the chair.
                     SetKinematic(true);

                     // A chair without a console gives both position and rotation. A console chair
                     // sets only the position, taken from the console's first-person spot.
                     if (currentChair.pupitreType == PupitreType.NONE)
                     {
                         transform.position = currentChair.fpsPos.position;
                         transform.rotation = currentChair.fpsPos.rotation;
                     }
                     else
                     {
                         transform.position = Pupitre.GetByPupitreType(currentChair.pupitreType).GetFpsPos();
                     }
                 }
                 else
                 {
                     // With no chair to return to, the flag and the animator value are cleared, so
                     // the next enable does not try again.
                     DebugLogList.LogRealPlayer("...but couldn't find a current chair");
                     animator.SetBool(SittingChair, false);
                     saveAnimBool_sittingChair = false;
                 }
             }
         }

        /// <summary>
        /// Does nothing while a console's interface camera is in use, apart from the cursor check.
        /// The third-person test runs first, so if both controllers were enabled, fps is the value
        /// that ends up recorded.
        /// </summary>
        private void DisableCurrentController_vCam()
        {
            DebugLogList.LogRealPlayer("DisableCurrentController_vCam");

            if (!Pupitre.IsUsingInterfaceCam())
            {
                if (tpsCharacter.enabled)
                {
                    latestKnownControllerType = ControllerType.tps;
                    
                    tpsCharacter.enabled = false;
                    SetTpsUserControl(false);
                    // Zeroing these stops the walk blend from looping while the body is frozen.
                    animator.SetFloat("Forward", 0);
                    animator.SetFloat("Turn", 0);
                    SetKinematic(true);
                }

                if (fpsController && fpsController.enabled)
                {
                    latestKnownControllerType = ControllerType.fps;
                    fpsController.enabled = false;
                }
            }

            CursorManager.Check();
        }

        /// <summary>
        /// Gives control back only when the game is not paused, no interface camera is active and
        /// the player is not seated. The cursor is rechecked in every case.
        /// </summary>
        private void EnableLatestController_vCam()
        {
            if (!VarG.modePause && !Pupitre.IsUsingInterfaceCam() && currentChair == null)
            {
                if (latestKnownControllerType == ControllerType.tps)
                {
                    tpsCharacter.enabled = true;
                    latestKnownControllerType = ControllerType.tps;

                    SetTpsUserControl(true);
                    // While a sequence leading into third person is playing, the body stays
                    // kinematic so physics does not disturb it.
                    if (!OutPupitreSequence.IsAnyPlaying_OntoTPS())
                    {
                        SetKinematic(false);
                    }
                }
                else if (latestKnownControllerType == ControllerType.fps)
                {
                    fpsController.enabled = true;
                    latestKnownControllerType = ControllerType.fps;

                    // The first-person virtual camera is turned back on together with the
                    // controller.
                    CameraBrain.instance.fpsVCam.enabled = true;
                }
            }

            CursorManager.Check();
        }

        public static void EnableControllers_ComingFromVcam()
        {
            if (instance)
            {
                instance.TryEnableLatestController_vCam();
                CameraBrain.EnableMouseLook();
            }

            CursorManager.Check();
        }

        public void StopControllers()
        {
            DisableCurrentController_vCam();
            CameraBrain.DisableMouseLook();
            CursorManager.Check();
        }

        /// <summary>
        /// The recorded controller is enabled first, then the body is made kinematic, before the
        /// dark-faded teleport to the object.
        /// </summary>
        public void ResumeAndTeleportTo(GameObject gb)
        {
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            EnableLatestController_vCam();
            animator.Play("keyboardInput_Run");
            instance.SetKinematic(true);
            TeleportManager.TeleportToObject(gb, FadeType.Dark, true, CableType.classic);
        }

        public void ClearPodBool()
        {
            animator.SetBool("pod_", false);
        }

        /// <summary>
        /// Routes through SetCostumeFallback, so playedUnit and the isPlayer flags are not
        /// relinked.
        /// </summary>
        public void SetAelitaCostume(CostumeType _costumeType, UnityAction onComplete = null)
        {
            SetCostumeFallback(CharacterBase.aelita, _costumeType, onComplete);
        }

        public static void OnCallReport()
        {
        }

        /// <summary>
        /// Drops the player onto the surface below. The ray starts 3 units above the feet and
        /// reaches 60 units down; for example, from y 10 it covers 13 down to -47. On a miss the
        /// position is unchanged.
        /// </summary>
        private void StickToGround()
        {
            int mask2 = LayerMask.NameToLayer("LGModeles");
            int mask3 = LayerMask.NameToLayer("PlayerModele");
            int maskElevatorClose = LayerMask.NameToLayer("CamElevator");
            int mask5 = LayerMask.NameToLayer("Triggers");
            int maskPostProcess = LayerMask.NameToLayer("PostProcessLayers");

            // The camera's sphere collider is turned off during the cast so the ray cannot hit it,
            // and turned back on afterwards.
            CameraBrain.instance.GetComponent<SphereCollider>().enabled = false;
            // Inverting the combined bits keeps every layer except these five, so the ray ignores
            // model, player, elevator-camera, post-process and trigger layers.
            int thinkAbout =
                ~(1 << mask2 | 1 << mask3 | 1 << maskElevatorClose | 1 << maskPostProcess | 1 << mask5);
            RaycastHit hit;
            if (Physics.Raycast(instance.transform.position + Vector3.up * 3f, Vector3.down, out hit, 60, thinkAbout))
            {
                Debug.DrawLine(instance.transform.position, instance.transform.position + Vector3.up * 3f);
                Debug.Log("StickToGround - successful");
                instance.transform.position = hit.point;
            }
            else
            {
                Debug.DrawLine(instance.transform.position, instance.transform.position + Vector3.up * 3f);
                Debug.Log("StickToGround - missed");
            }

            CameraBrain.instance.GetComponent<SphereCollider>().enabled = true;
        }

        /// <summary>
        /// Turns the player to face the target on the horizontal plane only. The height difference
        /// is zeroed, so the body stays upright.
        /// </summary>
        public void DOTurnTo(Transform _t)
        {
            Debug.Log("DOTurnTo");
            Vector3 lookPos = _t.position - gameObject.transform.position;
            lookPos = new Vector3(lookPos.x, 0, lookPos.z);
            transform.rotation = Quaternion.LookRotation(lookPos);
        }

        /// <summary>
        /// Computes the location fresh from bounding boxes, without the cache. A closed elevator
        /// takes priority, and none is reported when no box contains the player.
        /// </summary>
        public LocationProperty GetLocationNotCached()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("playedUnit not yet set");
                return LocationProperty.none;
            }

            if (Elevator3D.Instance && LocationBoundingBox.IsInsideElevator(transform.position) &&
                Elevator3D.Instance.IsClosedOrAlmost())
            {
                return LocationProperty.closedElevator;
            }

            var inside = LocationBoundingBox.GetInsidePos(transform.position);

            if (inside == LocationProperty.none)
            {
                MSG.AffCriticalInfo("current locationBoundingBox found is NONE");
            }

            return inside;
        }
    }
}
