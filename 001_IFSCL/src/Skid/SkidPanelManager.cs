/*
 * Runs the two side canvases of the Skid control screen. It keeps a table of ten panels, each tied
 * to a ship module, and can swing the canvases into or out of view, zoom one panel onto a separate
 * container, and scroll each canvas's panels in a loop. A scroll is requested by setting
 * nextPanelDestinationR or nextPanelDestinationL to a signed step count. Update then shifts that
 * canvas's layout padding every frame; each time the padding reaches ±186, one container is moved
 * to the other end and the count steps toward zero. Init_SubManager must run first: it fills
 * skidPanels and sets instance, which Update and the static lookups depend on.
 */
using UnityEngine;
using IFSCL.Programs;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using DG.Tweening;

namespace IFSCL.Skid
{
    public class SkidPanelManager : MonoBehaviour
    {
        /// <summary>
        /// Set only in Init_SubManager. Until then, Update and UpdateLayout return at once, and
        /// UpdatePanel and UpdatePanel_Repair log an error and return.
        /// </summary>
        public static SkidPanelManager instance;


        Animator animator;

        public SkidPanel p_shields;
        public SkidPanel p_sonar;
        public SkidPanel_Torpedos p_torpedos;
        [SerializeField] public SkidPanel_Clamps p_clamps;
        [SerializeField] public SkidPanel p_stabilizers;
        [SerializeField] public SkidPanel p_digitalKey;
        [SerializeField] public SkidPanel p_turboHelix;
        [SerializeField] public SkidPanel p_retroBrakes;
        [SerializeField] public SkidPanel p_mainAxis;
        [SerializeField] public SkidPanel p_lazerPropulsors;

        /// <summary>
        /// Holds an empty array until Init_SubManager fills it, so loops over the panels do nothing
        /// before initialisation. The order set there defines the ids used by GetPanelById.
        /// </summary>
        SkidPanel[] skidPanels = new SkidPanel[0];

        public RectTransform canvasRight;
        public RectTransform canvasLeft;

        /// <summary>
        /// Holds the signed number of one-panel scroll steps still to run. A negative value scrolls
        /// the padding downward, a positive value upward, and zero means the side is idle.
        /// </summary>
        public int nextPanelDestinationR;
        public int nextPanelDestinationL;

        public Transform zoomPanelContainer;
        public GameObject skidPivoter;
        /// <summary>
        /// Records the parent the zoomed panel came from, so OnPanelUnZoomCall can put it back. A
        /// zoom call must therefore come before its matching unzoom.
        /// </summary>
        [SerializeField] Transform originPanelContainer;

        /// <summary>
        /// Moves the panel onto the zoom container and slides the canvases outward to ±735 over 0.5
        /// s. It also moves the pivoter over 0.75 s and tells the graph when that move ends. DOKill
        /// stops any running tween first, so it cannot fight the new one.
        /// </summary>
        public void OnPanelZoomCall(SkidPanel _selectedPanel)
        {
            originPanelContainer = _selectedPanel.transform.parent;

            _selectedPanel.OnZoom(zoomPanelContainer.transform);

            canvasRight.GetComponent<RectTransform>().DOKill();
            canvasRight.GetComponent<RectTransform>().DOAnchorPosX(735, 0.5f);
            canvasLeft.GetComponent<RectTransform>().DOKill();
            canvasLeft.GetComponent<RectTransform>().DOAnchorPosX(-735, 0.5f);

            skidPivoter.transform.DOKill();
            skidPivoter.transform.DOLocalMove(new Vector3(3f, 20.5f, -3.5f), 0.75f).OnComplete(delegate
            {
                ProgramsF.GetA_SC<PrgSkidControl>().graph.OnZoomInComplete();
            });
        }

        /// <summary>
        /// Reverses the zoom: the canvases go back to ±319 and the panel returns to its recorded
        /// parent. hasAxisAnimation is set straight away, without waiting for the pivoter tween to
        /// finish.
        /// </summary>
        public void OnPanelUnZoomCall(SkidPanel _selectedPanel)
        {
            canvasRight.GetComponent<RectTransform>().DOAnchorPosX(319, 0.5f);
            canvasLeft.GetComponent<RectTransform>().DOAnchorPosX(-319, 0.5f);

            _selectedPanel.OnUnZoom(originPanelContainer.transform);

            skidPivoter.transform.DOLocalMove(new Vector3(0, 16.5f, -1.3f), 0.75f).OnComplete(delegate
            {
                ProgramsF.GetA_SC<PrgSkidControl>().graph.OnZoomBackComplete();
            });

            SkidControl3D.instance.modelManager.hasAxisAnimation = true;
        }

        /// <summary>
        /// Runs at most one padding step per side each frame; the sign of each destination picks
        /// the direction.
        /// </summary>
        void Update()
        {
            if (instance == null || Skidbladnir.instance == null) { return; }
            if (nextPanelDestinationR < 0) { UpdateLayout(groupR, containersR, true, true); }
            if (nextPanelDestinationR > 0) { UpdateLayout(groupR, containersR, true, false); }
            if (nextPanelDestinationL < 0) { UpdateLayout(groupL, containersL, false, true); }
            if (nextPanelDestinationL > 0) { UpdateLayout(groupL, containersL, false, false); }

            // Shows the turbo helix speed as a percentage capped at "100". For example, a speed of
            // 4.5 gives 90, while 4.96 gives 99.2, which is shown as "100".
            if (Skidbladnir.instance.turboHelix.currentSpeed * 20f > 99)
            {
                turbohelixSpeedTXT.text = "100";
            }
            else
            {
                turbohelixSpeedTXT.text = (Skidbladnir.instance.turboHelix.currentSpeed * 20f).ToString();
            }

            propulsorsSpeedTargetTXT.text = (Skidbladnir.instance.propulsors.currentSpeed * 100f).ToString();
        }

        /// <summary>
        /// Does nothing while the program is closed or a panel is zoomed. Slot 2 is the target
        /// position, so the step count is index minus 2. A panel at index 4 gives +2: two upward
        /// steps, each moving the first container to the end, bring it to index 2. A panel at index
        /// 0 gives -2 and moves down twice instead.
        /// </summary>
        public void ScrollToPanel(SkidPanel skp)
        {
            if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true)) { return; }
            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.zoomedPanel != null) { return; }

            int panelIndex = GetPanelIndex(skp);
            if (panelIndex == 2) { return; }
            if (GetPanelSide(skp)) //right
            {
                nextPanelDestinationR = panelIndex - 2;
            }
            else
            {
                nextPanelDestinationL = panelIndex - 2;
            }
        }

        /// <summary>
        /// Scrolls to the first panel whose linked module matches; if none matches, nothing
        /// happens.
        /// </summary>
        public void ScrollToPanel(SkidModule skm)
        {
            foreach (SkidPanel skp in skidPanels)
            {
                if (skp.linkedModule == skm)
                {
                    ScrollToPanel(skp);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the panel's position in the current container order, checking the right canvas
        /// before the left. The container arrays are rebuilt after every rotation, so the index
        /// follows the visible order. If the panel is not found, it logs an error and returns 0.
        /// </summary>
        public int GetPanelIndex(SkidPanel skp)
        {
            int fi = 0;
            foreach (Transform panel in containersR)
            {
                if (panel.GetComponentInChildren<SkidPanel>(true) == skp)
                {
                    return fi;
                }
                fi++;
            }
            fi = 0;
            foreach (Transform panel in containersL)
            {
                if (panel.GetComponentInChildren<SkidPanel>(true) == skp)
                {
                    return fi;
                }
                fi++;
            }

            Debug.LogError(skp + " INDEX not found");
            return 0;
        }

        /// <summary>
        /// Returns true for the right canvas and false for the left; a panel on neither side logs
        /// an error and gives false.
        /// </summary>
        public bool GetPanelSide(SkidPanel skp)
        {
            foreach (Transform panel in containersR)
            {
                if (panel.GetComponentInChildren<SkidPanel>(true) == skp)
                {
                    return true;
                }
            }
            foreach (Transform panel in containersL)
            {
                if (panel.GetComponentInChildren<SkidPanel>(true) == skp)
                {
                    return false;
                }
            }

            Debug.LogError(skp + " SIDE not found");
            return false;
        }

        /// <summary>
        /// Each button press adds one step, so repeated presses build up before Update works them
        /// off.
        /// </summary>
        public void DoScroll_UpR()
        {
            nextPanelDestinationR--;
        }

        public void DoScroll_DownR()
        {
            nextPanelDestinationR++;
        }

        public void DoScroll_UpL()
        {
            nextPanelDestinationL--;
        }

        public void DoScroll_DownL()
        {
            nextPanelDestinationL++;
        }
         

        /// <summary>
        /// Lists the canvas children in sibling order. UpdateLayout rebuilds these arrays from the
        /// direct children of canvasRight and canvasLeft.
        /// </summary>
        public Transform[] containersR;
        public Transform[] containersL;

        public VerticalLayoutGroup groupR;
        public VerticalLayoutGroup groupL;

        /// <summary>
        /// Moves the padding by 20 times the floored time scale each frame. At a time scale of 1,
        /// the threshold of 186 is passed after 10 frames (200). Any time scale below 1 floors to
        /// 0, so the padding does not move. After a rotation the padding goes back to 0, so the
        /// moved container takes the place the padding had opened.
        /// </summary>
        void UpdateLayout(VerticalLayoutGroup vlg, Transform[] containers, bool isR, bool down)
        {
            if (instance == null) { return; }
            if (down)
            {
                vlg.padding.top += 20 * Mathf.FloorToInt(Time.timeScale);
                if (vlg.padding.top >= 186)
                {
                    //in this case the first panel is the panel that was previously the first, reimplement the next and the prev that were behind.

                    if (isR)
                    {
                        nextPanelDestinationR++;
                    }
                    else
                    {
                        nextPanelDestinationL++;
                    }

                    vlg.padding.top = 0;

                    // After the sibling move, the array is rebuilt from the canvas children so
                    // that later index lookups see the new order.
                    containers[containers.Length - 1].SetAsFirstSibling();
                    List<Transform> trl = new List<Transform>();
                    if (isR)
                    {
                        foreach (Transform c in canvasRight)
                        {
                            trl.Add(c);
                        }
                        containersR = trl.ToArray();
                    }
                    else
                    {
                        foreach (Transform c in canvasLeft)
                        {
                            trl.Add(c);
                        }
                        containersL = trl.ToArray();
                    }
                }
            }
            else
            {
                vlg.padding.top -= 20 * Mathf.FloorToInt(Time.timeScale);
                // Mirrors the downward case: the first container goes to the end and the
                // destination drops by one toward zero.
                if (vlg.padding.top <= -186)
                {
                    if (isR)
                    {
                        nextPanelDestinationR--;
                    }
                    else
                    {
                        nextPanelDestinationL--;
                    }

                    vlg.padding.top = 0;

                    containers[0].transform.SetAsLastSibling();
                    List<Transform> trl = new List<Transform>();
                    if (isR)
                    {
                        foreach (Transform c in canvasRight)
                        {
                            trl.Add(c);
                        }
                        containersR = trl.ToArray();
                    }
                    else
                    {
                        foreach (Transform c in canvasLeft)
                        {
                            trl.Add(c);
                        }
                        containersL = trl.ToArray();
                    }
                }
            }
            // Marks the canvas layout for rebuild so the new padding is applied.
            if (isR)
                LayoutRebuilder.MarkLayoutForRebuild(canvasRight);
            else
                LayoutRebuilder.MarkLayoutForRebuild(canvasLeft);
        }

        public bool IsRightPanel_Moving()
        {
            return nextPanelDestinationR != 0;
        }
        public bool IsLeftPanel_Moving()
        {
            return nextPanelDestinationL != 0;
        }

        /// <summary>
        /// The id is an index into skidPanels in Init_SubManager order, from 0 for sonar to 9 for
        /// the main axis; no range check is done.
        /// </summary>
        public SkidPanel GetPanelById(int a)
        {
            return skidPanels[a];
        }

        public Text turbohelixSpeedTXT;
        public Text propulsorsSpeedTargetTXT;
        public Text capTXT;
        public Text crdTXT;
        public GameObject capRotationTargetMode_Indicator;
        public GameObject navigationCrdMode_Indicator;
        public GameObject controlSkidTransParticles;

        /// <summary>
        /// Snaps both canvases to ±104° with a zero-length tween, the same hidden angle that
        /// DisplayCanvas(false) returns to.
        /// </summary>
        void Start()
        {
            canvasLeft.DORotate(new Vector3(0f, -104f, 0), 0f, RotateMode.Fast);
            canvasRight.DORotate(new Vector3(0f, 104f, 0), 0f, RotateMode.Fast);
            UpdateCapRotationDisplay(false);
            capRotationTargetMode_Indicator.SetActive(false);
        }

        public void Init_SubManager()
        {
            // This order fixes the ids that GetPanelById reads.
            skidPanels = new SkidPanel[] { p_sonar, p_clamps, p_digitalKey, p_turboHelix, p_lazerPropulsors, p_shields, p_torpedos, p_stabilizers, p_retroBrakes, p_mainAxis };
            animator = base.gameObject.GetComponent<Animator>();
            instance = this;
        }

        /// <summary>
        /// Showing swings the canvases to ±20° over 1 s after a 0.3 s delay and resets each panel's
        /// colour overlay. Hiding swings them back to ±104° over 2 s.
        /// </summary>
        public void DisplayCanvas(bool onOff)
        {
            canvasLeft.DOKill();
            canvasRight.DOKill();
            if (onOff)
            {
                canvasLeft.DORotate(new Vector3(0f, -20f, 0f), 1f).SetDelay(0.3f);
                canvasRight.DORotate(new Vector3(0f, 20f, 0f), 1f).SetDelay(0.3f);
                foreach (SkidPanel val in skidPanels)
                {
                    val.UpdateColorOverlay(false);
                }
                return;
            }
            canvasLeft.DORotate(new Vector3(0f, -104f, 0f), 2f);
            canvasRight.DORotate(new Vector3(0f, 104f, 0f), 2f);
        }

        /// <summary>
        /// Pairs each panel with the matching module of VarG.skidbladnir.
        /// </summary>
        public void SetupPanels()
        {
            p_shields.SetupPanel(VarG.skidbladnir.shields);
            p_sonar.SetupPanel(VarG.skidbladnir.sonar);
            p_torpedos.SetupPanel(VarG.skidbladnir.torpedos);
            p_clamps.SetupPanel(VarG.skidbladnir.clamps);
            p_stabilizers.SetupPanel(VarG.skidbladnir.stabilizers);
            p_digitalKey.SetupPanel(VarG.skidbladnir.digitalKey);
            p_turboHelix.SetupPanel(VarG.skidbladnir.turboHelix);
            p_retroBrakes.SetupPanel(VarG.skidbladnir.retroBrakes);
            p_mainAxis.SetupPanel(VarG.skidbladnir.mainAxis);
            p_lazerPropulsors.SetupPanel(VarG.skidbladnir.propulsors);
        }

        public void KillMouseOver()
        {
            foreach (SkidPanel panel in skidPanels)
            {
                panel.OnMouseExitRaycast();
            }
        }


        /// <summary>
        /// Writes the heading target and the additive slider value. The heading text is full
        /// brightness only while the turbo helix is in use, and the additive text only when that is
        /// true and the slider is non-zero; otherwise each is dimmed to 0.2 alpha. If andScroll is
        /// set, it also scrolls to the sonar panel.
        /// </summary>
        public void UpdateCapRotationDisplay(bool andScroll)
        {
            if (VarG.skidbladnir == null) { return; }
            capTXT.text = VarG.skidbladnir.capRotationTarget.y.ToString() + "°";
            crdTXT.text = "add: " + ProgramsF.GetA_SC<PrgSkidControl>().GetAdditiveCapSlider().ToString();
            capRotationTargetMode_Indicator.SetActive(VarG.skidbladnir.turboHelix.inUse);

            if (VarG.skidbladnir.turboHelix.inUse)
            {
                capTXT.GetComponent<CanvasGroup>().alpha = 1f;
                if (ProgramsF.GetA_SC<PrgSkidControl>().GetAdditiveCapSlider() != 0)
                {
                    crdTXT.GetComponent<CanvasGroup>().alpha = 1f;
                }
                else
                {
                    crdTXT.GetComponent<CanvasGroup>().alpha = 0.2f;
                }
            }
            else
            {
                capTXT.GetComponent<CanvasGroup>().alpha = 0.2f;
                crdTXT.GetComponent<CanvasGroup>().alpha = 0.2f;
            }

            if (andScroll)
            {
                ScrollToPanel(p_sonar);
            }
        }

        /// <summary>
        /// Forwards the module's in-use state to its panel. It logs and stops if the module, the
        /// instance or the panel lookup is null, and returns quietly if the program is closed.
        /// </summary>
        public static void UpdatePanel(SkidModule ss)
        {
            if (ss == null) { Debug.LogError("skidModule is NULL"); return; }
            if (instance == null) { Debug.LogError("skidPanelManager instance is NULL"); return; }
            if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)) { return; }

            if (GetPanelByModule(ss) == null) { Debug.LogError("cannot find module from panel " + ss.GetTranslatedName()); return; }

            GetPanelByModule(ss).OnModuleUpdated(ss.inUse);
        }

        /// <summary>
        /// Sends one repair tick to the panel bound to the module, but only while the program is
        /// open.
        /// </summary>
        public static void UpdatePanel_Repair(SkidModule ss)
        {
            if (instance == null) { Debug.LogError("skidPanelManager instance is NULL"); return; }
            if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)) { return; }

            GetPanelByModule(ss).OnSkidModuleRepair_Tick();
        }

        /// <summary>
        /// Matches on the SkModule wrapped by each panel's linked module and returns the first
        /// match, or null if none matches.
        /// </summary>
        public static SkidPanel GetPanelByModule(SkModule ss)
        {
            foreach (SkidPanel panel in instance.skidPanels)
            {
                if (panel.linkedModule.module == ss)
                {
                    return panel;
                }
            }
            return null;
        }
        /// <summary>
        /// Matches on the linked SkidModule itself and returns the first match, or null if none
        /// matches.
        /// </summary>
        public static SkidPanel GetPanelByModule(SkidModule skm)
        {
            foreach (SkidPanel panel in instance.skidPanels)
            {
                if (panel.linkedModule == skm)
                {
                    return panel;
                }
            }
            return null;
        }
    }
}
