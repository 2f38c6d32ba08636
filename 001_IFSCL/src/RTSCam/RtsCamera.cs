using UnityEngine;
using System.Collections;
using IFSCL;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.Skid;

namespace RTSCam {

    /// <summary>
    /// "RTS Camera".  It can be moved around, zoomed, rotated, and tilt (pitch).
    /// </summary>
    [AddComponentMenu("Camera-Control/RtsCamera")]
    [RequireComponent(typeof(RtsCameraMouse))]
    [RequireComponent(typeof(RtsCameraKeys))]
    public class RtsCamera : MonoBehaviour {
        public RtsCameraType camType;
        public PrgVMap carte;
        // The RTS Cam will orbit around this point
        public Vector3 LookAt;

        // How far the RTS cam is from it's look at position
        public float Distance;
        // Rotation around the y axis in degrees 
        public float Rotation;
        // Tilt in degrees (pitch)
        public float Tilt;

        // Set to false if you don't want the Movement/Zoom/Tilt/Rotation to be smooothed
        public bool Smoothing;
        public float MoveDampening;
        public float ZoomDampening;
        public float RotationDampening;
        public float TiltDampening;

        // Bounds which the camer positon will not go past
        public Vector3 MinBounds;
        public Vector3 MaxBounds;
        private Vector3 minBoundsBase;
        private Vector3 maxBoundsBase;


        // Restrictions on how far you can zoom/tilt in our out
        public float MinDistance;
        public float MaxDistance;
        [SerializeField] private float MaxDistanceSave;
        public float MinTilt;
        [SerializeField] private float MinTiltSave;
        public float MaxTilt;
        [SerializeField] private float MaxTiltSave;

        // Does the height of the camera need to correspond with the height of the ground?
        public System.Func<float, float, float> GetTerrainHeight;      // How the camera can figure out the height of the terrain (passed x and z)
        public bool TerrainHeightViaPhysics = false; // Should the camera use physics to determine how high the ground is (on ground layer)
        public LayerMask TerrainPhysicsLayerMask; // When the camera uses physics to determine ground distance, which layer masks should it include?
        public float LookAtHeightOffset = 0; // How much the camera's LookAt should appear to move up / how much it should follow the terrain at a distance
        public float lookHeight;

        // Target Visibility Enforcement
        public bool TargetVisbilityViaPhysics = false;
        public LayerMask TargetVisibilityIgnoreLayerMask = 0;
        public float CameraRadius = 1;

        // Follow /////////////////////////////////////////

        public bool FollowBehind = false;          // Should the camera always stay behind the target when following
        public float FollowRotationOffset = 0;     // How much rotation to apply when following
        public System.Action<Transform> OnBeginFollow; // Called when BeginFollow is called, passes the target being followed
        public System.Action<Transform> OnEndFollow;   // Called when EndFollow is called, passes the target that was being followed

        // Debugging Things ////////////////////////////////
        public bool ShowDebugCameraTarget = false;  // Shows the camera target we're using as a ball
        public Color32 bgColor_skidZoom;
        public Color32 bgColor_base;

        //////////////////////////////////
        // // // PRIVATE VARIABLES // // //

        // LookAt's initial position
        private Vector3 _initialLookAt;
        private float _initialDistance;
        private float _initialRotation;
        private float _initialTilt;

        // Current and Target values of Distance/Rotation/Tilt
        // Ones with "curr" are the actual (eased) values

        private float _currDistance;
        private float _currRotation;
        private float _currTilt;

        // How much we're moving in the X/Y axis
        private Vector3 _moveVector = Vector3.zero;

        // Target (no targetrigidbody) that the camera movement will be focused around
        private GameObject _target;
        private MeshRenderer _targetRenderer;

        // Who the camera is following
        public Transform _followTarget = null;

        // Use this to check when we need to turn the viisbility on or off for the camera target
        bool _lastDebugCamera;
        public Vector3 lastSkidSeaPosition = new Vector3(0, 0, 0);

        public static Vector3 normalOffset = new Vector3(0, 2.5f, 0);
        public static Vector3 towerOffset = new Vector3(0, 20f, 0);

        protected void Start() {
            // If there is a rigidbody, don't let it rotate the camera.
            if (GetComponent<Rigidbody>())
                GetComponent<Rigidbody>().freezeRotation = true;

            // Other camera types keep this box, because UpdateBounds changes the base only for
            // VirtualMap.
            minBoundsBase = new Vector3(-1400, 3, -1400);
            maxBoundsBase = new Vector3(1400, 350, 1400);

            // Save initial values to enable reseting to initial values
            _initialLookAt = LookAt;
            _initialDistance = Distance;
            _initialRotation = Rotation;
            _initialTilt = Tilt;

            // The values we'll actual work with and be eased (these will be adjusted with target/goal values seperately).
            _currDistance = Distance;
            _currRotation = Rotation;
            _currTilt = Tilt;

            // These hold the configured limits, because LateUpdate overwrites MaxDistance, MinTilt
            // and MaxTilt while the camera is outside the bounds.
            MaxDistanceSave = MaxDistance;
            MinTiltSave = MinTilt;
            MaxTiltSave = MaxTilt;

            // Create a target and look at point for the camera that's in the middle of the current view
            CreateTarget();
        }

        public void UpdateMoveDampening() {
            if (camType == RtsCameraType.VMap) {
                // 999 makes the Lerp factor at least 1 at any normal frame rate. At 60 fps, 0.0167
                // × 999 ≈ 16.6, and Vector3.Lerp clamps it to 1, so the target jumps straight to
                // LookAt during transitions, locating or with no territory shown.
                if (carte.IsTransitioningFROM_Raw || carte.displayedTerritoire == null || carte.displayedTerritoire == VarG.reseau || carte.isLocating) { MoveDampening = 999f; return; }
            }

            if (camType == RtsCameraType.GMap || camType == RtsCameraType.ReplikaFactoryPlan) { MoveDampening = 15f; return; }

            MoveDampening = 4f;
        }

        public bool IsFollowing { get { return FollowTarget != null; } }

        // Follow a target, also sets property to keep following the target, also can snap to the object
        public void Follow(Transform followTarget, bool snap = false) {
            if (followTarget != null) Debug.Log("RTSCAM follow: " + followTarget.name);

            // The previous target always gets OnEndFollow, even when it is replaced by itself, so
            // re-following the same object fires end and then begin.
            if (_followTarget != null)
                OnEndFollow?.Invoke(_followTarget);

            _followTarget = followTarget;
            if (_followTarget != null) {
                if (snap)
                    LookAt = _followTarget.position;

                OnBeginFollow?.Invoke(_followTarget);
            }
        }

        public Transform FollowTarget { get { return _followTarget; } }

        /// <summary>
        /// The target is created in Start, so this is null before then.
        /// </summary>
        public Transform CameraTarget { get { return _target.transform; } }

        // Takes GameObject instead of Transform for mouse events
        public void Follow(GameObject followTarget, bool snap = false) { Follow(followTarget.transform); }

        // Goto to some position and stop following the target
        public void JumpTo(Vector3 toPosition, bool snap = false) { EndFollow(); LookAt = toPosition; if (snap) _target.transform.position = toPosition; }
        public void JumpTo(Transform toTransform, bool snap = false) { JumpTo(toTransform.position, snap); }
        public void JumpTo(GameObject toGameObject, bool snap = false) { JumpTo(toGameObject.transform.position, snap); }

        // Toggle that tells the camera whether to stop following
        public void EndFollow(bool fromDisappearence = false) {
            // The auto-rotator is notified even when one of the checks below keeps the follow
            // active.
            if (GetComponent<RtsCamera_AutoRotator>() != null) {
                GetComponent<RtsCamera_AutoRotator>().OnEndFollow();
            }

            // A target that the network follows is never released here. Only the navskid cases
            // fall back to the Skid, and only when the target has disappeared.
            if (Skidbladnir.instance != null && Skidbladnir.instance.IsNetworkFollowedTarget(FollowTarget)) return;
            if (VarG.navskidP != null && VarG.navskidP.IsNetworkFollowedTarget(FollowTarget)) {
                if (fromDisappearence) TrySkidFallback();
                return;
            }
            if (VarG.navskidR != null && VarG.navskidR.IsNetworkFollowedTarget(FollowTarget)) {
                if (fromDisappearence) TrySkidFallback();
                return;
            }
            if (VarG.navskidY != null && VarG.navskidY.IsNetworkFollowedTarget(FollowTarget)) {
                if (fromDisappearence) TrySkidFallback();
                return;
            }
            if (VarG.navskidS != null && VarG.navskidS.IsNetworkFollowedTarget(FollowTarget)) {
                if (fromDisappearence) TrySkidFallback();
                return;
            }

            // Guides and elements can refuse to end the follow.
            if (FollowTarget != null && FollowTarget.GetComponent<LyokoGuide>() && !FollowTarget.GetComponent<LyokoGuide>().CanFollowEnd()) return;
            if (FollowTarget != null && FollowTarget.GetComponent<LyokoElement>() && !FollowTarget.GetComponent<LyokoElement>().CanFollowEnd()) return;

            Follow((Transform)null, false);
            AbstractVirtualWorld.OnVmapCleanFollow();

            if (camType == RtsCameraType.GMap) {
                ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().OnPanBreakFollow();
            }
        }

        private void TrySkidFallback() {
            // The fallback re-centres only when the Skid reports IsMater.
            if (VarG.skidbladnir.IsMater()) ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(VarG.skidbladnir.linkedLGuide);
        }



        // Same as LookAt but it will keep this objects height above the ground
        // Useful for moving the camera around on the plane and keeping it above the ground
        public void AddToPosition(float dx, float dy, float dz) { _moveVector += new Vector3(dx, dy, dz); }

        // Easing coroutine
        public IEnumerator ReenableSmoothing() {
            // This waits one physics step and then 0.1 s of real time, so the delay is unaffected
            // by timeScale.
            yield return new WaitForFixedUpdate();
            yield return new WaitForSecondsRealtime(0.1f);

            Smoothing = true;
        }

        public IEnumerator CameraFIX() {
            if (carte == null) carte = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
            carte.CameraFIX_P2();

            // This waits two physics steps after CameraFIX_P2 before smoothing is restored on the
            // VmapCam camera, which need not be this instance.
            yield return new WaitForFixedUpdate();
            yield return new WaitForFixedUpdate();
            VmapCam.instance.rtsCam.Smoothing = true;
        }

        public void DeferredSmoothingReenable() {
            // A coroutine cannot start on an inactive object, so smoothing is restored at once
            // instead.
            if (!this.gameObject.activeSelf || !this.gameObject.activeInHierarchy)
            {
                Smoothing = true;
                return;
            }

            // Only one re-enable is pending at a time, and a new call restarts the delay.
            if (reenableSmoothingCC != null)
                StopCoroutine(reenableSmoothingCC);

            reenableSmoothingCC = StartCoroutine(ReenableSmoothing());
        }

        public Coroutine reenableSmoothingCC;
        // Misc ////////////////////////////////////////////
        // The bounding box around the terrain, x/y/z positions correspond to x/y/z scale, doesn't take into account rotation
        public void UpdateBounds() {
            if (camType == RtsCameraType.VMap) {
                if (carte == null) carte = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
                if (!carte.isLocating && carte.displayedTerritoire != null) {

                    if (carte.displayedTerritoire.IsCarthageOrReplikaCarthage()) {
                        minBoundsBase = new Vector3(-800, 3, -800);
                        maxBoundsBase = new Vector3(800, 350, 800);
                    } else {
                        minBoundsBase = new Vector3(-1400, 3, -1400);
                        maxBoundsBase = new Vector3(1400, 350, 1400);
                    }


                    if (carte.displayedTerritoire == VarG.reseau) {
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created) {
                            lastSkidSeaPosition = VarG.skidbladnir.linkedLGuide.latestPosition;
                        }

                        // The sea bounds are centred on the Skid. When it is not created, the last
                        // known position is kept, so the bounds stay where it was last seen.
                        MinBounds = lastSkidSeaPosition + minBoundsBase;
                        MaxBounds = lastSkidSeaPosition + maxBoundsBase;
                    } else {
                        // The base box is raised by the territory's own min/max Y offsets and by
                        // its graph's world height. For example, offsets [10, 40] and graph y 100
                        // give a Y range of 113 to 490.
                        MinBounds = (Vector3.up * carte.displayedTerritoire.cameraBoundY_offsetMinMax[0]) + minBoundsBase + (Vector3.up * carte.displayedTerritoire.graph.transform.position.y);
                        MaxBounds = (Vector3.up * carte.displayedTerritoire.cameraBoundY_offsetMinMax[1]) + maxBoundsBase + (Vector3.up * carte.displayedTerritoire.graph.transform.position.y);
                    }

                } else {
                    // Without a territory, or while locating, the bounds are effectively
                    // unlimited.
                    minBoundsBase = new Vector3(-99999, -99999, -99999);
                    MinBounds = minBoundsBase;
                    maxBoundsBase = new Vector3(99999, 99999, 99999);
                    MaxBounds = maxBoundsBase;
                }
            }



            // Both values are re-read from the bounds every frame, so the per-frame reduction by
            // _currDistance never accumulates.
            minboundY = MinBounds.y;
            maxboundY = MaxBounds.y;
        }

        private float minboundY;
        private float maxboundY;

        private void CreateTarget() {
            _target = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            // Destroy attached collider, not needed
            Collider collider = _target.GetComponent<Collider>();
            // Physics queries do not hit a disabled collider, so the target cannot block the
            // terrain raycast or the visibility SphereCast.
            if (collider != null)
                collider.enabled = false;
            _targetRenderer = _target.GetComponent<MeshRenderer>();
            _targetRenderer.enabled = false;

            _target.name = "CameraTarget";
            _target.layer = 9;

            // Set it as a child of the world stage
            _target.transform.SetParent(AbstractWorldStage.instance.transform);

            // Position it at the center of the places
            _target.transform.position = LookAt;
        }

        // How high the terrain is at a given x/z position
        private float GetHeightAt(float x, float z) {
            if (GetTerrainHeight != null)
                return GetTerrainHeight(x, z);

            if (TerrainHeightViaPhysics) {
                // The ray starts at the ceiling and reaches 1 unit past the floor. For example, a
                // Y range of 3 to 350 gives a length of 348. A miss counts as height 0.
                float rayStartY = MaxBounds.y;
                float rayDistance = MaxBounds.y - MinBounds.y + 1f;

                RaycastHit hit;
                if (Physics.Raycast(new Vector3(x, rayStartY, z), new Vector3(0, -1, 0), out hit, rayDistance, TerrainPhysicsLayerMask))
                    return hit.point.y;

                return 0;
            }

            return 0;
        }

        // MonoBehavior Callbacks //////////////////////////

        protected void Update() {
            // ShowDebugCameraTarget to be able to turn visibility on and off dynamically for debugging
            if (_lastDebugCamera != ShowDebugCameraTarget) {
                // The flag updates only once the renderer exists, so the toggle is retried until
                // CreateTarget has run.
                if (_targetRenderer != null) {
                    _targetRenderer.enabled = ShowDebugCameraTarget;
                    _lastDebugCamera = ShowDebugCameraTarget;
                }
            }
        }

        private void OnValidate() {
            // Cameras of the default or VirtualMap type keep their name.
            if (camType != default(RtsCameraType) && camType != RtsCameraType.VMap)
                name = "RTCam_" + camType.ToString();
        }

        protected void LateUpdate() {

            // Clamp to bounds (modifies LookAt target possition)
            if (!ProgramsF.allPrgLoaded) return;
            if (RAZ.restarting) return;

            if (camType == RtsCameraType.VMap) {
                if (carte == null) carte = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC);
                // The whole update is skipped, so the camera stays frozen while the map
                // transitions in.
                if (carte.IsTransitioningTO_Raw) return;
            }



            // If we're following something
            if (IsFollowing) {
                // Set our LookAt to that targets position
                if (_followTarget.gameObject.name.Contains("tour"))
                {
                    // Objects whose name contains "tour" are looked at 20 units up instead of 2.5.
                    // The name match is case-sensitive.
                    LookAt = _followTarget.position + towerOffset;
                }
                else
                {
                    LookAt = _followTarget.position + normalOffset;
                }

                     // This records the followed height, so after following ends, free movement
                     // keeps LookAt.y at that height.
                     lookHeight = LookAt.y;
            }
            // We're moving around the ground plane / RTS Cam style
            else {
                // While locating, the camera keeps re-centring on the locator unless it is already
                // following it.
                if (camType == RtsCameraType.VMap && carte.isLocating && VmapCam.instance.rtsCam.FollowTarget != carte.localisateurCRD.transform ) {
                    carte.Centrer(carte.localisateurCRD.GetComponent<LyokoElement>());
                }

                // Move the X/Z position around on a plane (with the keys, 0).
                LookAt += (Quaternion.Euler(0, Rotation, 0) * _moveVector);

                // No smoothing in ability to change positions based on terrain height
                // Jump this objects to the terrain height on the y axis (with the keys, 0 not anymore)
                if (camType != RtsCameraType.GMap && camType != RtsCameraType.ReplikaFactoryPlan)
                    LookAt.y = lookHeight;
            }

            // this may look like it serves no purpose for the left camera (for now);
            // but needed for the minimap camera
            UpdateMoveDampening();

            // Update bounds
            UpdateBounds();


            // Force cam up min bounds y will disable zoom out
            if (GetComponent<Camera>().transform.position.y < minboundY) {
                // Below the floor, a level view is allowed. MinTiltSave restores the configured
                // limit afterwards.
                MinTilt = 0;
            } else MinTilt = MinTiltSave;

            // Camera is out of bound skidou style
            if (camType == RtsCameraType.VMap) {


                MaxDistance = MaxDistanceSave;
                MaxTilt = MaxTiltSave;
            } else {

                if (GetComponent<Camera>().transform.position.y > maxboundY) {
                    // Non-VirtualMap types keep the base box from Start, so this caps the distance
                    // at 349. Mathf.Clamp tests the minimum first: if MinTilt is above 0 here, a
                    // Tilt below MinTilt is raised to MinTilt and any other Tilt becomes 0.
                    MaxDistance = maxBoundsBase.y - 1f;
                    MaxTilt = 0;
                } else {
                    MaxDistance = MaxDistanceSave;
                    MaxTilt = MaxTiltSave;
                }
            }

            // Clamp to zoom/distance, and max heights (These aren't guaranteed)
            Tilt = Mathf.Clamp(Tilt, MinTilt, MaxTilt);
            // Only the targets are clamped. The eased values approach them over the following
            // frames.
            Distance = Mathf.Clamp(Distance, MinDistance, MaxDistance);

            // Clamp height above the terrain based on zoom level, so
            //you can't look below the terrain when zoomed out
            // Except for VMAP camera.. because it uses the MaxBounds y to snap... how rude

            if (camType != RtsCameraType.VMap) if (_currDistance > 0) maxboundY = MaxBounds.y - _currDistance;

            // For every camera type except VirtualMap, maxboundY was lowered by the current zoom
            // distance, so a zoomed-out camera cannot aim below the terrain. For example, with
            // MaxBounds.y 350 and _currDistance 50, the look height is capped at 300.
            lookHeight = Mathf.Clamp(lookHeight, minboundY, maxboundY);
            LookAtHeightOffset = Mathf.Clamp(LookAtHeightOffset, minboundY, maxboundY);



            // Also, clamp to can't go out of the map bounds
            LookAt = new Vector3(
                Mathf.Clamp(LookAt.x, MinBounds.x, MaxBounds.x),
                Mathf.Clamp(LookAt.y, MinBounds.y, MaxBounds.y),
                Mathf.Clamp(LookAt.z, MinBounds.z, MaxBounds.z)
                );

            // Smoothing

            if (Smoothing) {
                _currRotation = Mathf.LerpAngle(_currRotation, Rotation, Time.deltaTime * RotationDampening);
                _currDistance = Mathf.Lerp(_currDistance, Distance, Time.deltaTime * ZoomDampening);
                _currTilt = Mathf.LerpAngle(_currTilt, Tilt, Time.deltaTime * TiltDampening);

                // The factor is deltaTime × dampening, a fraction of the remaining gap each frame.
                // At 60 fps with dampening 5, the target covers about 8% of the gap per frame.
                _target.transform.position = Vector3.Lerp(_target.transform.position, LookAt, Time.deltaTime * MoveDampening);
            } else {
                _currRotation = Rotation;
                _currDistance = Distance;
                _currTilt = Tilt;

                _target.transform.position = LookAt;
            }

            // Reset the movement/rotation/zoom vectors/velocities
            _moveVector = Vector3.zero;

            // If the camera is following something we need it to apply the offset
            if (IsFollowing && FollowBehind) {
                ForceFollowBehind();
            }

            // Ensure the target isn't obscured
            if (IsFollowing && TargetVisbilityViaPhysics && DistanceToTargetIsLessThan(1f)) {
                EnsureTargetIsVisible();
            }

            // Update the actual cameras position and rotation based on our LookAt target and zoom/rotation values
            UpdateCamera();
        }

        // Whether the camera target is close enough to the followed target (squared distance)
        private bool DistanceToTargetIsLessThan(float sqrDistance) {
            // When nothing is followed, the distance condition counts as met.
            if (!IsFollowing)
                return true;

            Vector3 targetPosition = _target.transform.position;
            Vector3 followPosition = _followTarget.position;
            return (targetPosition - followPosition).sqrMagnitude < sqrDistance;
        }

        // Make sure the camera is behind the target
        // Rotation is based off of our transform compared to target's forward
        // We could easily just do Rotation = target.eulerAngles.y but we don't to allow for some easing
        // Also doesn't set the forward up and back, only left and right. Only the eased values guarentee being up and back
        private void ForceFollowBehind() {
            // Calculate angle difference between our flattened transform.forward and the flattened target's forward
            Vector3 targetForwardFlattened = _followTarget.transform.forward * -1;
            float angleFromForward = Vector3.Angle(Vector3.forward, targetForwardFlattened);

            // Determine if the targetForwardFlattened is to the left or right of our forward
            float dir = (Vector3.Dot(targetForwardFlattened, Vector3.right) > 0) ? 1 : -1;

            // Target Rotation over 180
            _currRotation = Rotation = 180 + (dir * angleFromForward) + FollowRotationOffset;
        }



        // Make sure the camera target position is visible with SphereCast, and stop it at the first wall it collides with
        private void EnsureTargetIsVisible() {
            // Calculate direction towards camera position
            Vector3 directionVector = transform.position - _target.transform.position;
            directionVector.Normalize();

            // Our current distance that we're trying to going to
            float goDistance = Distance;

            RaycastHit hit;
            // The inverted mask casts against every layer except the ignored ones, so the default
            // of 0 tests all layers.
            if (Physics.SphereCast(_target.transform.position, CameraRadius, directionVector, out hit, goDistance, ~TargetVisibilityIgnoreLayerMask)
                && hit.transform != _target.transform
            ) {
                // Something in the way, move the camera closer to stop it.
                _currDistance = hit.distance - 0.1f;
            }
        }

        // Take another look
        private void UpdateCamera() {
            // Rotate and position the camera
            Quaternion currRotation = Quaternion.Euler(_currTilt, _currRotation, 0);
            // The camera sits _currDistance behind the target along the rotated -z axis. With tilt
            // 45 and distance 16, it is about 11.3 up and 11.3 back.
            Vector3 orbitVector = new Vector3(0, 0, -_currDistance); // Orbit around
            Vector3 currPositionOffset = currRotation * orbitVector; // X-out the Quaternion action and backwards distance as Vector3
            Vector3 currPosition = currPositionOffset + _target.transform.position;
            // An orthographic camera zooms through its size, which is kept equal to the distance.
            if (GetComponent<Camera>().orthographic) {
                GetComponent<Camera>().orthographicSize = _currDistance;
            }
            transform.rotation = currRotation;
            transform.position = currPosition;
        }

        // Also available as a method for resetting from elsewhere
        public void ResetToInitialValues(bool includePosition, bool snap = false) {
            if (includePosition)
                LookAt = _initialLookAt;
            Distance = _initialDistance;
            Rotation = _initialRotation;
            Tilt = _initialTilt;
            // Without snap, the camera eases from its current state to the initial values.
            if (snap) {
                _currDistance = Distance;
                _currRotation = Rotation;
                _currTilt = Tilt;

                _target.transform.position = LookAt;
            }
        }

        /////////////////////////////
        // DEBUGGING

        // Draw Bounds
        private void OnDrawGizmosSelected() {
            // Draw bounds (not adjusted for rotation)
            Gizmos.color = new Color(0.2f, 0.1f, 0.5f, 0.3f);
            Gizmos.DrawWireCube(Vector3.Lerp(MinBounds, MaxBounds, 0.5f), MaxBounds - MinBounds);
        }


        protected void Reset() {
            // Smoothing Settings
            Smoothing = true;
            LookAtHeightOffset = 0;
            TerrainHeightViaPhysics = false;
            // A mask of -1 includes every layer.
            TerrainPhysicsLayerMask = -1;
            GetTerrainHeight = null;
            TargetVisbilityViaPhysics = false;
            CameraRadius = 1;
            TargetVisibilityIgnoreLayerMask = 0;

            LookAt = new Vector3(0, 0, 0);
            MoveDampening = 5;


            MinBounds = new Vector3(0, 0, 0);
            MaxBounds = new Vector3(0, 0, 0);

            Distance = 16;
            MinDistance = 8;
            MaxDistance = 32;
            ZoomDampening = 5;

            Rotation = 0;
            RotationDampening = 5;

            Tilt = 45;
            MinTilt = 30;
            MaxTilt = 85;
            TiltDampening = 5;

            FollowBehind = false;
            FollowRotationOffset = 0;
        }
    }
}
