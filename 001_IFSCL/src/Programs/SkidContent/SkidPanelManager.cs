/*
 * Holds the ten Skid control panels in two scrolling columns and keeps them in sync with the
 * Skidbladnir modules. Init_SubManager fills skidPanels and publishes the singleton. The static
 * helpers and SetupPanels read that singleton, so Init_SubManager must run first. Scrolling works
 * as a pending step count per column: ScrollToPanel and the DoScroll methods change
 * nextPanelDestinationR/L, and Update slides that column's layout padding until a step completes,
 * then rotates the container order, until the count returns to zero. Update also refreshes the
 * speed readouts each frame, and other methods drive the canvas fold-out and the panel zoom
 * tweens.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs.SkidContent {

    public class SkidPanelManager : MonoBehaviour
    {

        /// <summary>
        /// Set by Init_SubManager, not Awake; the static helpers log and return, or fail, while it
        /// is null.
        /// </summary>
        public static SkidPanelManager instance;

        private Animator animator;

        [SerializeField]
        public SkidPanel p_shields;

        [SerializeField]
        public SkidPanel p_sonar;

        [SerializeField]
        public SkidPanel_Torpedos p_torpedos;

        [SerializeField]
        public SkidPanel_Clamps p_clamps;

        [SerializeField]
        public SkidPanel p_stabilizers;

        [SerializeField]
        public SkidPanel p_digitalKey;

        [SerializeField]
        public SkidPanel p_turboHelix;

        [SerializeField]
        public SkidPanel p_retroBrakes;

        [SerializeField]
        public SkidPanel p_mainAxis;

        [SerializeField]
        public SkidPanel p_lazerPropulsors;

        /// <summary>
        /// Order is set by Init_SubManager; GetPanelById indexes into it, and the static lookups
        /// return the first match in this order.
        /// </summary>
        public readonly List<SkidPanel> skidPanels = new List<SkidPanel>();

        public void Init_SubManager()
        {
            this.skidPanels.Clear();
            this.skidPanels.AddMany(new SkidPanel[]
            {
                this.p_sonar,
                this.p_clamps,
                this.p_digitalKey,
                this.p_turboHelix,
                this.p_lazerPropulsors,
                this.p_shields,
                this.p_torpedos,
                this.p_stabilizers,
                this.p_retroBrakes,
                this.p_mainAxis
            });
            this.animator = base.gameObject.GetComponent<Animator>();
            SkidPanelManager.instance = this;
        }

        public void KillMouseOver()
        {
            foreach (SkidPanel skidPanel in this.skidPanels)
            {
                skidPanel.OnMouseExitRaycast();
            }
        }

        private void Start()
        {
            // Zero-duration rotations snap both canvases to ±104°, the folded angle that
            // DisplayCanvas(false) also tweens back to.
            canvasLeft.DORotate(new Vector3(0f, -104f, 0f), 0f, RotateMode.Fast);
            canvasRight.DORotate(new Vector3(0f, 104f, 0f), 0f, RotateMode.Fast);
            UpdateCapRotationDisplay(false);
            capRotationTargetMode_Indicator.SetActive(false);
        }

        public static void SetupPanels(UnityAction _onPanelEnabled, UnityAction onPanelDisabled, UnityAction _onPanelRepairStarted, UnityAction _onPanelDamaged, UnityAction _onPanelRepairCompleted)
        {
            // Each panel's skRef enum is resolved to the live SkidModule from Skidbladnir's module
            // manager. That module and the five callbacks are then bound to the panel
            // GetPanelByModule returns for the enum.
            foreach (SkModule skModule in (from skp in SkidPanelManager.instance.skidPanels
                                           select skp.skRef).ToList<SkModule>())
            {
                SkidPanelManager.GetPanelByModule(skModule).SetupPanel(Skidbladnir.instance.moduleManager.GetByEnm(skModule), _onPanelEnabled, onPanelDisabled, _onPanelRepairStarted, _onPanelDamaged, _onPanelRepairCompleted);
            }
        }

        public RectTransform canvasRight;

        public RectTransform canvasLeft;

        public Text turbohelixSpeedTXT;

        public Text propulsorsSpeedTargetTXT;

        public Text capTXT;

        public Text crdTXT;

        public GameObject capRotationTargetMode_Indicator;

        public GameObject navigationCrdMode_Indicator;

        public void UpdateCapRotationDisplay(bool andScroll)
        {
            if (VarG.skidbladnir == null)
                return;

            capTXT.text = VarG.skidbladnir.capRotationTarget.y + "°";

            crdTXT.text = "add: " +
                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).GetAdditiveCapSlider();

            capRotationTargetMode_Indicator.SetActive(VarG.skidbladnir.moduleManager.turboHelix.inUse);

            // The heading and additive readouts are fully opaque only while the turbo helix is in
            // use, and the additive one also needs a non-zero slider; otherwise they dim to 0.2.
            if (VarG.skidbladnir.moduleManager.turboHelix.inUse)
            {
                capTXT.GetComponent<CanvasGroup>().alpha = 1f;
                if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).GetAdditiveCapSlider() != 0)
                {
                    crdTXT.GetComponent<CanvasGroup>().alpha = 1f;
                }
                else
                    crdTXT.GetComponent<CanvasGroup>().alpha = 0.2f;
            }
            else
            {
                capTXT.GetComponent<CanvasGroup>().alpha = 0.2f;
                crdTXT.GetComponent<CanvasGroup>().alpha = 0.2f;
            }

            if (andScroll)
            {
                // Heading changes bring the sonar panel to the center.
                ScrollToPanel(p_sonar);
            }
        }

        public SkidPanel GetPanelById(int index)
        {
            // Indexes skidPanels in Init_SubManager order, so 0 is sonar; an index outside 0–9
            // throws.
            return skidPanels[index];
        }

        public void ScrollToPanel(SkidModule skm)
        {
            // Linear search by module reference; if none matches, nothing scrolls.
            foreach (SkidPanel skp in skidPanels)
            {
                if (skp.linkedModule == skm)
                {
                    ScrollToPanel(skp);
                    return;
                }
            }
        }

        public void ScrollToPanel(SkidPanel skp)
        {
            var prg = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false);

            // No scrolling happens while the program is closed or while a panel is zoomed.
            if (!prg.IsOpen(true))
                return;

            if (prg.graph.zoomedPanel != null)
                return;

            int idPanel = GetPanelIndex(skp);

            // Index 2 is the center slot of a column, so a panel already there needs no steps.
            if (idPanel == 2)
                return;

            // Example: a right-column panel at index 4 sets nextPanelDestinationR to 2, and Update
            // then moves the first container to the end twice, bringing the panel to index 2.
            // Index 0 gives -2 and the opposite rotation. The count is overwritten, not added to,
            // so a pending scroll is replaced.
            if (GetPanelSide(skp))
                nextPanelDestinationR = idPanel - 2;
            else
                nextPanelDestinationL = idPanel - 2;

            return;
        }

        public bool GetPanelSide(SkidPanel skp)
        {
            // The side comes from which column's containers hold the panel, with true meaning
            // right; a panel in neither column logs an error and counts as left.
            if (containersR.Any(tr => tr.GetComponentInChildren<SkidPanel>(true) == skp))
                return true;

            if (containersL.Any(tr => tr.GetComponentInChildren<SkidPanel>(true) == skp))
                return false;

            Debug.LogError(skp + " SIDE not found");
            return false;
        }

        public int GetPanelIndex(SkidPanel skp)
        {
            // Returns the slot position in the column's current order, which changes as the column
            // scrolls; a panel that is not found logs an error and gets 0.
            int i = 0;
            foreach (Transform tr in containersR)
            {
                if (tr.GetComponentInChildren<SkidPanel>(true) == skp)
                {
                    return i;
                }
                i++;
            }
            i = 0;
            foreach (Transform tr in containersL)
            {
                if (tr.GetComponentInChildren<SkidPanel>(true) == skp)
                {
                    return i;
                }
                i++;
            }
            Debug.LogError(skp + " INDEX not found");
            return 0;
        }

        public static SkidPanel GetPanelByModule(SkidModule ss)
        {
            // Returns null if no panel is bound to that module.
            return SkidPanelManager.instance.skidPanels.FirstOrDefault((SkidPanel skp) => skp.linkedModule == ss);
        }

        public static SkidPanel GetPanelByModule(SkModule ss)
        {
            // Matches either the panel's own skRef or the enum of its bound module; the first
            // match in skidPanels order wins.
            return SkidPanelManager.instance.skidPanels
                .FirstOrDefault((SkidPanel skp) => skp.skRef == ss || skp.linkedModule.module == ss);
        }

        public static void UpdatePanel_Repair(SkidModule ss)
        {
            if (SkidPanelManager.instance == null)
            {
                Debug.LogError("skidPanelManager instance is NULL");
                return;
            }

            // Repair ticks are dropped while the program is closed, so the overlay is refreshed
            // only by ticks that arrive while it is open.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).IsOpen())
                return;

            GetPanelByModule(ss).OnSkidModuleRepair_Tick();
        }

        public static void UpdatePanel(SkidModule ss)
        {
            if (ss == null)
            {
                Debug.LogError("skidModule is NULL");
                return;
            }

            if (SkidPanelManager.instance == null)
            {
                Debug.LogError("skidPanelManager instance is NULL");
                return;
            }

            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).IsOpen())
                return;

            if (GetPanelByModule(ss) == null)
            {
                Debug.LogError("cannot find module from panel " + ss.GetTranslatedName());
                return;
            }

            // The panel drives its animator and overlays from the module's inUse, damaged and
            // repairInProgress values, then scrolls itself into view.
            GetPanelByModule(ss).OnModuleUpdated(ss.inUse);

            return;
        }

        public void DoScroll_DownR()
        {
            // Each call queues one more step. Positive counts move the first container to the end;
            // negative counts move the last container to the front.
            nextPanelDestinationR++;
        }

        public void DoScroll_UpR()
        {
            nextPanelDestinationR--;
        }

        public void DoScroll_DownL()
        {
            nextPanelDestinationL++;
        }

        public void DoScroll_UpL()
        {
            nextPanelDestinationL--;
        }

        public bool IsLeftPanel_Moving()
        {
            // A column counts as moving while it has steps queued.
            return nextPanelDestinationL != 0;
        }

        public bool IsRightPanel_Moving()
        {
            return nextPanelDestinationR != 0;
        }

        /// <summary>
        /// Signed count of queued one-slot steps for each column; Update consumes it until it
        /// reaches zero.
        /// </summary>
        public int nextPanelDestinationR;

        public int nextPanelDestinationL;

        public VerticalLayoutGroup groupR;

        public VerticalLayoutGroup groupL;

        /// <summary>
        /// Slot transforms of each column in current sibling order, rebuilt from the canvas
        /// children after each step; index 2 is the center.
        /// </summary>
        public Transform[] containersR;

        public Transform[] containersL;

        private void Update()
        {
            if (instance == null)
            {
                return;
            }
            if (Skidbladnir.instance == null)
            {
                return;
            }
            // Both columns can scroll in the same frame; each call moves the padding by one
            // increment.
            if (this.nextPanelDestinationR < 0)
            {
                this.UpdateLayout(groupR, this.containersR, true, true);
            }
            if (this.nextPanelDestinationR > 0)
            {
                this.UpdateLayout(groupR, this.containersR, true, false);
            }
            if (this.nextPanelDestinationL < 0)
            {
                this.UpdateLayout(groupL, this.containersL, false, true);
            }
            if (this.nextPanelDestinationL > 0)
            {
                this.UpdateLayout(groupL, this.containersL, false, false);
            }

            // Turbo helix speed is shown times 20 and capped at 100: speed 4.9 shows 98, while
            // 4.96 gives 99.2 and shows 100.
            if (Skidbladnir.instance.moduleManager.turboHelix.currentSpeed * 20f > 99f)
            {
                turbohelixSpeedTXT.text = "100";
            }
            else
            {
                turbohelixSpeedTXT.text = (Skidbladnir.instance.moduleManager.turboHelix.currentSpeed * 20f).ToString();
            }

            // Propulsor speed is shown as currentSpeed times 100.
            propulsorsSpeedTargetTXT.text = (Skidbladnir.instance.moduleManager.propulsors.currentSpeed * 100).ToString();
        }

        private void UpdateLayout(VerticalLayoutGroup vlg, Transform[] containers, bool isR, bool down)
        {
            if (instance == null)
            {
                return;
            }

            if (down)
            {
                // The step is 20 × floor(timeScale) per frame, so at timeScale 1 the padding
                // passes 186 after 10 frames (at 200) and the step completes.
                vlg.padding.top += 20 * Mathf.FloorToInt(Time.timeScale);
                // Completing a step moves the count one closer to zero and snaps the padding back
                // to 0. The container at the edge moves to the other end, so sibling order now
                // carries the shift that the padding had been showing.
                if (vlg.padding.top >= 186)
                {
                    if (isR)
                        this.nextPanelDestinationR = this.nextPanelDestinationR + 1;
                    else
                        this.nextPanelDestinationL = this.nextPanelDestinationL + 1;

                    vlg.padding.top = 0;
                    containers[containers.Length - 1].SetAsFirstSibling();
                    // The array is rebuilt from the canvas's direct children so it matches the new
                    // sibling order, which requires the containers to be direct children of the
                    // canvas.
                    List<Transform> newContainers = new List<Transform>();
                    if (isR)
                    {
                        foreach (Transform child in canvasRight)
                            newContainers.Add(child);
                        this.containersR = newContainers.ToArray();
                    }
                    else
                    {
                        foreach (Transform child in canvasLeft)
                            newContainers.Add(child);
                        this.containersL = newContainers.ToArray();
                    }
                    
                }
            }
            else
            {
                vlg.padding.top -= 20 * Mathf.FloorToInt(Time.timeScale);
                if (vlg.padding.top <= -186)
                {
                    if (isR)
                        this.nextPanelDestinationR = this.nextPanelDestinationR - 1;
                    else
                        this.nextPanelDestinationL = this.nextPanelDestinationL - 1;

                    vlg.padding.top = 0;
                    containers[0].transform.SetAsLastSibling();
                    List<Transform> newContainers = new List<Transform>();
                    if (isR)
                    {
                        foreach (Transform child in canvasRight)
                            newContainers.Add(child);
                        this.containersR = newContainers.ToArray();
                    }
                    else
                    {
                        foreach (Transform child in canvasLeft)
                            newContainers.Add(child);
                        this.containersL = newContainers.ToArray();
                    }
                        
                }
            }

            // Marks the column's layout dirty so the padding change and reordering are applied.
            if (isR)
                LayoutRebuilder.MarkLayoutForRebuild(canvasRight);
            else
                LayoutRebuilder.MarkLayoutForRebuild(canvasLeft);

        }

        public void DisplayCanvas(bool onOff)
        {
            // Killing the running tweens lets a new open or close call override one in progress.
            canvasLeft.DOKill();
            canvasRight.DOKill();

            if (onOff)
            {
                canvasLeft.DORotate(new Vector3(0f, -20f, 0f), 1f, RotateMode.Fast).SetDelay(0.3f);
                canvasRight.DORotate(new Vector3(0f, 20f, 0f), 1f, RotateMode.Fast).SetDelay(0.3f);

                // Opening refreshes every panel's overlay, without scrolling.
                foreach (SkidPanel skidPanel in skidPanels)
                {
                    skidPanel.UpdateColorOverlay(false);
                }
            }
            else
            {
                canvasLeft.DORotate(new Vector3(0f, -104f, 0f), 2f, RotateMode.Fast);
                canvasRight.DORotate(new Vector3(0f, 104f, 0f), 2f, RotateMode.Fast);
            }
        }

        public GameObject controlSkidTransParticles;

        public Transform zoomPanelContainer;

        public GameObject skidPivoter;

        public void OnPanelZoomCall(SkidPanel _selectedPanel)
        {
            // The panel's slot is remembered so OnPanelUnZoomCall can return the panel there;
            // unzoom relies on a prior zoom call.
            originPanelContainer = _selectedPanel.transform.parent;
            _selectedPanel.OnZoom(zoomPanelContainer.transform);

            canvasRight.GetComponent<RectTransform>().DOKill();
            // Both columns slide out to ±735 while the pivoter moves, and the graph is told only
            // when the pivoter tween finishes.
            canvasRight.GetComponent<RectTransform>().DOAnchorPosX(735f, 0.5f);
            canvasLeft.GetComponent<RectTransform>().DOKill();
            canvasLeft.GetComponent<RectTransform>().DOAnchorPosX(-735f, 0.5f);

            skidPivoter.transform.DOKill();
            skidPivoter.transform.DOLocalMove(new Vector3(3f, 20.5f, -3.5f), 0.75f).OnComplete(delegate
            {
                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).graph.OnZoomInComplete();
                 });
        }

        public void OnPanelUnZoomCall(SkidPanel _selectedPanel)
        {
            // Reverses the zoom: the columns return to ±319, the panel goes back to its stored
            // slot, and the pivoter moves back before the graph's zoom-back callback runs.
            canvasRight.GetComponent<RectTransform>().DOAnchorPosX(319f, 0.5f);
            canvasLeft.GetComponent<RectTransform>().DOAnchorPosX(-319f, 0.5f);

            _selectedPanel.OnUnZoom(originPanelContainer.transform);

            skidPivoter.transform.DOLocalMove(new Vector3(0f, 16.5f, -1.3f), 0.75f).OnComplete(delegate
            {
                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).graph.OnZoomBackComplete();
            });

            SkidControl3D.instance.modelManager.hasAxisAnimation = true;
        }

        [SerializeField]
        private Transform originPanelContainer;
    }
}
