/*
 * Drives the Skidbladnir control window's 2D interface by reacting to game events. Battle,
 * docking, sector, driver, tower and torpedo changes refresh the sonar, the gauges, the column
 * colour, the vehicle buttons and the action menu, and most of these handlers do nothing while the
 * window is closed. Hovering a panel slides its name into view. Clicking a panel zooms in on it
 * and the back button zooms out, with zoomedPanel, isZooming and the back button's active state
 * shared between those steps. OnZoomInComplete and OnZoomBackComplete must run after each zoom to
 * clear isZooming, or every further zoom request is refused.
 */
using System;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.AbstractWorld;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.Skid;
using TMPro;
using UnityDebug = UnityEngine.Debug;

namespace IFSCL.Programs
{
    public class FSkidControlPrefab : FContentPrefab
    {
        /// <summary>
        /// Fetched from this GameObject in Awake. OnReceiveCombinedRawPower fires its
        /// "ReceiveEnergy" trigger.
        /// </summary>
        [HideInInspector] public Animator animator;
        /// <summary>
        /// Each button is matched to a vehicle by a substring of its GameObject name. The checks
        /// run in order: "skidbladnir", then navskidP, R, Y and S.
        /// </summary>
        public BtnSkidLw[] btnSkidLw;
        public GameObject checkupLineR;
        public GameObject checkupLineL;
        public Text moduleNameTXT;
        /// <summary>
        /// Slides to anchored x 45.2 in 0.3 s when a panel is entered and back to 250.88 in 0.6 s
        /// when it is left.
        /// </summary>
        public RectTransform moduleNameHider;
        public SonarDisplay sonarDisplay;
        public ShieldHullDisplay shieldHullDisplay;
        public GameObject btnActions;
        public RawImage rawImage;
        /// <summary>
        /// Last panel the pointer entered; OnClickSkidPanel also sets it. OnExitSkidPanel compares
        /// against it so that leaving an older panel does not hide the name of the newer one.
        /// </summary>
        public SkidPanel hoveredSkidPanel;
        public Transform skidRotateIcon;
        public GameObject backZoomBtn;
        public GameObject zoomTextsPanel;
        public TextMeshProUGUI zoomTitleTXT;
        public TextMeshProUGUI zoomFunctionalDescrTXT;
        public TextMeshProUGUI zoomDamagedDescrTXT;
        public CanvasGroup upModules;
        public CanvasGroup upInfos;
        public GameObject[] upModulesButtons;
        public SkidControlMenu menu;
        public SkidPilotStateCard stateCardTranslated;
        public SkidPilotStateCard stateCardUnconscious;
        /// <summary>
        /// Non-null while a panel is zoomed, and then direct clicks on panels are ignored. Cleared
        /// in OnZoomBackClick and again in OnZoomBackComplete.
        /// </summary>
        public SkidPanel zoomedPanel;
        /// <summary>
        /// Set to true when a zoom in or out starts and back to false by OnZoomInComplete or
        /// OnZoomBackComplete. While it is true, both OnClickSkidPanel and OnZoomBackClick return
        /// at once.
        /// </summary>
        public bool isZooming;
        /// <summary>
        /// UpdateBattleStatus colours the column red during a battle, or while one is starting, and
        /// blue otherwise.
        /// </summary>
        public Color32 cCenterRed;
        public Color32 cCenterBlue;
        public Image column;
        public GameObject columnPivot;

        /// <summary>
        /// Holds only the latest window from OnReceiveCombinedRawPower, so a second call replaces
        /// the reference to the first.
        /// </summary>
        private MiniWindow mwRc;


        public void OnCloseFinished()
        {
            // Stays null until raw power has been received at least once, so closing before that
            // has nothing to hide.
            if (this.mwRc != null)
            {
                mwRc.Hide(true, true);
            }
        }

        public override void SetRawImageTexture(RenderTexture _rt)
        {
            this.rawImage.texture = _rt;
        }

        public void OnExitBattle()
        {
            // Once the battle is over, the sonar and the column colour are recomputed from the
            // current state.
            this.UpdateSonarStatus();
            this.UpdateBattleStatus();
        }

        public void OnEnterSkidPanel(SkidPanel skp, string _name)
        {
            this.hoveredSkidPanel = skp;
            this.moduleNameTXT.text = _name;
            // Stops the running slide so that a quick exit-then-enter does not leave two tweens
            // driving the same anchor.
            ShortcutExtensions.DOKill(this.moduleNameHider, false);
            TweenSettingsExtensions.SetEase<DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(
                DOTweenModuleUI.DOAnchorPosX(this.moduleNameHider, 45.200f, 0.300f, false), Ease.InOutSine);
        }

        public void OnExitSkidPanel(SkidPanel skp)
        {
            // Exits can arrive after a new panel was entered. Only leaving the panel that is still
            // hovered slides the name away.
            if (this.hoveredSkidPanel != skp)
            {
                return;
            }
            ShortcutExtensions.DOKill(this.moduleNameHider, false);
            TweenSettingsExtensions.SetEase<DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(
                DOTweenModuleUI.DOAnchorPosX(this.moduleNameHider, 250.880f, 0.600f, false), Ease.InOutSine);
        }

        public bool CanBeOpened()
        {
            // Allowed anywhere outside a core sector. Inside one, the superc's shell must also be
            // connected.
            return !VarG.skidbladnir.lastRegisteredSector.isCoreSector || VarG.skidbladnir.lastRegisteredSector.GetSuperc().IsShellConnected();
        }

        public void OnReceiveCombinedRawPower()
        {
            // In the callback, hull and shield go to 100 only when the raw power state is
            // ReadyToReceivePower. The docking field refill and the damage flag reset happen in
            // every case.
            this.mwRc = MiniWindow.CreateInWindow(base.transform, this.logicAction.audioSourceFenetre, new Color32(35, 30, 105, byte.MaxValue), new Color32(50, 115, 130, byte.MaxValue), new Color32(80, 210, byte.MaxValue, byte.MaxValue), 
                delegate
                {
                    if (Skidbladnir.instance.rawPowerState == RawPowerState.ReadyToReceivePower)
                    {
                        Skidbladnir.instance.SetHull_Hp(100, false);
                        Skidbladnir.instance.SetShield_Hp(100, false);
                    }
                    Skidbladnir.instance.SetDockingField(Skidbladnir.maxDockingFieldLife, false);
                    Skidbladnir.instance.gotDamagedSinceLastReceiveTransm = false;
                }, null
            );
            // The mini window and the animator trigger start together.
            this.animator.SetTrigger("ReceiveEnergy");
        }

        public void OnZoomInComplete()
        {
            this.isZooming = false;
        }

        public void OnNavskidDemater()
        {
        }

        public void UpdateNavskidButtonsStatus()
        {
            // No refresh while the window is closed.
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            foreach (BtnSkidLw btnSkidLw in this.btnSkidLw)
            {
                // The Skidbladnir itself is always reported as materialized, with
                // AdriftStatus.none. A navskid reports its own materialized state and drift
                // status.
                if (btnSkidLw.name.Contains("skidbladnir"))
                {
                    btnSkidLw.UpdateNavskidStatus(true, AdriftStatus.none);
                }
                else if (btnSkidLw.name.Contains("navskidP"))
                {
                    btnSkidLw.UpdateNavskidStatus(VarG.navskidP.IsMater(), VarG.navskidP.adriftStatus);
                }
                else if (btnSkidLw.name.Contains("navskidR"))
                {
                    btnSkidLw.UpdateNavskidStatus(VarG.navskidR.IsMater(), VarG.navskidR.adriftStatus);
                }
                else if (btnSkidLw.name.Contains("navskidY"))
                {
                    btnSkidLw.UpdateNavskidStatus(VarG.navskidY.IsMater(), VarG.navskidY.adriftStatus);
                }
                else if (btnSkidLw.name.Contains("navskidS"))
                {
                    btnSkidLw.UpdateNavskidStatus(VarG.navskidS.IsMater(), VarG.navskidS.adriftStatus);
                }
            }
        }

        public void UpdateSonarStatus(bool direct = false)
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            // The sonar is offered only while the ship is not docked.
            this.sonarDisplay.SetAvailable(!VarG.skidbladnir.IsDocked());
            this.sonarDisplay.SetBattleInProgress(VarG.skidbladnir.GetGuide().battleProfile.inBattle, direct);
            // Recon mode is on whenever inReconZone is set, whatever zone it holds.
            this.sonarDisplay.SetRecon(VarG.skidbladnir.inReconZone != null);
        }

        public void OnScrollPanel_DownL_Click()
        {
            this.PlayOneShot(BanqueSonore.instance.data.skidPanelClickDown);
            SkidPanelManager.instance.DoScroll_DownL();
        }

        public void OnSkidActionBtn_Clicked()
        {
            // The background fades to 0 in 0.5 s and is deactivated only in OnComplete, so it
            // stays visible while it fades. The list rect does the same while sliding to y 155.
            TweenSettingsExtensions.OnComplete<DG.Tweening.Core.TweenerCore<Color, Color, DG.Tweening.Plugins.Options.ColorOptions>>(DOTweenModuleUI.DOFade(
                this.menu.bgAction.GetComponent<Image>(), 0f, 0.5f), 
                        delegate
                        {
                            this.menu.bgAction.SetActive(false);
                        });
            DOTweenModuleUI.DOFade(this.menu.actionListMenuCanvasGroup, 0f, 0.5f);
            TweenSettingsExtensions.OnComplete<DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(
                TweenSettingsExtensions.SetEase<DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(
                    DOTweenModuleUI.DOAnchorPosY(this.menu.actionListMenuRect, 155.000f, 0.500f, false), Ease.InOutSine),()=>{
                    this.menu.actionListMenuRect.gameObject.SetActive(false);
                });
        }

        public void OnEnterBattle()
        {
            // On entering battle, the action menu may be hidden, the vmap button is shown and the
            // column turns red.
            this.menu.TryHideActionsMenu_IfNeeded();
            this.menu.vmapBtn.SetActive(true);
            this.UpdateBattleStatus();
        }

        public void OnCheckupCompleted(bool isFailure)
        {
            // Both lines are shown. Their "success" flag is the inverse of isFailure.
            this.checkupLineR.SetActive(true);
            this.checkupLineL.SetActive(true);
            this.checkupLineR.GetComponent<Animator>().SetBool("success", !isFailure);
            this.checkupLineL.GetComponent<Animator>().SetBool("success", !isFailure);
        }

        public void OnScrollPanel_UpL_Click()
        {
            PlayOneShot(BanqueSonore.instance.data.skidPanelClickUp);
            SkidPanelManager.instance.DoScroll_UpL();
        }

        public void OnScrollPanel_UpR_Click()
        {
            PlayOneShot(BanqueSonore.instance.data.skidPanelClickUp);
            SkidPanelManager.instance.DoScroll_UpR();
        }

        public void OnZoomBackClick()
        {
            // Ignores the click when nothing is zoomed or a zoom transition is running, so a
            // double click cannot start a second un-zoom.
            if (zoomedPanel == null)
            {
                return;
            }
            if (isZooming)
            {
                return;
            }
            UnityDebug.Log("OnZoomBackClick");
            SkidPanelManager.instance.OnPanelUnZoomCall(zoomedPanel);
            menu.vmapBtn.SetActive(true);
            // Returns the column pivot to x 0 in 0.8 s, the reverse of the 158 set in
            // OnClickSkidPanel.
            ShortcutExtensions.DOLocalMoveX(columnPivot.transform, 0f, 0.800f,false);
            isZooming = true;
            // zoomedPanel is cleared right away. Direct panel clicks stay blocked by the back
            // button, which is only hidden in OnZoomBackComplete.
            zoomedPanel = null;
            // The text panel unfills in 0.3 s and fades in 0.5 s. It is deactivated only when the
            // fade completes.
            DOTweenModuleUI.DOFillAmount(zoomTextsPanel.GetComponent<Image>(), 0.000f, 0.300f);
            TweenSettingsExtensions.OnComplete<DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DOTweenModuleUI.DOFade(zoomTextsPanel.GetComponent<CanvasGroup>(), 0f, 0.500f), delegate ()
            {
                zoomTextsPanel.SetActive(false);
            });
            upInfos.gameObject.SetActive(true);
            btnActions.SetActive(true);
            menu.UpdateAutoPilotDisplay();
        }

        public void UpdatePilotStateCards(LyokoGuerrier driver)
        {
            // Each card shows only for a non-null driver in that state. A null driver hides both
            // cards.
            this.stateCardTranslated.Display(driver != null && driver.IsTranslatedOnReplika(), driver);
            this.stateCardUnconscious.Display(driver != null && driver.IsUnconscious(), driver);
        }

        public void OnZoomBackComplete()
        {
            this.zoomedPanel = null;
            this.isZooming = false;
            this.backZoomBtn.SetActive(false);
        }

        public void UpdateBattleStatus()
        {
            // An ongoing or starting battle turns the column red; the return skips the blue
            // assignment.
            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
            {
                this.column.color = this.cCenterRed;
                return;
            }
            this.column.color = this.cCenterBlue;
        }

        public void OnBtnR_Click()
        {
            // Forwards the click to the panel in slot 2 of the right-side containers.
            SkidPanelManager.instance.containersR[2].GetComponentInChildren<SkidPanel>().OnMouseDownRaycast(false, true, true);
        }

        public void OnSkidActionRecapBtn_Click()
        {
            // With autopilot on a materialized ship, the button can only close an open list, never
            // open it. Otherwise it toggles the list when the ship is not materialized, or when it
            // is not in transition, in battle or starting one. A materialized manual ship in
            // battle does nothing.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.autopilot)
            {
                if (this.menu.actionListMenuRect.gameObject.activeSelf)
                {
                    this.menu.DisplayActionList(false, false);
                    return;
                }
            }
            else if (!VarG.skidbladnir.IsMater() || !VarG.skidbladnir.linkedLGuide.IsInTransition() && !VarG.skidbladnir.linkedLGuide.battleProfile.inBattle && !VarG.skidbladnir.startingBattle) {
                if (this.menu.actionListMenuRect.gameObject.activeSelf)
                {
                    this.menu.DisplayActionList(false, false);
                    return;
                }
                this.menu.DisplayActionList(true, false);
            }
        }

        public void Start()
        {
            // Sets the un-zoomed layout: no back button or zoom texts, actions and info visible,
            // module row hidden.
            backZoomBtn.SetActive(false);
            btnActions.SetActive(true);
            zoomTextsPanel.SetActive(false);
            upInfos.gameObject.SetActive(true);
            upModules.gameObject.SetActive(false);
        }

        public void OnClickSkidPanel(SkidPanel skp, bool fromQuickMenu = false)
        {
            if (!fromQuickMenu)
            {
                // Direct clicks are refused while any panel is zoomed or the back button is still
                // shown. The quick-menu path from OnButtonModuleClick skips this check, so it can
                // switch from one zoomed panel to another.
                if (skp == zoomedPanel || zoomedPanel != null || backZoomBtn.activeSelf)
                {
                    return;
                }
            }
            if (isZooming)
            {
                return;
            }
            UnityDebug.Log("OnClickSkidPanel");
            hoveredSkidPanel = skp;
            zoomedPanel = skp;
            // Killing a DOTween tween without completing it skips its OnComplete. This stops a
            // leftover un-zoom fade from deactivating the text panel after it is reactivated
            // below.
            ShortcutExtensions.DOKill(columnPivot.transform, false);
            ShortcutExtensions.DOKill(zoomTextsPanel.GetComponent<CanvasGroup>(), false);
            ShortcutExtensions.DOKill(zoomTextsPanel.GetComponent<Image>(), false);
            isZooming = true;
            SkidPanelManager.instance.OnPanelZoomCall(skp);
            backZoomBtn.SetActive(true);
            btnActions.SetActive(false);
            // An open action list is closed, because the actions button is hidden while zoomed.
            if (menu.actionListMenuRect.gameObject.activeSelf)
            {
                menu.DisplayActionList(false, false);
            }
            menu.vmapBtn.SetActive(false);
            // Shifts the column pivot to x 158 in 0.7 s.
            ShortcutExtensions.DOLocalMoveX(columnPivot.transform, 158f, 0.700f, false);
            zoomTextsPanel.SetActive(true);
            zoomDamagedDescrTXT.text = skp.linkedModule.GetDmgDescription();
            zoomFunctionalDescrTXT.text = skp.linkedModule.GetDescription();
            // Alpha and fill are reset to 0 before tweening to 1. The reveal therefore starts
            // empty even if an un-zoom was cut off halfway.
            zoomTextsPanel.GetComponent<CanvasGroup>().alpha = 0f;
            DOTweenModuleUI.DOFade(zoomTextsPanel.GetComponent<CanvasGroup>(), 1f, 0.600f);
            zoomTextsPanel.GetComponent<Image>().fillAmount = 0f;
            DOTweenModuleUI.DOFillAmount(zoomTextsPanel.GetComponent<Image>(), 1f, 0.600f);
            // The module order is padded to three digits, e.g. order 7 with name "Engine" gives
            // "007 - Engine".
            zoomTitleTXT.text = string.Format("{0:000} - {1}", 
                Skidbladnir.instance.GetModuleOrder(skp.linkedModule.module), skp.linkedModule.GetTranslatedName());
            SkidControl3D.instance.modelManager.hasAxisAnimation = false;
            menu.UpdateAutoPilotDisplay();
        }

        public void OnSkidModel_Clicked()
        {
            if (VarG.skidbladnir.linkedLGuide != null)
            {
                // Acts only when the ship has a linked guide and is created or being created. It
                // then starts a vmap search on the ship, centres the map on its guide and hides
                // the hover feedback.
                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created
                    || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                {
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(VarG.skidbladnir, true));
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(VarG.skidbladnir.linkedLGuide);
                    SkidControl3D.instance.selectionFeedback.SetActive(false);
                }
            }
        }

        public void PlayTransParticles()
        {
            SkidPanelManager.instance.controlSkidTransParticles.GetComponent<ParticleSystem>().Play();
        }

        public void OnTowerStatusChanged(Tour t)
        {
            // The open check goes through the program found by ProgramsF, not through logicAction.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).IsOpen(true))
            {
                return;
            }
            if (this.menu.actionListMenuRect.gameObject.activeSelf)
            {
                // Buttons are refreshed only while the action list is visible and the tower
                // belongs to the territory of the ship's guide.
                if (VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList.Contains(t))
                {
                    this.menu.UpdateActionButtons();
                }
            }
        }

        public void OnShellDisconnected()
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            // The window is closed once the ship sits in a core sector whose shell is no longer
            // connected.
            if (!CanBeOpened())
            {
                logicAction.CloseWin(false);
            }
        }

        public void OnSkidModel_Enter()
        {
            SkidControl3D.instance.selectionFeedback.SetActive(true);
        }

        public void OnSkidDemater()
        {
            this.menu.UpdateActionButtons();
        }

        public void SetHubOrWorld(bool _hasHubOrWorldInRange)
        {
        }

        public void OnTorpedoUpdate(int _totalTorpedos)
        {
            // Passes the new total on to the torpedo panel, with false as the second argument.
            SkidPanelManager.instance.p_torpedos.OnTorpedoUpdate(_totalTorpedos, false);
        }

        public void OnSkidModel_Exit()
        {
            SkidControl3D.instance.selectionFeedback.SetActive(false);
        }

        public void OnDriversUpdate()
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            UnityDebug.Log("OnDriversUpdate");
            // Uses the same name matching as UpdateNavskidButtonsStatus. A button whose name
            // matches no vehicle is given a null driver.
            foreach (BtnSkidLw btnSkidLw in this.btnSkidLw)
            {
                LyokoGuerrier lw = null;
                if (btnSkidLw.name.Contains("skidbladnir"))
                {
                    lw = VarG.skidbladnir.seaDriver;
                }
                else if (btnSkidLw.name.Contains("navskidP"))
                {
                    lw = VarG.navskidP.seaDriver;
                }
                else if (btnSkidLw.name.Contains("navskidR"))
                {
                    lw = VarG.navskidR.seaDriver;
                }
                else if (btnSkidLw.name.Contains("navskidY"))
                {
                    lw = VarG.navskidY.seaDriver;
                }
                else if (btnSkidLw.name.Contains("navskidS"))
                {
                    lw = VarG.navskidS.seaDriver;
                }
                btnSkidLw.SetLw(lw);
            }
            // Action buttons depend on the drivers, so they are rebuilt while the list is visible.
            if (logicAction.IsOpen(true) && menu.actionListMenuRect.gameObject.activeSelf)
            {
                menu.UpdateActionButtons();
            }
            // The pilot state cards always follow the main ship's sea driver.
            UpdatePilotStateCards(VarG.skidbladnir.seaDriver);
        }

        public void OnSkidSectorChanged(Territoire t)
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }
            // A move into a core sector with no connected shell closes the window. Otherwise the
            // energy gauge is recoloured from the dock type and sector type.
            if (!CanBeOpened())
            {
                logicAction.CloseWin(false);
                return;
            }
            shieldHullDisplay.UpdateEnergyGaugeColor(VarG.skidbladnir.dockedType, VarG.skidbladnir.lastRegisteredSector.tType);
        }

        public void OnDockingStatusChange(SeaVehicleDockType _dockedType)
        {
            // Uses the dock type passed in instead of re-reading it from the ship.
            shieldHullDisplay.UpdateEnergyGaugeColor(_dockedType, VarG.skidbladnir.lastRegisteredSector.tType);
            menu.UpdateActionButtons();
        }

        public void OnButtonModuleClick(int _id)
        {
            UnityDebug.Log("OnButtonModuleClick " + _id);
            // Passing true for fromQuickMenu skips the direct-click guard; the isZooming guard
            // still applies.
            OnClickSkidPanel(SkidPanelManager.instance.GetPanelById(_id), true);
        }

        public void OnScrollPanel_DownR_Click()
        {
            this.PlayOneShot(BanqueSonore.instance.data.skidPanelClickDown);
            SkidPanelManager.instance.DoScroll_DownR();
        }

        public void OnOverScrollButton()
        {
            // Clears the panel hover state while the pointer is over a scroll button.
            SkidPanelManager.instance.KillMouseOver();
        }

        public void OnBtnL_Click()
        {
            // Forwards the click to the panel in slot 2 of the left-side containers.
            SkidPanelManager.instance.containersL[2].GetComponentInChildren<SkidPanel>().OnMouseDownRaycast(false, true, true);
        }

        public void Update()
        {
            // Skipped until the game scene has finished initialising.
            if (!GameScene.initEnd)
            {
                return;
            }
            if (VarG.skidbladnir != null)
            {
                // The result of IsMater is discarded.
                VarG.skidbladnir.IsMater();
            }
        }

        public void Awake()
        {
            animator = GetComponent<Animator>();
            // The module name starts empty and is filled when a panel is first entered.
            moduleNameTXT.text = "";
        }
    }
}
