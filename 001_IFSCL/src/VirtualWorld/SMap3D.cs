/*
 * Drives a 3D map of the virtual network. A render camera (rtCam) looks at world, hub and
 * recon-zone markers placed under origin, plus an icon for the ship. Initialiser builds or reuses
 * one marker per supercomputer and hub. CheckVisibility queues newly revealed markers in
 * zoomStack, and the ProcessZoomStack coroutine zooms the camera to each in turn. All camera moves
 * are DOTween tweens, and isCameraMoving blocks new requests until a completion callback clears
 * it. Route calculation stores a two-hub route and draws it as a line, while Update keeps the ship
 * icon and border indicators in sync every frame.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Tilemaps;

namespace IFSCL.VirtualWorld {
    public class SMap3D : MonoBehaviour {
        /// <summary>
        /// Set in Awake. The static methods (CheckVisibility, Display, Hide, Initialiser) all go
        /// through it, so they need Awake to have run first.
        /// </summary>
        public static SMap3D Instance;

        public SMapWorld worldPrefab;
        public SMapHub hubPrefab;
        public SMapReconZone reconZonePrefab;

        public GameObject skidbladnirIcon;
        /// <summary>
        /// Cached from skidbladnirIcon in Awake; Update feeds it the sonar state every frame.
        /// </summary>
        Animator skidbladnirAnimator;
        /// <summary>
        /// selectionFx marks the selected object and overFx the hovered one; both are placed and
        /// scaled by the *_FromActions handlers.
        /// </summary>
        public GameObject selectionFx;
        public GameObject overFx;

        public Transform origin;

        public Camera rtCam;
        public Volume postProcessZoom;
        public float camZoomDuration = .5f;
        public float camPanDuration = 1f;

        /// <summary>
        /// Index into zoomLevels, which holds orthographic sizes: 0 is the wide view (20) and 1 the
        /// closer view (7). The manual zoom and unzoom handlers clamp it to 0..zoomLevels.Length-1.
        /// </summary>
        public int manualZoomId = 1;
        float[] zoomLevels = new float[2] { 20, 7 };

        [ColorUsage(false, true)]
        public Color lyokoColor;
        public Color lyokoColorWireframe;
        [ColorUsage(false, true)]
        public Color baseColor;
        public Color baseColorWireframe;
        /// <summary>
        /// Set true when a camera tween starts, and set false by the completion callbacks and
        /// OnDisable. Click handlers and ProcessZoomStack do nothing while it is true.
        /// </summary>
        public bool isCameraMoving = false;

        /// <summary>
        /// Turns a UI anchored position into a camera local offset. For example, anchoredPosition
        /// (120, -60) / 6 gives camera x 20, z -10.
        /// </summary>
        public float moveDivider = 6f;
        /// <summary>
        /// Divides the zoom target's local x and z. For example, a target at x 3.8 sends the camera
        /// to x 3.8 / 0.76 = 5.
        /// </summary>
        public float moveZoomDivider = 0.76f;

        public GameObject pathCalculatorContainer;
        /// <summary>
        /// CalculRoute fills this with [current hub, destination hub], and ClearRoute sets it to
        /// null. GenerateLineRenderer reads element 0, so it needs a route to be present.
        /// </summary>
        public SupercalculateurHub[] finalHubRoute;

        public Color miniatureBaseColor;
        public Color hubBaseColor;

        public Material mat_hub, mat_replika, mat_miniature;

        public Tilemap tilemap;
        public Color tilemapColor_green, tilemapColor_dark;

        public LineRenderer LR;
        public GameObject LRobj;

        public LyokoGuide cachedSkidGuide;

        public GameObject modelHub;
        public GameObject modelWorld;

        /// <summary>
        /// Remembers whether the miniature button is hovered, so UpdateMiniatureModel can reapply
        /// the hover colours after a model switch.
        /// </summary>
        bool isHoveringBtn;

        public GameObject vagueTarget;
        public GameObject crdPointer;
        public Transform continuousPointer;

        public GameObject tileBackground;

        public ManualGrid hubSpawnRef;
        public LanvoVo.GridTest gridScSpawnRef, reconZonePosRef;

        public Renderer outOfBoundsRenderer;
        public SpriteRenderer spriteCamBorders;

        /// <summary>
        /// Camera target from the last manual zoom. The y value always copies the camera's current
        /// height, so only x and z change.
        /// </summary>
        public Vector3 lastManualPos;

        /// <summary>
        /// Markers revealed since the last CheckVisibility. ProcessZoomStack consumes them front
        /// first, and DoZoomTranslate removes each one it zooms to.
        /// </summary>
        public List<LyokoElement> zoomStack = new List<LyokoElement>();
        /// <summary>
        /// Assigned in Initialiser. Most camera and route methods dereference it, so Initialiser
        /// must run before them; Update checks it for null.
        /// </summary>
        public static PrgSeaMap logicAction;

        /// <summary>
        /// Lets OnExitObject_FromActions hide overFx only when the object left is the one last
        /// hovered.
        /// </summary>
        public GameObject lastHovered;

        void Awake() {
            Instance = this;
            // Briefly activating each effect before disabling it gives its components a first
            // activation, which is when Unity runs their Awake, while leaving both effects hidden.
            selectionFx.SetActive(true);
            overFx.SetActive(true);
            selectionFx.SetActive(false);
            overFx.SetActive(false);
            LRobj.SetActive(false);
            cachedSkidGuide = null;
            // Hide goes through Instance, so it has to come after the assignment above. It
            // deactivates this object, but the rest of Awake still runs.
            Hide();
            pathCalculatorContainer.SetActive(false);
            crdPointer.SetActive(false);
            isHoveringBtn = false;
            skidbladnirAnimator = skidbladnirIcon.GetComponent<Animator>();

            // The int overload of Random.Range excludes the upper bound, so the background gets
            // one of 0, 90, 180 or 270 degrees.
            int angleMultiplicator = Random.Range(0, 4);
            tileBackground.transform.eulerAngles = new Vector3(0, 90 * angleMultiplicator, 0);

            hubSpawnRef.gameObject.SetActive(false);
            gridScSpawnRef.gameObject.SetActive(false);
            reconZonePosRef.gameObject.SetActive(false);

            // Starts centred at x,z 0 and keeps the camera's height.
            lastManualPos = new Vector3(0, rtCam.transform.localPosition.y, 0);
        }

        /// <summary>
        /// Rebuilds zoomStack from scratch, and does nothing while the map is hidden. Discovered
        /// recon zones that are still inactive get OnDiscovered and are queued. A discovered,
        /// visible world that has crashed is finished off unless a destruction animation is running
        /// and forceClearAnims is false. A discovered, hidden world with status created is shown,
        /// and queued unless it was discovered on startup. Anything undiscovered is hidden.
        /// </summary>
        public static void CheckVisibility(bool forceClearAnims = true) {
            if (!Instance.gameObject.activeInHierarchy) {
                return;
            }

            Instance.zoomStack.Clear();

            SMapReconZone[] zones = Instance.origin.GetComponentsInChildren<SMapReconZone>(true);
            foreach (SMapReconZone z in zones) {
                if (z.reconZone.IsDiscovered()) {
                    if (!z.gameObject.activeSelf) {
                        z.OnDiscovered(false);
                        Instance.zoomStack.Add(z);
                    }
                } else
                    z.gameObject.SetActive(false);
            }

            SMapWorld[] worlds = Instance.origin.GetComponentsInChildren<SMapWorld>(true);
            foreach (SMapWorld w in worlds) {
                if (w.sc.IsDiscovered()) {
                    if (w.gameObject.activeSelf) {
                        if (w.sc.GetStatus() == VirtualBuildStatus.crashed) {
                            if (forceClearAnims || (!w.animateInDestruction && !w.animateDestruction)) {
                                Debug.Log("disable SMapWorld object");
                                w.OnDestroyingAnimComplete();
                            }
                        }
                    } else {
                        if (w.sc.GetStatus() == VirtualBuildStatus.created) {
                            if (!w.gameObject.activeSelf) {
                                w.gameObject.SetActive(true);
                            }
                            if (!w.sc.discoveredOnStartup) {
                                Instance.zoomStack.Add(w);
                            }
                        }
                    }
                } else
                    w.gameObject.SetActive(false);
            }

            // Stopping a coroutine by name only works on one started by name, which is why the
            // start below also uses the string. Restarting it keeps a single queue loop running.
            Instance.StopCoroutine("ProcessZoomStack");
            if (Instance.zoomStack.Count > 0) {
                // Cleared so that the new loop's first step is not skipped because of an
                // interrupted earlier move.
                Instance.isCameraMoving = false;

                Instance.StartCoroutine("ProcessZoomStack");
            }
        }

        /// <summary>
        /// Every 2 s, if the camera is idle, it either unzooms from the current target or zooms to
        /// the first queued marker. Traced with [A, B]: at 0 s it zooms to A (stack [B]); at 2 s A
        /// is the target, so it unzooms; at 4 s it zooms to B (stack empty). The loop then ends and
        /// a final unzoom returns to the overview.
        /// </summary>
        public IEnumerator ProcessZoomStack() {
            //initialise
            Debug.Log("ProcessZoomStack");



            while (zoomStack.Count > 0) {
                Debug.Log("ProcessZoomStack_Newstep | zoomStack.Count:" + zoomStack.Count);
                if (isCameraMoving == false) {
                    if (logicAction.GetCurrentTarget() != null) {
                        UnZoomTranslate();
                    } else {
                        DoZoomTranslate(Instance.zoomStack[0]);
                    }
                }
                yield return new WaitForSeconds(2f);
            }
            UnZoomTranslate();
        }

        /// <summary>
        /// Makes the element the current target and takes it out of zoomStack. It then kills any
        /// running camera tweens so they cannot fight the new ones, and pans over camPanDuration
        /// while keeping the camera height.
        /// </summary>
        public void DoZoomTranslate(LyokoElement lyokoElement) {
            isCameraMoving = true;
            logicAction.graph.OnZoomStarted();

            logicAction.SetCurrentTarget(lyokoElement.gameObject);

            if (zoomStack.Contains(
                logicAction.GetCurrentTarget().GetComponent<LyokoElement>())) {
                zoomStack.Remove(
                    logicAction.GetCurrentTarget().GetComponent<LyokoElement>());
            }

            rtCam.DOKill();
            rtCam.transform.DOKill();

            rtCam.transform.DOLocalMove(new Vector3(
                (
                    logicAction.GetCurrentTarget().transform.localPosition.x -
                    0
                ) / moveZoomDivider,
                rtCam.transform.localPosition.y,
                (
                    logicAction.GetCurrentTarget().transform.localPosition.z -
                    0
                ) / moveZoomDivider
            ), camPanDuration);

            // When the size is already 1, no size tween runs, and OnZoomCompleted is called by
            // name after camZoomDuration instead.
            if (rtCam.orthographicSize == 1f) {
                Invoke("OnZoomCompleted", camZoomDuration);
                return;
            }

            // The zoom post-effect stays at full weight until OnZoomCompleted resets it.
            postProcessZoom.weight = 1;
            rtCam.DOOrthoSize(2, camZoomDuration).OnComplete(() => {
                OnZoomCompleted();
            });
        }

        public void OnZoomCompleted() {
            postProcessZoom.weight = 0;
            // Any pan tween still running on the camera transform stops where it is at this
            // moment.
            rtCam.transform.DOKill();
            logicAction.graph.OnZoomCompleted();

            isCameraMoving = false;
            logicAction.graph.UpdateZoomBtn();
        }

        /// <summary>
        /// Pans back to x,z 0 and restores the orthographic size of the current manual zoom level,
        /// with the post-effect on during the tween.
        /// </summary>
        public void UnZoomTranslate() {
            logicAction.graph.OnUnZoomStarted();
            isCameraMoving = true;

            rtCam.DOKill();
            rtCam.transform.DOKill();
            rtCam.transform.DOLocalMove(new Vector3(
                0,
                rtCam.transform.localPosition.y,
                0
            ), camPanDuration);


            postProcessZoom.weight = 1;
            rtCam.DOOrthoSize(zoomLevels[manualZoomId], camZoomDuration).OnComplete(() => {
                OnUnZoomCompleted();
            });
        }

        public void OnUnZoomCompleted() {
            postProcessZoom.weight = 0;
            logicAction.graph.OnUnZoomCompleted();

            isCameraMoving = false;

            // Clearing the target is what lets ProcessZoomStack zoom to the next marker and lets
            // OnClickZoom accept clicks again.
            logicAction.SetCurrentTarget(null);
            logicAction.graph.UpdateZoomBtn();
        }

        public void OnClickZoom(SMapWorld _clickedWorld) {
            // Clicks are ignored while a tween runs or while the camera is zoomed on a target; the
            // user has to unzoom first.
            if (isCameraMoving || logicAction.GetCurrentTarget() != null) {
                return;
            }
            DoZoomTranslate(_clickedWorld);
        }

        public void OnClickZoom(SMapHub _clickedHub) {
            if (isCameraMoving || logicAction.GetCurrentTarget() != null) {
                return;
            }
        }

        /// <summary>
        /// Puts the selection effect at the object's world position and restarts its animation. It
        /// is scaled 0.7 for worlds and 0.4 for any other object, and the hover effect is hidden.
        /// </summary>
        public void OnSelectObject_FromActions(GameObject gb) {
            selectionFx.SetActive(true);
            selectionFx.GetComponentInChildren<Animator>(true).Play("fx_SelectionRmap");
            selectionFx.transform.position = gb.transform.position;
            if (gb.GetComponent<SMapWorld>()) {
                selectionFx.transform.localScale = Vector3.one * 0.7f;
            } else {
                selectionFx.transform.localScale = Vector3.one * 0.4f;
            }
            overFx.SetActive(false);
        }

        public void OnOverObject_FromActions(GameObject gb) {
            lastHovered = gb;
            overFx.SetActive(true);
            overFx.GetComponentInChildren<Animator>(true).Play("fx_SelectionRmap");
            overFx.transform.position = gb.transform.position;
            if (gb.GetComponent<SMapWorld>()) {
                overFx.transform.localScale = Vector3.one * 0.7f;
            } else {
                overFx.transform.localScale = Vector3.one * 0.4f;
            }
        }

        public void OnExitObject_FromActions(GameObject gb) {
            if (lastHovered == gb) {
                overFx.SetActive(false);
            }
        }

        public void OnDeselectObject() {
            KillCrdPointer();
            selectionFx.SetActive(false);
        }

        /// <summary>
        /// Deactivation stops the zoom queue. Resetting the flag and weight keeps the next Display
        /// from starting locked or with the zoom effect on.
        /// </summary>
        void OnDisable() {
            isCameraMoving = false;
            StopCoroutine("ProcessZoomStack");
            postProcessZoom.weight = 0;
        }

        public void OnClickManualZoom(RectTransform rect) {
            if (isCameraMoving) {
                return;
            }

            // Steps one level closer, but never past the last index. The pan below still happens
            // at the maximum level, so a click there only recentres the camera.
            if (manualZoomId < zoomLevels.Length - 1) {
                manualZoomId++;
            }

            isCameraMoving = true;
            logicAction.graph.UpdateZoomBtn();

            rtCam.DOKill();
            rtCam.transform.DOKill();
            // Centres on the clicked UI rect, scaled by moveDivider. For example, anchoredPosition
            // (60, 30) with divider 6 gives camera x 10, z 5.
            lastManualPos = new Vector3(
                rect.anchoredPosition.x / moveDivider,
                rtCam.transform.localPosition.y,
                rect.anchoredPosition.y / moveDivider
            );
            rtCam.transform.DOLocalMove(lastManualPos, camZoomDuration);

            rtCam.DOOrthoSize(zoomLevels[manualZoomId], camZoomDuration).OnComplete(() => {
                OnManualZoomChangeCompleted();
            });
        }




        public void OnClickManualUnzoom() {
            if (isCameraMoving) {
                return;
            }

            // Steps one level wider, stopping at 0.
            if (manualZoomId > 0) {
                manualZoomId--;
            }

            isCameraMoving = true;
            logicAction.graph.UpdateZoomBtn();

            rtCam.DOKill();
            rtCam.transform.DOKill();
            // The stored position is reset to the centre, but the camera only moves there on
            // reaching level 0; intermediate levels keep the current pan.
            lastManualPos = new Vector3(0, rtCam.transform.localPosition.y, 0);
            if (manualZoomId == 0)
                rtCam.transform.DOLocalMove(lastManualPos, camZoomDuration);

            rtCam.DOOrthoSize(zoomLevels[manualZoomId], camZoomDuration).OnComplete(() => {
                OnManualZoomChangeCompleted();
            });
        }

        public void OnManualZoomChangeCompleted() {
            isCameraMoving = false;
            logicAction.graph.UpdateZoomBtn();
        }

        public static void Display() {
            Instance.DisplayInstance();
        }

        /// <summary>
        /// Snaps the camera to the current manual level without a tween. It also picks the
        /// miniature model matching the graph's hub mode and restarts the hover animation if overFx
        /// was left active.
        /// </summary>
        void DisplayInstance() {
            base.gameObject.SetActive(true);

            rtCam.orthographicSize = zoomLevels[manualZoomId];
            postProcessZoom.weight = 0;

            UpdateMiniatureModel(logicAction.graph.displaysHubsInfo);

            if (overFx.activeSelf) {
                overFx.GetComponentInChildren<Animator>(true).Play("fx_SelectionRmap");
            }
        }

        public static void Hide() {
            Instance.gameObject.SetActive(false);
        }

        public void OnMiniatureEnter(bool displaysHubsInfo) {
            // Killing the material tweens first keeps the new 0.2 s colour tweens from overlapping
            // older ones.
            mat_miniature.DOKill();
            mat_replika.DOKill();
            mat_hub.DOKill();

            // Both branches darken the tilemap and whiten the miniature. Hub mode whitens the hub
            // material and gives the replika material the wireframe colour; world mode does the
            // opposite.
            if (displaysHubsInfo) {
                tilemap.color = tilemapColor_dark;
                mat_miniature.DOColor(Color.white, "_AlbedoColor", 0.2f);

                mat_hub.DOColor(Color.white, "_BaseColor", 0.2f);
                mat_replika.DOColor(baseColorWireframe, "_AlbedoColor", 0.2f);
            } else {
                tilemap.color = tilemapColor_dark;
                mat_miniature.DOColor(Color.white, "_AlbedoColor", 0.2f);

                mat_hub.DOColor(hubBaseColor, "_BaseColor", 0.2f);
                mat_replika.DOColor(Color.white, "_AlbedoColor", 0.2f);
            }

            isHoveringBtn = true;
        }

        /// <summary>
        /// Restores the same resting colours in either mode.
        /// </summary>
        public void OnMiniatureExit(bool displaysHubsInfo) {
            mat_miniature.DOKill();
            mat_replika.DOKill();
            mat_hub.DOKill();

            tilemap.color = tilemapColor_green;
            mat_miniature.DOColor(miniatureBaseColor, "_AlbedoColor", 0.2f);

            mat_hub.DOColor(hubBaseColor, "_BaseColor", 0.2f);
            mat_replika.DOColor(baseColorWireframe, "_AlbedoColor", 0.2f);

            isHoveringBtn = false;
        }

        /// <summary>
        /// Fetches the sea-map program, then makes sure every supercomputer except the network one,
        /// and every hub, has a map marker. Markers are created once and cached on their owner, so
        /// repeated calls reuse them but still rerun Setup.
        /// </summary>
        public static void Initialiser() {
            logicAction = ProgramsF.GetA_SC<PrgSeaMap>();

            foreach (Supercalculateur iterationSc in Supercalculateur.listeSc) {
                if (iterationSc == null)
                    continue;
                if (iterationSc == VarG.scReseau) {
                    continue;
                }

                if (iterationSc.cached_SmapObject == null) {
                    GameObject instSMapIcon = Instantiate(Instance.worldPrefab.gameObject, Instance.origin);
                    iterationSc.cached_SmapObject = instSMapIcon.GetComponent<SMapWorld>();
                }
                iterationSc.cached_SmapObject.Setup(iterationSc);

                if (iterationSc == VarG.scLyoko) {
                    // Reading .material gives each renderer its own material instance, so
                    // colouring Lyoko does not recolour the other worlds.
                    iterationSc.cached_SmapObject.GetComponent<MeshRenderer>().material.SetColor("_AlbedoColor", Instance.lyokoColor);
                    iterationSc.cached_SmapObject.GetComponent<MeshRenderer>().material.SetColor("_TextureColor", Instance.lyokoColorWireframe);
                } else {
                    iterationSc.cached_SmapObject.GetComponent<MeshRenderer>().material.SetColor("_AlbedoColor", Instance.baseColor);
                    iterationSc.cached_SmapObject.GetComponent<MeshRenderer>().material.SetColor("_TextureColor", Instance.baseColorWireframe);
                }
            }

            // Unlike the supercomputer loop, this one has no null or network check.
            foreach (SupercalculateurHub iterationHub in SupercalculateurHub.listeSh) {
                if (iterationHub.cached_SmapObject == null) {
                    GameObject instSMapHub = Instantiate(Instance.hubPrefab.gameObject, Instance.origin);
                    iterationHub.cached_SmapObject = instSMapHub.GetComponent<SMapHub>();
                }
                iterationHub.cached_SmapObject.Setup(iterationHub);
            }
        }

        /// <summary>
        /// Tweens the ship icon over 2 s to the destination hub's map coordinates.
        /// </summary>
        public void MoveSkidThroughHub() {
            Debug.Log("MoveSkidThroughHub");
            Debug.Log("CRD = " + VarG.skidbladnir.takeHubDestination.coordinatesRmap.ToString());
            skidbladnirIcon.transform.DOKill();
            skidbladnirIcon.transform.DOLocalMove(VarG.skidbladnir.takeHubDestination.coordinatesRmap, 2f);
        }

        /// <summary>
        /// While the ship exists and sits in the network territory, the icon mirrors its guide
        /// every frame; otherwise the cached guide is dropped and the icon is hidden.
        /// </summary>
        public void Update() {
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created &&
                VarG.skidbladnir.GetGuide().GetTerritoire() == VarG.reseau) {
                // The guide is cached the first frame the ship qualifies, and that is also when
                // the icon is shown.
                if (cachedSkidGuide == null) {
                    cachedSkidGuide = VarG.skidbladnir.GetGuide();
                    skidbladnirIcon.SetActive(true);
                }

                // During skidWaitInBetween the icon is left where it is, so a tween such as the
                // one in MoveSkidThroughHub is not overwritten. Otherwise positions scale by
                // 1/1000; for example, a guide at x 2500, z -800 puts the icon at 2.5, 0, -0.8.
                if (cachedSkidGuide.lgTransition != LgTransitions.skidWaitInBetween) {
                    skidbladnirIcon.transform.localPosition = new Vector3(
                        cachedSkidGuide.transform.localPosition.x / 1000f,
                        0,
                        cachedSkidGuide.transform.localPosition.z / 1000f
                    );
                    // The extra 90 degrees about X is applied after the guide's rotation.
                    skidbladnirIcon.transform.localRotation = cachedSkidGuide.transform.localRotation * Quaternion.Euler(90, 0, 0);
                }

                skidbladnirAnimator.SetBool("sonarDamaged", VarG.skidbladnir.sonar.damaged);
                skidbladnirAnimator.SetBool("sonarBoosted", VarG.skidbladnir.sonar.boosted);
            } else {
                cachedSkidGuide = null;
                skidbladnirIcon.SetActive(false);
            }

            //deplacement des curseurs
            if (logicAction != null) {
                if (skidbladnirIcon.activeSelf) {
                    // The out-of-bounds indicator shows when the icon's world position is outside
                    // the renderer's bounds; a hidden icon never counts as out of bounds.
                    logicAction.graph.DisplayOutOfBounds(!outOfBoundsRenderer.bounds.Contains(skidbladnirIcon.transform.position));
                } else {
                    logicAction.graph.DisplayOutOfBounds(false);
                }

                // The border sprite tracks the orthographic size every frame, including during
                // zoom tweens.
                spriteCamBorders.size = new Vector2(rtCam.orthographicSize, rtCam.orthographicSize);
            }
        }

        /// <summary>
        /// Linear scan for the nearest hub. The strict comparison keeps the earlier hub on ties,
        /// and the 99999 start means an empty list, or hubs all that far or farther, returns null
        /// after the log line.
        /// </summary>
        public SupercalculateurHub GetClosestHubFromDestination(Vector3 coordinatesRMAP) {
            float finalDist = 99999;
            SupercalculateurHub chosenHub = null;
            float currDist = 0;

            SupercalculateurHub iterationHub;
            for (int i = 0; i < SupercalculateurHub.listeSh.Count; i++) {
                iterationHub = SupercalculateurHub.listeSh[i];
                currDist = Vector3.Distance(iterationHub.coordinatesRmap, coordinatesRMAP);
                if (currDist < finalDist) {
                    finalDist = currDist;
                    chosenHub = iterationHub;
                }
            }

            if (chosenHub == null) {
                Debug.Log("GetClosestHubFromDestination NOT FOUND");
            }

            return chosenHub;
        }

        /// <summary>
        /// Same scan as the overload above, but measured from the supercomputer's map coordinates.
        /// </summary>
        public SupercalculateurHub GetClosestHubFromDestination(Supercalculateur destinationSc) {
            float finalDist = 99999;
            SupercalculateurHub chosenHub = null;
            float currDist = 0;

            SupercalculateurHub iterationHub;
            for (int i = 0; i < SupercalculateurHub.listeSh.Count; i++) {
                iterationHub = SupercalculateurHub.listeSh[i];
                currDist = Vector3.Distance(iterationHub.coordinatesRmap, destinationSc.coordinatesRmap);
                if (currDist < finalDist) {
                    finalDist = currDist;
                    chosenHub = iterationHub;
                }
            }

            if (chosenHub == null) {
                Debug.Log("GetClosestHubFromDestination NOT FOUND");
            }

            return chosenHub;
        }

        /// <summary>
        /// Requires the ship to be materialised and in the network territory, and needs a nearest
        /// sea hub; either failure runs an anomaly and stops. The route is always [current hub,
        /// destination]. In vague mode the line and marker go to vagueCrd_rmap and the destination
        /// hub is stored but not highlighted.
        /// </summary>
        public void CalculRoute(SupercalculateurHub _hubDestination, bool destinationVague, Vector3 vagueCrd_rmap = new Vector3()) {
            if ((!VarG.skidbladnir.IsMater()) || VarG.skidbladnir.GetGuide().GetTerritoire() != VarG.reseau) {
                PrgAnomaly.ExecuteComposite("calculRouteNeedSkid", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                return;
            }

            SupercalculateurHub hubActuel = VarG.skidbladnir.GetGuide().GetClosestHubSea(true);

            if (hubActuel == null) {
                PrgAnomaly.ExecuteComposite("calculRouteNeedHub", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                return;
            }

            if (!hubActuel.IsDiscovered()) {
                // Discovery is forced here because the route needs a discovered starting hub; the
                // check after it only logs.
                hubActuel.Discover(false);
            }

            if (!hubActuel.IsDiscovered()) {
                Debug.LogError("hub '" + hubActuel.nom + "' considered as not discovered whereas in the proximity of skid, it should have automatically been discovered");
            }

            finalHubRoute = new SupercalculateurHub[2] { hubActuel, _hubDestination };

            hubActuel.cached_SmapObject.HighlightRoute();
            if (destinationVague) {
                DisplayVagueTarget(vagueCrd_rmap);
                GenerateLineRenderer(vagueCrd_rmap);
            } else {
                _hubDestination.cached_SmapObject.HighlightRoute();
                GenerateLineRenderer(_hubDestination.coordinatesRmap);
            }
            logicAction.graph.OnRouteCalculationSucceded();
        }

        /// <summary>
        /// Draws a straight line from the route's first hub to the given point. The point count
        /// comes from finalHubRoute, which CalculRoute always sets to two entries.
        /// </summary>
        public void GenerateLineRenderer(Vector3 _destinationRmap) {
            LRobj.SetActive(true);

            Vector3[] nodesPos = new Vector3[2] {
                finalHubRoute[0].coordinatesRmap,
                _destinationRmap
            };
            LR.positionCount = finalHubRoute.Length;
            LR.SetPositions(nodesPos);
        }

        /// <summary>
        /// Hides the line, drops the route and unhighlights every hub. The direct flag is passed
        /// through and the program is told whether a new route replaces this one; until CalculRoute
        /// runs again, GenerateLineRenderer has no route to read.
        /// </summary>
        public void ClearRoute(bool direct, bool replacedWithNewRoute) {
            Debug.Log("CLEAR ROUTE");
            LRobj.SetActive(false);
            finalHubRoute = new SupercalculateurHub[0] { };
            finalHubRoute = null;

            foreach (SupercalculateurHub iterationHub in SupercalculateurHub.listeSh) {
                iterationHub.cached_SmapObject.UnHighlightRoute(direct);
            }

            logicAction.OnRouteDismissed(replacedWithNewRoute);
        }

        public void DisplayVagueTarget(Vector3 vagueCrd_rmap) {
            vagueTarget.transform.localPosition = vagueCrd_rmap;
            vagueTarget.SetActive(true);
        }

        /// <summary>
        /// With direct set, the marker is hidden at once; otherwise only the disappear animation is
        /// played here.
        /// </summary>
        public void HideVagueTarget(bool direct = false) {
            if (direct) {
                vagueTarget.SetActive(false);
                return;
            }
            vagueTarget.GetComponent<Animator>().Play("sMap_VagueTargetDisappear");
        }

        public void UseVagueTarget() {
            if (vagueTarget.activeSelf)
                vagueTarget.GetComponent<Animator>().Play("sMap_VagueTargetUse");
        }

        /// <summary>
        /// Places the pointer at the ray's x and z, keeps its own height, and returns it to the
        /// caller.
        /// </summary>
        public GameObject SetCrdPointer(Vector3 rayOrigin) {
            crdPointer.SetActive(true);
            crdPointer.transform.position = new Vector3(
                rayOrigin.x,
                crdPointer.transform.position.y,
                rayOrigin.z
            );
            return crdPointer;
        }

        public void KillCrdPointer() {
            crdPointer.SetActive(false);
        }

        /// <summary>
        /// Same placement as SetCrdPointer, but the continuous pointer is never activated or hidden
        /// here.
        /// </summary>
        public Transform SetContinuousPointer(Vector3 rayOrigin) {
            continuousPointer.position = new Vector3(
                rayOrigin.x,
                continuousPointer.position.y,
                rayOrigin.z
            );
            return continuousPointer;
        }

        /// <summary>
        /// Both discovery hooks rerun CheckVisibility with forceClearAnims true, which also ends
        /// running destruction animations.
        /// </summary>
        public void OnNewScDiscovered() {
            CheckVisibility();
        }

        public void OnNewReconZoneDiscovered() {
            CheckVisibility();
        }

        /// <summary>
        /// Creates a new marker on every call. It sits under origin, so CheckVisibility picks it
        /// up.
        /// </summary>
        public void SpawnReconZoneMiniature(VmapReconZone _zone) {
            GameObject instSMapZone = Instantiate(Instance.reconZonePrefab.gameObject, Instance.origin);
            instSMapZone.GetComponent<SMapReconZone>().Setup(_zone);
        }

        /// <summary>
        /// Puts the container at the origin hub's marker, turns it to face the destination, and
        /// sets its local z scale to the world distance. For example, hubs 4 units apart give z
        /// scale 4.
        /// </summary>
        public void SetPathCalculatorContainer(SupercalculateurHub origin, SupercalculateurHub destination) {
            Transform cont = pathCalculatorContainer.transform;
            Transform a = origin.cached_SmapObject.gameObject.transform;
            Transform b = destination.cached_SmapObject.gameObject.transform;

            cont.position = a.position;
            cont.transform.LookAt(b);

            float dist = Vector3.Distance(a.position, b.position);
            cont.localScale = new Vector3(cont.localScale.x, cont.localScale.y, dist);
        }

        /// <summary>
        /// Shows exactly one of the two miniature models, and reapplies the hover colours for the
        /// new mode if the button is hovered.
        /// </summary>
        public void UpdateMiniatureModel(bool hubMode) {
            modelHub.SetActive(hubMode);
            modelWorld.SetActive(!hubMode);

            if (isHoveringBtn)
                OnMiniatureEnter(hubMode);
        }
    }
}
